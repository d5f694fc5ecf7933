/*
 * Wraps a CompleteHandler in a shim derived from PhysicsResultShim1. Each Create call makes a new
 * shim and returns a CompleteHandler on CompleteEventShim, which relays sender and outputs
 * unchanged to the target.
 */
using System;
using System.Runtime.Remoting;
using Agilent.Physics;

namespace Agilent.SAPhysics.AssemblyUpdate
{
    public class AssemblyUpdateShim1 : PhysicsResultShim1
    {
        private CompleteHandler m_CompleteEvent;

        private AssemblyUpdateShim1(CompleteHandler CompleteHandler)
        {
            m_CompleteEvent += CompleteHandler;
        }

        public void CompleteEventShim(Object sender, Object outputs)
        {
            m_CompleteEvent(sender, outputs);
        }

        public static CompleteHandler Create(CompleteHandler target)
        {
            return new CompleteHandler(new AssemblyUpdateShim1(target).CompleteEventShim);
        }
    }
}
