// Stands in for the remote measurement engine's swept result, sent to the client by value.
using System;
using Agilent.SAPhysics.SweptBuckets;

namespace PhysicsEngine
{
    /// <summary>
    /// One event of a sweep: a chunk of one trace, as doubles or floats, or none; the shim stores
    /// the rebuilt trace as DataN or DataNFloat.
    /// </summary>
    [Serializable]
    public class SweptEventArgs : IRemotedEventArgs
    {
        private int m_DataTrace;
        private double[][] m_RemotedData = new double[3][];
        private float[][] m_RemotedDataFloat = new float[3][];
        private double[][] m_Data = new double[3][];
        private float[][] m_DataFloat = new float[3][];
        private int[] m_AcquisitionPoints;
        private int[] m_ChunkCount;
        private int[] m_ChunkIndex;

        public SweptEventArgs(int dataTrace, int[] acquisitionPoints, int[] chunkCount,
            int[] chunkIndex, Array chunk)
        {
            m_DataTrace = dataTrace;
            m_AcquisitionPoints = acquisitionPoints;
            m_ChunkCount = chunkCount;
            m_ChunkIndex = chunkIndex;
            m_RemotedData[dataTrace] = chunk as double[];
            m_RemotedDataFloat[dataTrace] = chunk as float[];
        }

        public int DataTrace { get { return m_DataTrace; } }
        public double[] RemotedData1 { get { return m_RemotedData[0]; } }
        public float[] RemotedData1Float { get { return m_RemotedDataFloat[0]; } }
        public double[] RemotedData2 { get { return m_RemotedData[1]; } }
        public float[] RemotedData2Float { get { return m_RemotedDataFloat[1]; } }
        public double[] RemotedData3 { get { return m_RemotedData[2]; } }
        public float[] RemotedData3Float { get { return m_RemotedDataFloat[2]; } }
        public int[] AcquisitionPoints { get { return m_AcquisitionPoints; } }
        public int[] ChunkCount { get { return m_ChunkCount; } }
        public int[] ChunkIndex { get { return m_ChunkIndex; } }

        public double[] Data1 { get { return m_Data[0]; } }
        public float[] Data1Float { get { return m_DataFloat[0]; } }
        public double[] Data2 { get { return m_Data[1]; } }
        public float[] Data2Float { get { return m_DataFloat[1]; } }
        public double[] Data3 { get { return m_Data[2]; } }
        public float[] Data3Float { get { return m_DataFloat[2]; } }

        public void SetDataTrace(int arg) { m_DataTrace = arg; }
        public void SetRemotedData1(double[] arg) { m_RemotedData[0] = arg; }
        public void SetRemotedData1Float(float[] arg) { m_RemotedDataFloat[0] = arg; }
        public void SetRemotedData2(double[] arg) { m_RemotedData[1] = arg; }
        public void SetRemotedData2Float(float[] arg) { m_RemotedDataFloat[1] = arg; }
        public void SetRemotedData3(double[] arg) { m_RemotedData[2] = arg; }
        public void SetRemotedData3Float(float[] arg) { m_RemotedDataFloat[2] = arg; }
        public void SetAcquisitionPoints(int[] arg) { m_AcquisitionPoints = arg; }
        public void SetChunkCount(int[] arg) { m_ChunkCount = arg; }
        public void SetChunkIndex(int[] arg) { m_ChunkIndex = arg; }

        public void SetRemotedData1ToData1(double[] arg) { m_Data[0] = arg; }
        public void SetRemotedData1FloatToData1Float(float[] arg) { m_DataFloat[0] = arg; }
        public void SetRemotedData2ToData2(double[] arg) { m_Data[1] = arg; }
        public void SetRemotedData2FloatToData2Float(float[] arg) { m_DataFloat[1] = arg; }
        public void SetRemotedData3ToData3(double[] arg) { m_Data[2] = arg; }
        public void SetRemotedData3FloatToData3Float(float[] arg) { m_DataFloat[2] = arg; }
    }
}
