/*
 * Wraps a caller's CompleteHandler in a remotable shim. Create builds the shim around the target
 * and returns a new CompleteHandler bound to CompleteEventShim, which passes sender and outputs
 * through unchanged.
 */
using System;
using System.Runtime.Remoting;

using Agilent.Physics;

namespace Agilent.Physics.AlignmentsList
{
    public class AlignmentsListShim1 : PhysicsResultShim1
    {
        private CompleteHandler m_CompleteEvent;

        private AlignmentsListShim1(CompleteHandler CompleteHandler)
        {
            m_CompleteEvent += CompleteHandler;
        }

        public void CompleteEventShim(Object sender, Object outputs)
        {
            m_CompleteEvent(sender, outputs);
        }

        public static CompleteHandler Create(CompleteHandler target)
        {
            return new CompleteHandler(new AlignmentsListShim1(target).CompleteEventShim);
        }
    }
}
