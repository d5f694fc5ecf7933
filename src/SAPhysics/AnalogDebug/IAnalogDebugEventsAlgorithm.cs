/*
 * Add and remove pair for analog-debug completion handlers, each call passing a Guid; the delegate
 * delivers its payload as a plain object.
 */
using System;

namespace Agilent.SAPhysics.AnalogDebug
{
    public delegate void CompleteHandler(object sender, object e);

    public interface IAnalogDebugEventsAlgorithm
    {
        #region public methods
        void AddCompleteEventHandler(Agilent.SAPhysics.AnalogDebug.CompleteHandler d, Guid guid);
        void RemoveCompleteEventHandler(Agilent.SAPhysics.AnalogDebug.CompleteHandler d, Guid guid);
        #endregion
    }
}
