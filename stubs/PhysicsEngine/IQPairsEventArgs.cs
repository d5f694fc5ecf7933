// Stands in for the remote measurement engine's I/Q pairs result, sent to the client by value.
using System;
using Agilent.Physics;
using Agilent.SAPhysics.IQPairs;

namespace PhysicsEngine
{
    /// <summary>
    /// One event of an I/Q result: a chunk of doubles or floats, or none when sent through shared
    /// memory.
    /// </summary>
    [Serializable]
    public class IQPairsEventArgs : ICompleteEventArgs
    {
        private double[] m_Data;
        private float[] m_DataFloat;
        private int m_AcquisitionPoints;
        private int m_ChunkIndex;
        private int m_ChunkCount;

        public IQPairsEventArgs(int acquisitionPoints, int chunkIndex, int chunkCount, Array chunk)
        {
            m_AcquisitionPoints = acquisitionPoints;
            m_ChunkIndex = chunkIndex;
            m_ChunkCount = chunkCount;
            m_Data = chunk as double[];
            m_DataFloat = chunk as float[];
        }

        public double[] Data { get { return m_Data; } }
        public float[] DataFloat { get { return m_DataFloat; } }
        public int AcquisitionPoints { get { return m_AcquisitionPoints; } }
        public int ChunkIndex { get { return m_ChunkIndex; } }
        public int ChunkCount { get { return m_ChunkCount; } }
        public IVersion Version { get { return null; } }

        public void setData(double[] arg) { m_Data = arg; }
        public void setDataFloat(float[] arg) { m_DataFloat = arg; }
        public void setChunkIndex(int chunkIndex) { m_ChunkIndex = chunkIndex; }
        public void setChunkCount(int chunkCount) { m_ChunkCount = chunkCount; }
    }
}
