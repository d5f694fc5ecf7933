/*
 * Frequency-count completion delegate with untyped outputs, and the add and remove methods that
 * attach or detach it together with a Guid.
 */
using System;
namespace Agilent.SAPhysics.FrequencyCount
{
    public delegate void CompleteEventHandler(object sender, object outputs);

    public interface IFrequencyCountEventsAlgorithm
    {
        #region public methods
        void AddCompleteEventHandler(Agilent.SAPhysics.FrequencyCount.CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(Agilent.SAPhysics.FrequencyCount.CompleteEventHandler d, Guid guid);
        #endregion
    }
}
