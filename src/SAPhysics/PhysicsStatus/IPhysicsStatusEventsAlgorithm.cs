/*
 * Physics-status completion handlers subscribe and unsubscribe through this pair, passing a Guid;
 * the delegate delivers outputs as an object.
 */
using System;
namespace Agilent.SAPhysics.PhysicsStatus
{
    public delegate void CompleteEventHandler(object sender, object outputs);

    public interface IPhysicsStatusEventsAlgorithm
    {
        #region public methods
        void AddCompleteEventHandler(Agilent.SAPhysics.PhysicsStatus.CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(Agilent.SAPhysics.PhysicsStatus.CompleteEventHandler d, Guid guid);
        #endregion
    }
}
