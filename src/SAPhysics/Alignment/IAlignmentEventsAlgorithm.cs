/*
 * Lets clients add and remove Begin, End and Complete handlers on an alignment algorithm, with
 * each call passing a Guid alongside the delegate; Begin and End use System.EventHandler, while
 * Complete uses the local delegate with untyped outputs.
 */
using System;

namespace Agilent.SAPhysics.Alignment
{
    public delegate void CompleteEventHandler(object sender, object outputs);

    public interface IAlignmentEventsAlgorithm
    {
        #region public methods
        void AddBeginEventHandler(System.EventHandler d, Guid guid);
        void RemoveBeginEventHandler(System.EventHandler d, Guid guid);
        void AddEndEventHandler(System.EventHandler d, Guid guid);
        void RemoveEndEventHandler(System.EventHandler d, Guid guid);
        void AddCompleteEventHandler(Agilent.SAPhysics.Alignment.CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(Agilent.SAPhysics.Alignment.CompleteEventHandler d, Guid guid);
        #endregion
    }
}
