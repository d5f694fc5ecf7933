/*
 * Wraps a CompleteHandler in a shim derived from PhysicsResultShim1. Create builds a new shim and
 * returns a CompleteHandler bound to its CompleteEventShim, which relays sender and outputs to the
 * target exactly as received.
 */
using System.Runtime.Remoting;
using Agilent.Physics;
using Agilent.SAPhysics.VersionInformation;

namespace Agilent.SAPhysics.VersionInformation
{
    public class VersionInformationShim1 : PhysicsResultShim1
    {
        private CompleteHandler m_CompleteEvent;

        private VersionInformationShim1(CompleteHandler CompleteHandler)
        {
            m_CompleteEvent += CompleteHandler;
        }

        public void CompleteEventShim(object sender, object outputs)
        {
            m_CompleteEvent(sender, outputs);
        }

        public static CompleteHandler Create(CompleteHandler target)
        {
            return new CompleteHandler(new VersionInformationShim1(target).CompleteEventShim);
        }
    }
}
