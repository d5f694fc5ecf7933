/*
 * Wraps a CompleteEventHandler in a shim derived from PhysicsResultShim1. The returned delegate
 * calls CompleteEventShim on a new shim, which relays sender and outputs to the wrapped target
 * unchanged.
 */
using System;
using System.Runtime.Remoting;
using Agilent.Physics;

namespace Agilent.SAPhysics.HWCapability
{
    public class EventShim1 : PhysicsResultShim1
    {
        private CompleteEventHandler m_CompleteEvent;

        private EventShim1(CompleteEventHandler completeEvent)
        {
            m_CompleteEvent += completeEvent;
        }

        public void CompleteEventShim(Object sender, Object outputs)
        {
            m_CompleteEvent(sender, outputs);
        }

        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            return new CompleteEventHandler(new EventShim1(target).CompleteEventShim);
        }
    }
}
