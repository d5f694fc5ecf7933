// Stands in for the remote measurement engine: it lives in a second AppDomain and calls the
// client's shims back across remoting, sending results whole, in chunks or through shared memory.
using System;
using System.IO.MemoryMappedFiles;
using Agilent.SAPhysics.IQPairs;

namespace PhysicsEngine
{
    /// <summary>
    /// The engine end of the callbacks; it passes itself as sender, so the client sees a proxy.
    /// </summary>
    public class Engine : MarshalByRefObject
    {
        private const int m_NumTraces = 3;
        private MemoryMappedFile m_SharedMemory;
        private MemoryMappedViewAccessor m_SharedMemoryView;

        /// <summary>
        /// Creates the engine in a second AppDomain that finds the same assemblies.
        /// </summary>
        public static Engine Start()
        {
            AppDomain domain = AppDomain.CreateDomain("PhysicsEngine", null,
                AppDomain.CurrentDomain.SetupInformation);
            return (Engine)domain.CreateInstanceAndUnwrap(typeof(Engine).Assembly.FullName,
                typeof(Engine).FullName);
        }

        /// <summary>
        /// Calls a shim back with this engine as sender and the outputs it is given.
        /// </summary>
        public void Raise(Delegate shim, object outputs)
        {
            shim.DynamicInvoke(this, outputs);
        }

        /// <summary>
        /// Sends doubles or floats, two per acquisition point, in chunks of chunkSize values.
        /// </summary>
        public void SendIQPairs(CompleteEventHandler shim, Array values, int chunkSize)
        {
            int chunkCount = (values.Length + chunkSize - 1) / chunkSize;
            for (int i = 0; i < chunkCount; i++)
            {
                Raise(shim, new IQPairsEventArgs(values.Length / 2, i, chunkCount,
                    Chunk(values, i, chunkSize)));
            }
        }

        public void SendIQPairsThroughSharedMemory(CompleteEventHandler shim, Array values)
        {
            WriteSharedMemory(values);
            Raise(shim, new IQPairsEventArgs(values.Length / 2, values is double[] ? -1 : -2, -1,
                null));
        }

        /// <summary>
        /// Sends three traces, Data1 to Data3, each in chunks; a null trace is sent as marked
        /// ready with no data.
        /// </summary>
        public void SendSweep(Delegate shim, Array[] traces, int chunkSize)
        {
            SendSweep(shim, traces, chunkSize, false);
        }

        public void SendSweepThroughSharedMemory(Delegate shim, Array[] traces)
        {
            SendSweep(shim, traces, 0, true);
        }

        private void SendSweep(Delegate shim, Array[] traces, int chunkSize, bool sharedMemory)
        {
            int[] points = new int[m_NumTraces];
            for (int trace = 0; trace < m_NumTraces; trace++)
            {
                points[trace] = traces[trace] == null ? 0 : traces[trace].Length;
            }
            for (int trace = 0; trace < m_NumTraces; trace++)
            {
                Array values = traces[trace];
                if (values == null)
                {
                    RaiseTrace(shim, trace, points, -1, -3, null);
                }
                else if (sharedMemory)
                {
                    WriteSharedMemory(values);
                    RaiseTrace(shim, trace, points, -1, values is double[] ? -1 : -2, null);
                }
                else
                {
                    int chunkCount = (values.Length + chunkSize - 1) / chunkSize;
                    for (int i = 0; i < chunkCount; i++)
                    {
                        RaiseTrace(shim, trace, points, chunkCount, i,
                            Chunk(values, i, chunkSize));
                    }
                }
            }
        }

        private void RaiseTrace(Delegate shim, int trace, int[] points, int chunkCount,
            int chunkIndex, Array chunk)
        {
            int[] chunkCounts = new int[m_NumTraces];
            int[] chunkIndices = new int[m_NumTraces];
            chunkCounts[trace] = chunkCount;
            chunkIndices[trace] = chunkIndex;
            Raise(shim, new SweptEventArgs(trace, points, chunkCounts, chunkIndices, chunk));
        }

        private static Array Chunk(Array values, int chunkIndex, int chunkSize)
        {
            int start = chunkIndex * chunkSize;
            Array chunk = Array.CreateInstance(values.GetType().GetElementType(),
                Math.Min(chunkSize, values.Length - start));
            Array.Copy(values, start, chunk, 0, chunk.Length);
            return chunk;
        }

        /// <summary>
        /// Writes the values from offset zero of the mapping the shims read.
        /// </summary>
        private void WriteSharedMemory(Array values)
        {
            if (m_SharedMemory == null)
            {
                m_SharedMemory = MemoryMappedFile.CreateOrOpen("PhysicsData", 64000000);
                m_SharedMemoryView = m_SharedMemory.CreateViewAccessor();
            }
            if (values is double[])
            {
                m_SharedMemoryView.WriteArray(0, (double[])values, 0, values.Length);
            }
            else
            {
                m_SharedMemoryView.WriteArray(0, (float[])values, 0, values.Length);
            }
        }
    }
}
