/*
 * Wraps a caller's CompleteEventHandler in a shim derived from PhysicsResultShim1. The delegate
 * that Create returns invokes CompleteEventShim, which forwards sender and outputs to the target
 * without change.
 */
using System;
using System.Runtime.Remoting;

using Agilent.Physics;

namespace Agilent.Physics.Batch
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
