/*
 * Swept-bucket results travel through IRemotedEventArgs: three data sets, each as a double array
 * and a float array, plus an int DataTrace and integer arrays for acquisition points, chunk count
 * and chunk index. Clients subscribe Complete, NewData, Trigger and WaitForTrigger handlers, and
 * each add or remove call carries a Guid.
 */
using System;
using Agilent.Physics;

namespace Agilent.SAPhysics.SweptBuckets
{
    public delegate void CompleteEventHandler(object sender, object e);
    /// <summary>
    /// This is a separate delegate type from Complete even though the signature is the same, so a
    /// NewData handler cannot be passed to the Complete add method, or the other way round, without
    /// an explicit conversion.
    /// </summary>
    public delegate void NewDataEventHandler(object sender, object e);

    public interface IRemotedEventArgs
    {
        int DataTrace { get; }
        double[] RemotedData1 { get; }
        float[] RemotedData1Float { get; }
        double[] RemotedData2 { get; }
        float[] RemotedData2Float { get; }
        double[] RemotedData3 { get; }
        float[] RemotedData3Float { get; }
        int[] AcquisitionPoints { get; }
        int[] ChunkCount { get; }
        int[] ChunkIndex { get; }

        /// <summary>
        /// Every property above is get-only, so an implementation fills the object through these
        /// setter methods instead of property setters.
        /// </summary>
        void SetDataTrace(int arg);
        void SetRemotedData1(double[] arg);
        void SetRemotedData1Float(float[] arg);
        void SetRemotedData2(double[] arg);
        void SetRemotedData2Float(float[] arg);
        void SetRemotedData3(double[] arg);
        void SetRemotedData3Float(float[] arg);
        void SetAcquisitionPoints(int[] arg);
        void SetChunkCount(int[] arg);
        void SetChunkIndex(int[] arg);
        /// <summary>
        /// The shim hands each rebuilt trace to its ToData setter, in place of the remoted chunks
        /// it arrived in.
        /// </summary>
        void SetRemotedData1ToData1(double[] arg);
        /// <summary>
        /// Same ToData handoff for the float form of the first data set; the next four methods
        /// cover the second and third sets.
        /// </summary>
        void SetRemotedData1FloatToData1Float(float[] arg);
        void SetRemotedData2ToData2(double[] arg);
        void SetRemotedData2FloatToData2Float(float[] arg);
        void SetRemotedData3ToData3(double[] arg);
        void SetRemotedData3FloatToData3Float(float[] arg);
    }

    public interface ISweptBucketsEventsAlgorithm
    {
        #region public methods
        void AddCompleteEventHandler(Agilent.SAPhysics.SweptBuckets.CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(Agilent.SAPhysics.SweptBuckets.CompleteEventHandler d, Guid guid);

        void AddNewDataEventHandler(Agilent.SAPhysics.SweptBuckets.NewDataEventHandler d, Guid guid);
        void RemoveNewDataEventHandler(Agilent.SAPhysics.SweptBuckets.NewDataEventHandler d, Guid guid);

        /// <summary>
        /// Trigger uses System.EventHandler rather than a local delegate, so its handlers receive
        /// EventArgs instead of an untyped object.
        /// </summary>
        void AddTriggerEventHandler(System.EventHandler d, Guid guid);
        void RemoveTriggerEventHandler(System.EventHandler d, Guid guid);

        void AddWaitForTriggerEventHandler(Agilent.Physics.WaitForTriggerEventHandler d, Guid guid);
        void RemoveWaitForTriggerEventHandler(Agilent.Physics.WaitForTriggerEventHandler d, Guid guid);
        #endregion
    }
}
