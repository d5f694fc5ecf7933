/*
 * Hardware-capability completion handlers are attached and detached with a Guid; the delegate
 * passes its outputs as a plain object.
 */
using System;

namespace Agilent.SAPhysics.HWCapability
{
    public delegate void CompleteEventHandler(object sender, object outputs);

    public interface IHWCapabilityEventsAlgorithm
    {
        #region public methods
        void AddCompleteEventHandler(Agilent.SAPhysics.HWCapability.CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(Agilent.SAPhysics.HWCapability.CompleteEventHandler d, Guid guid);
        #endregion
    }
}
