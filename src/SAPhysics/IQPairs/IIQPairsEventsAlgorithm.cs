/*
 * IQ-pair results travel through ICompleteEventArgs, which exposes the samples as double and float
 * arrays together with the acquisition point count, the chunk index and count, and a version. Its
 * getters are read-only, so a producer fills each part through the matching set methods. Clients
 * attach Complete, Triggered and WaitForTrigger handlers, and each add or remove call carries a
 * Guid.
 */
using System;
using Agilent.Physics;

namespace Agilent.SAPhysics.IQPairs
{
    public delegate void CompleteEventHandler(object sender, object outputs);

    public interface ICompleteEventArgs
    {
        double[] Data { get; }
        float[] DataFloat { get; }
        int AcquisitionPoints { get; }
        int ChunkIndex { get; }
        int ChunkCount { get; }
        IVersion Version { get; }

        void setData(double[] arg);
        void setDataFloat(float[] arg);
        void setChunkIndex(int chunkIndex);
        void setChunkCount(int chunkCount);
    }

    public interface IIQPairsEventsAlgorithm
    {
        #region public methods
        void AddCompleteEventHandler(Agilent.SAPhysics.IQPairs.CompleteEventHandler d, Guid guid);
        /// <summary>
        /// Writes the type as System.Guid in full; it is the same type as the Guid used by the
        /// other methods.
        /// </summary>
        void RemoveCompleteEventHandler(Agilent.SAPhysics.IQPairs.CompleteEventHandler d, System.Guid guid);
        void AddTriggeredEventHandler(System.EventHandler d, Guid guid);
        void RemoveTriggeredEventHandler(System.EventHandler d, Guid guid);
        void AddWaitForTriggerEventHandler(Agilent.Physics.WaitForTriggerEventHandler d, Guid guid);
        void RemoveWaitForTriggerEventHandler(Agilent.Physics.WaitForTriggerEventHandler d, Guid guid);
        #endregion
    }
}
