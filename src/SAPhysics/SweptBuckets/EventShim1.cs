/*
 * Gathers three traces of swept data per event sequence and calls the target only when each trace
 * has finished. Each call handles the trace named by DataTrace: for a transparent-proxy sender,
 * that trace's data is reassembled from chunks into a static per-trace buffer or read whole from
 * the shared memory pool, then handed back to the event arguments through the matching SetRemoted
 * delegate, and the trace is marked ready. Once all three flags are set they are cleared and the
 * completion or new-data target is invoked; local senders, or events lacking chunk arrays, mark
 * every trace ready at once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using Agilent.Physics;
using Agilent.SAPhysics.SweptBuckets.Event;

namespace Agilent.SAPhysics.SweptBuckets
{
    public class EventShim1 : PhysicsResultShim1
    {
        /// <summary>
        /// Bound to the event arguments' SetRemoted methods so a reassembled buffer can be passed
        /// back for whichever trace is being handled.
        /// </summary>
        public delegate void SendRemoteDataToDataDelegate(double[] data);
        public delegate void SendRemoteDataFloatToDataFloatDelegate(float[] data);
        /// <summary>
        /// Size of the ready-flag and counter arrays; trace numbers index them directly, so
        /// DataTrace must be 0 to 2.
        /// </summary>
        static int m_NumTraces = 3;
        /// <summary>
        /// Buffers for trace t live under key m_OutputBufferIndex + t, so shims whose indexes
        /// differ by less than three use some of the same buffers.
        /// </summary>
        int m_OutputBufferIndex;
        bool[] m_ReadyToSend;
        /// <summary>
        /// Static per-index counts of elements received for each trace, shared by all shims with
        /// the same index, so a partly received trace carries over between them.
        /// </summary>
        static Dictionary<int, int[]> m_ReceivedDataCountTable
            = new Dictionary<int, int[]>();

        private CompleteEventHandler m_CompleteEvent;
        private NewDataEventHandler m_NewDataEvent;

        private EventShim1(CompleteEventHandler CompleteEventHandler)
        {
            m_CompleteEvent += CompleteEventHandler;
            m_OutputBufferIndex = 0;
            m_ReadyToSend = new bool[m_NumTraces];

            // An existing counter array of the right length is kept, not zeroed.
            SetupCounterHashTable(m_ReceivedDataCountTable,
                m_NumTraces, m_OutputBufferIndex);
        }

        private EventShim1(CompleteEventHandler completeEvent, int index)
        {
            m_CompleteEvent += completeEvent;
            m_OutputBufferIndex = index;
            m_ReadyToSend = new bool[m_NumTraces];

            SetupCounterHashTable(m_ReceivedDataCountTable,
                m_NumTraces, m_OutputBufferIndex);
        }

        /// <summary>
        /// Each call can complete at most one trace, and the target fires on the call that
        /// completes the last outstanding one, with that call's sender and outputs. For example,
        /// completions for traces 0 and 1 forward nothing, and the one for trace 2 then forwards.
        /// </summary>
        public void CompleteEventShim(Object sender, Object outputs)
        {
            SetupDataTransfer(sender, outputs);
            if (AllReadyToSend())
            {
                ResetReadyToSend();
                m_CompleteEvent(sender, outputs);
            }
        }

        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            return new CompleteEventHandler(new EventShim1(target).CompleteEventShim);
        }

        public static CompleteEventHandler Create(CompleteEventHandler target, int index)
        {
            return new CompleteEventHandler(new EventShim1(target, index).CompleteEventShim);
        }

        /// <summary>
        /// The NewDataEventHandler constructors set only m_NewDataEvent and leave m_CompleteEvent
        /// null; the CompleteEventHandler constructors do the reverse.
        /// </summary>
        private EventShim1(NewDataEventHandler NewDataEventHandler)
        {
            m_NewDataEvent += NewDataEventHandler;
            m_OutputBufferIndex = 0;
            m_ReadyToSend = new bool[m_NumTraces];

            SetupCounterHashTable(m_ReceivedDataCountTable,
                m_NumTraces, m_OutputBufferIndex);
        }

        private EventShim1(NewDataEventHandler NewDataEventHandler, int index)
        {
            m_NewDataEvent += NewDataEventHandler;
            m_OutputBufferIndex = index;
            m_ReadyToSend = new bool[m_NumTraces];
            SetupCounterHashTable(m_ReceivedDataCountTable,
               m_NumTraces, m_OutputBufferIndex);

        }

        public void NewDataEventShim(Object sender, Object outputs)
        {
            SetupDataTransfer(sender, outputs);
            if (AllReadyToSend())
            {
                ResetReadyToSend();
                m_NewDataEvent(sender, outputs);
            }
        }

        public static NewDataEventHandler Create(NewDataEventHandler target)
        {
            return new NewDataEventHandler(new EventShim1(target).NewDataEventShim);
        }

        public static NewDataEventHandler Create(NewDataEventHandler target, int index)
        {
            return new NewDataEventHandler(new EventShim1(target, index).NewDataEventShim);
        }

        private void SetupDataTransfer(object sender, object outputs)
        {
            // outputs must implement IRemotedEventArgs; otherwise eventArgs is null and reading
            // DataTrace throws NullReferenceException.
            IRemotedEventArgs eventArgs = outputs as IRemotedEventArgs;
            bool isTransparentProxy = RemotingServices.IsTransparentProxy(sender);
            double[] array = null;
            float[] arrayFloat = null;
            int trace = eventArgs.DataTrace;

            SendRemoteDataToDataDelegate sendMethod = null;
            SendRemoteDataFloatToDataFloatDelegate sendFloatMethod = null;
            // Picks the remoted arrays and setter delegates for the trace; a trace value matching
            // no case leaves them all null, and invoking a null setter later would throw.
            switch (trace)
            {
                case (int)DataBuffers.Data1:
                    array = eventArgs.RemotedData1;
                    arrayFloat = eventArgs.RemotedData1Float;
                    sendMethod = eventArgs.SetRemotedData1ToData1;
                    sendFloatMethod = eventArgs.SetRemotedData1FloatToData1Float;
                    break;

                case (int)DataBuffers.Data2:
                    array = eventArgs.RemotedData2;
                    arrayFloat = eventArgs.RemotedData2Float;
                    sendMethod = eventArgs.SetRemotedData2ToData2;
                    sendFloatMethod = eventArgs.SetRemotedData2FloatToData2Float;
                    break;

                case (int)DataBuffers.Data3:
                    array = eventArgs.RemotedData3;
                    arrayFloat = eventArgs.RemotedData3Float;
                    sendMethod = eventArgs.SetRemotedData3ToData3;
                    sendFloatMethod = eventArgs.SetRemotedData3FloatToData3Float;
                    break;
            }

            if (isTransparentProxy == true &&
                eventArgs.ChunkCount != null &&
                eventArgs.ChunkIndex != null)
            {
                // ChunkCount -1 signals data held in the shared memory pool: ChunkIndex -1 means
                // doubles, -2 floats, and -3 marks the trace ready without reading. Any other
                // index returns without marking the trace ready.
                if (eventArgs.ChunkCount[trace] == -1)
                {
                    if (eventArgs.ChunkIndex[trace] == -1)
                    {
                        // Swept buffers hold exactly AcquisitionPoints elements, with no doubling,
                        // and are reallocated whenever that size changes.
                        AllocateSweptOutputBufferDoubleIfNeeded(m_OutputBuffersDouble,
                            eventArgs.AcquisitionPoints[trace],
                            m_OutputBufferIndex + trace);

                        SharedMemoryPool_Read(m_OutputBuffersDouble[m_OutputBufferIndex +
                            trace], 0, 0, eventArgs.AcquisitionPoints[trace]);
                        sendMethod.Invoke(m_OutputBuffersDouble[m_OutputBufferIndex +
                            trace]);

                        m_ReadyToSend[trace] = true;
                        return;
                    }
                    if (eventArgs.ChunkIndex[trace] == -2)
                    {
                        AllocateSweptOutputBufferFloatIfNeeded(m_OutputBuffersFloat,
                            eventArgs.AcquisitionPoints[trace],
                            m_OutputBufferIndex + trace);

                        SharedMemoryPool_Read(m_OutputBuffersFloat[m_OutputBufferIndex +
                            trace], 0, 0, eventArgs.AcquisitionPoints[trace]);
                        sendFloatMethod.Invoke(m_OutputBuffersFloat[m_OutputBufferIndex +
                            trace]);

                        m_ReadyToSend[trace] = true;
                        return;
                    }
                    if (eventArgs.ChunkIndex[trace] == -3)
                    {
                        m_ReadyToSend[trace] = true;
                        return;
                    }
                }
                else
                {
                    // A chunked event carrying no array for this trace counts as finished for it.
                    if (array == null && arrayFloat == null)
                    {
                        m_ReadyToSend[trace] = true;
                        return;
                    }

                    // Doubles take precedence when both arrays are present.
                    if (array != null)
                    {
                        AllocateSweptOutputBufferDoubleIfNeeded(m_OutputBuffersDouble,
                            eventArgs.AcquisitionPoints[trace],
                            m_OutputBufferIndex + trace);

                        ChunkDoubles(sender, eventArgs, sendMethod, array, trace);

                        return;
                    }
                    else if (arrayFloat != null)
                    {
                        AllocateSweptOutputBufferFloatIfNeeded(m_OutputBuffersFloat,
                            eventArgs.AcquisitionPoints[trace],
                            m_OutputBufferIndex + trace);

                        ChunkFloats(sender, eventArgs, sendFloatMethod, arrayFloat, trace);

                        return;
                    }
                }
            }
            else
            {
                // Not a proxy, or chunk arrays missing: all three traces are marked ready, so the
                // target fires on this call.
                SetReadyToSend();
            }
        }

        /// <summary>
        /// Appends one chunk at the trace's received count, clamped to what remains, and chunk 0
        /// first resets the count and ready flag. With AcquisitionPoints 1000 and 400-element
        /// chunks the count goes 400, 800, then min(400, 200) adds 200 to reach 1000, the buffer is
        /// sent and the trace marked ready. A further chunk copies nothing, finds the count still
        /// equal, and sends again.
        /// </summary>
        private void ChunkDoubles(object sender, IRemotedEventArgs eventArgs,
            SendRemoteDataToDataDelegate sendDoublesMethod,
            double[] array, int trace)
        {
            int[] ReceivedDataCount = GetCounterArray();

            if (eventArgs.ChunkIndex[trace] == 0)
            {
                ReceivedDataCount[trace] = 0;
                m_ReadyToSend[trace] = false;
            }

            int length = Math.Min(array.Length,
                eventArgs.AcquisitionPoints[trace] - ReceivedDataCount[trace]);

            Array.Copy(array, 0,
                m_OutputBuffersDouble[m_OutputBufferIndex + trace],
                ReceivedDataCount[trace],
                length);

            ReceivedDataCount[trace] += length;

            if (eventArgs.AcquisitionPoints[trace] == ReceivedDataCount[trace])
            {
                sendDoublesMethod.Invoke(
                    m_OutputBuffersDouble[m_OutputBufferIndex + trace]);

                m_ReadyToSend[trace] = true;
            }
        }

        /// <summary>
        /// Float counterpart of ChunkDoubles; it uses the same per-trace counters.
        /// </summary>
        private void ChunkFloats(object sender, IRemotedEventArgs eventArgs,
            SendRemoteDataFloatToDataFloatDelegate sendFloatsMethod,
            float[] array, int trace)
        {
            int[] ReceivedDataCount = GetCounterArray();

            if (eventArgs.ChunkIndex[trace] == 0)
            {
                ReceivedDataCount[trace] = 0;
                m_ReadyToSend[trace] = false;
            }

            int length = Math.Min(array.Length,
                eventArgs.AcquisitionPoints[trace] - ReceivedDataCount[trace]);

            Array.Copy(array, 0,
                m_OutputBuffersFloat[m_OutputBufferIndex + trace],
                ReceivedDataCount[trace],
                length);

            ReceivedDataCount[trace] += length;

            if (eventArgs.AcquisitionPoints[trace] == ReceivedDataCount[trace])
            {
                sendFloatsMethod.Invoke(
                    m_OutputBuffersFloat[m_OutputBufferIndex + trace]);

                m_ReadyToSend[trace] = true;
            }
        }

        /// <summary>
        /// Ensures index maps to a counter array of length entries, replacing only an array of a
        /// different length.
        /// </summary>
        void SetupCounterHashTable(Dictionary<int, int[]> receivedDataCount, int length, int index)
        {
            if (!receivedDataCount.ContainsKey(index))
            {
                receivedDataCount.Add(index, new int[length]);
            }
            else
            {
                if (receivedDataCount[index].Length != length)
                {
                    receivedDataCount.Remove(index);
                    receivedDataCount.Add(index, new int[length]);
                }
            }
        }

        /// <summary>
        /// Returns this shim's counters, adding a zeroed array if none exists for its index.
        /// </summary>
        int[] GetCounterArray()
        {
            if (!m_ReceivedDataCountTable.ContainsKey(m_OutputBufferIndex))
            {
                m_ReceivedDataCountTable.Add(m_OutputBufferIndex,
                  new int[m_NumTraces]);
            }
            return m_ReceivedDataCountTable[m_OutputBufferIndex];
        }

        /// <summary>
        /// True only when every trace flag is set.
        /// </summary>
        private bool AllReadyToSend()
        {
            bool allReady = true;
            for (int i = 0; i < m_NumTraces; i++)
            {
                allReady = allReady && m_ReadyToSend[i];
            }
            return allReady;
        }

        private void ResetReadyToSend()
        {
            for (int i = 0; i < m_NumTraces; i++)
            {
                m_ReadyToSend[i] = false;
            }
        }

        /// <summary>
        /// Lets a call that needs no reassembly satisfy AllReadyToSend at once.
        /// </summary>
        private void SetReadyToSend()
        {
            for (int i = 0; i < m_NumTraces; i++)
            {
                m_ReadyToSend[i] = true;
            }
        }
    }
}
