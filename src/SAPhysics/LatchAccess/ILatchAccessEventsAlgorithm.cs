/*
 * Latch-access completion handlers are attached or detached alongside a Guid; outputs reach them
 * as an untyped object.
 */
using System;

namespace Agilent.SAPhysics.LatchAccess
{
    public delegate void CompleteEventHandler(object sender, object outputs);

    public interface ILatchAccessEventsAlgorithm
    {
        #region public methods
        void AddCompleteEventHandler(Agilent.SAPhysics.LatchAccess.CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(Agilent.SAPhysics.LatchAccess.CompleteEventHandler d, Guid guid);
        #endregion
    }
}
