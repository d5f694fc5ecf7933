/*
 * Completion delegate for hardware statistics, with outputs typed as object, and the Guid-tagged
 * methods that subscribe and unsubscribe it.
 */
using System;

namespace Agilent.SAPhysics.PhysicsHardwareStatistics
{
    public delegate void CompleteEventHandler(object sender, object outputs);

    public interface IPhysicsHardwareStatisticsEventsAlgorithm
    {
        #region public methods
        void AddCompleteEventHandler(Agilent.SAPhysics.PhysicsHardwareStatistics.CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(Agilent.SAPhysics.PhysicsHardwareStatistics.CompleteEventHandler d, Guid guid);
        #endregion
    }
}
