/*
 * Forwards an ICompleteEventArgs completion to the target, first rebuilding the payload when the
 * sender is a remoting transparent proxy. Data arriving in several chunks is copied in order into
 * a static output buffer keyed by m_OutputBufferIndex, and data sent through the shared memory
 * pool is read from it instead; either way the buffer is set back on the event arguments. The
 * target is called only once the data is complete, so intermediate chunks produce no call, and
 * local senders are forwarded straight away.
 */
using System;
using System.Runtime.Remoting;

using Agilent.Physics;

namespace Agilent.SAPhysics.IQPairs
{
    public class EventShim1 : PhysicsResultShim1
    {
        /// <summary>
        /// Set by the branch that finishes a transfer and cleared just before the target is
        /// invoked, so the next sequence starts not ready.
        /// </summary>
        bool m_ReadyToSend = false;
        private CompleteEventHandler m_CompleteEvent;
        /// <summary>
        /// Shims created with the same index share one double buffer and one float buffer.
        /// </summary>
        int m_OutputBufferIndex = 0;
        /// <summary>
        /// Write positions into the buffer for the chunk sequence in progress; they belong to this
        /// instance, so all chunks of a sequence must reach the same shim.
        /// </summary>
        int m_DestinationIndex;
        int m_DestinationIndexFloat;

        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            return new CompleteEventHandler(new EventShim1(target).CompleteEventShim);
        }

        public static CompleteEventHandler Create(CompleteEventHandler target, int index)
        {
            return new CompleteEventHandler(new EventShim1(target, index).CompleteEventShim);
        }

        private EventShim1(CompleteEventHandler completeEvent)
        {
            m_CompleteEvent += completeEvent;
            m_OutputBufferIndex = 0;
        }

        private EventShim1(CompleteEventHandler completeEvent, int index)
        {
            m_CompleteEvent += completeEvent;
            m_OutputBufferIndex = index;
        }

        public void CompleteEventShim(Object sender, Object outputs)
        {
            // Throws InvalidCastException if outputs does not implement ICompleteEventArgs.
            ICompleteEventArgs e = (ICompleteEventArgs)outputs;
            if (RemotingServices.IsTransparentProxy(sender) == true)
            {
                if (e.Data != null)
                {
                    // Buffers hold twice AcquisitionPoints elements; the locked allocator keeps an
                    // existing larger buffer.
                    AllocateOutputBufferDoubleIfNeeded(m_OutputBuffersDouble,
                        e.AcquisitionPoints * 2, m_OutputBufferIndex);

                    // A ChunkCount of one or less means the whole payload came in this event,
                    // which is then forwarded unchanged.
                    if (e.ChunkCount > 1)
                    {
                        // chunk up the data...
                        ChunkDoubles(sender, e);
                    }
                    else
                    {
                        m_ReadyToSend = true;
                    }
                }
                else if (e.DataFloat != null)
                {
                    AllocateOutputBufferFloatIfNeeded(m_OutputBuffersFloat,
                        e.AcquisitionPoints * 2, m_OutputBufferIndex);

                    if (e.ChunkCount > 1)
                    {
                        // chunk up the data...
                        ChunkFloats(sender, e);
                    }
                    else
                    {
                        m_ReadyToSend = true;
                    }
                }
                else if (e.ChunkCount == -1)
                {
                    // data is too big. Get rid of remoted data and mmf_read the data
                    if (e.ChunkIndex == -1)
                    {
                        AllocateOutputBufferDoubleIfNeeded(m_OutputBuffersDouble,
                            e.AcquisitionPoints * 2, m_OutputBufferIndex);

                        SharedMemoryPool_Read(m_OutputBuffersDouble[m_OutputBufferIndex],
                            0, 0, e.AcquisitionPoints * 2);

                        e.setData(m_OutputBuffersDouble[m_OutputBufferIndex]);
                    }
                    else if (e.ChunkIndex == -2)
                    {
                        AllocateOutputBufferFloatIfNeeded(m_OutputBuffersFloat,
                            e.AcquisitionPoints * 2, m_OutputBufferIndex);

                        SharedMemoryPool_Read(m_OutputBuffersFloat[m_OutputBufferIndex],
                            0, 0, e.AcquisitionPoints * 2);

                        e.setDataFloat(m_OutputBuffersFloat[m_OutputBufferIndex]);
                    }
                    m_ReadyToSend = true;
                }
                else
                {
                    m_ReadyToSend = true;
                }
            }
            else
            {
                m_ReadyToSend = true;
            }
            if (m_ReadyToSend)
            {
                m_ReadyToSend = false;
                m_CompleteEvent(sender, e);
            }
        }

        /// <summary>
        /// Copies one chunk at m_DestinationIndex. Chunk 0 resets the position, and the last chunk
        /// copies only the remaining elements and hands the filled buffer to the event. With
        /// AcquisitionPoints 1000 (2000 slots) and chunks of 800, chunks 0 and 1 fill 0 to 1599 and
        /// chunk 2 of 3 copies 400, so the last chunk must hold at least that many or Array.Copy
        /// throws.
        /// </summary>
        private void ChunkDoubles(object sender, ICompleteEventArgs eventArgs)
        {
            if (eventArgs.ChunkIndex == 0)
            {
                m_DestinationIndex = 0;
            }
            if (eventArgs.ChunkIndex == eventArgs.ChunkCount - 1)
            {
                int length = eventArgs.AcquisitionPoints * 2 - m_DestinationIndex;
                Array.Copy(eventArgs.Data, 0,
                    m_OutputBuffersDouble[m_OutputBufferIndex],
                    m_DestinationIndex, length);

                eventArgs.setData(
                    m_OutputBuffersDouble[m_OutputBufferIndex]);
                m_ReadyToSend = true;
            }
            else
            {
                Array.Copy(eventArgs.Data, 0,
                   m_OutputBuffersDouble[m_OutputBufferIndex],
                   m_DestinationIndex, eventArgs.Data.Length);

                m_DestinationIndex += eventArgs.Data.Length;
            }
        }

        /// <summary>
        /// Float counterpart of ChunkDoubles, with its own write position, m_DestinationIndexFloat.
        /// </summary>
        private void ChunkFloats(object sender, ICompleteEventArgs eventArgs)
        {
            if (eventArgs.ChunkIndex == 0)
            {
                m_DestinationIndexFloat = 0;
            }
            if (eventArgs.ChunkIndex == eventArgs.ChunkCount - 1)
            {
                int length = eventArgs.AcquisitionPoints * 2 - m_DestinationIndexFloat;
                Array.Copy(eventArgs.DataFloat, 0,
                    m_OutputBuffersFloat[m_OutputBufferIndex],
                    m_DestinationIndexFloat, length);

                eventArgs.setDataFloat(
                    m_OutputBuffersFloat[m_OutputBufferIndex]);
                m_ReadyToSend = true;
            }
            else
            {
                Array.Copy(eventArgs.DataFloat, 0, m_OutputBuffersFloat[m_OutputBufferIndex],
                    m_DestinationIndexFloat, eventArgs.DataFloat.Length);

                m_DestinationIndexFloat += eventArgs.DataFloat.Length;
            }
        }
    }
}
