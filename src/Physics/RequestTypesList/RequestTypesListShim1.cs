/*
 * Wraps a caller's CompleteHandler in a shim derived from PhysicsResultShim1. The CompleteHandler
 * returned by Create calls CompleteEventShim on a new shim, which hands sender and outputs to the
 * target as received.
 */
using System;
using System.Runtime.Remoting;
using Agilent.Physics;
using Agilent.Physics.RequestTypesList;

namespace Agilent.Physics.RequestTypesList
{
    public class RequestTypesListShim1 : PhysicsResultShim1
    {
        private CompleteHandler m_CompleteEvent;

        private RequestTypesListShim1(CompleteHandler CompleteHandler)
        {
            m_CompleteEvent += CompleteHandler;
        }

        public void CompleteEventShim(Object sender, Object outputs)
        {
            m_CompleteEvent(sender, outputs);
        }

        public static CompleteHandler Create(CompleteHandler target)
        {
            return new CompleteHandler(new RequestTypesListShim1(target).CompleteEventShim);
        }
    }
}
