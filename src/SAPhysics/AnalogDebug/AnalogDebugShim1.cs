/*
 * Wraps a CompleteHandler in a shim derived from PhysicsResultShim1. Create builds one shim per
 * call and returns a CompleteHandler bound to CompleteEventShim, which passes sender and outputs
 * straight through.
 */
using System;
using System.Runtime.Remoting;
using Agilent.Physics;

namespace Agilent.SAPhysics.AnalogDebug
{
    public class AnalogDebugShim1 : PhysicsResultShim1
    {
        private CompleteHandler m_CompleteEvent;

        private AnalogDebugShim1(CompleteHandler CompleteHandler)
        {
            m_CompleteEvent += CompleteHandler;
        }

        public void CompleteEventShim(Object sender, Object outputs)
        {
            m_CompleteEvent(sender, outputs);
        }

        public static CompleteHandler Create(CompleteHandler target)
        {
            return new CompleteHandler(new AnalogDebugShim1(target).CompleteEventShim);
        }
    }
}
