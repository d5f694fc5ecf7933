/*
 * Adds and removes completion handlers for alignment-data work; each call pairs the delegate with
 * a Guid, and outputs arrive untyped as object.
 */
using System;

namespace Agilent.SAPhysics.AlignmentData
{
    public delegate void CompleteEventHandler(object sender, object outputs);

    public interface IAlignmentDataEventsAlgorithm
    {
        #region public methods
        void AddCompleteEventHandler(Agilent.SAPhysics.AlignmentData.CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(Agilent.SAPhysics.AlignmentData.CompleteEventHandler d, Guid guid);
        #endregion
    }
}
