/*
 * Base for the event shims: a MarshalByRefObject with a never-expiring lease, whose static Create
 * overloads wrap a target delegate and return a delegate bound to a forwarding method on a new
 * instance. It also holds static state shared by all instances, including derived shims: per-index
 * double and float output buffers, one lock object, and a lazily created MemoryMappedFile pool.
 * Derived shims size a buffer with an Allocate method, fill it from the pool through
 * SharedMemoryPool_Read or by copying chunks, then pass the buffer on.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Remoting;
using IPCLibrary;

namespace Agilent.Physics
{
    /// <summary>
    /// Signature used by the generic completion shim; the Object-typed second parameter lets any
    /// event-argument type pass through.
    /// </summary>
    public delegate void BaseCompleteEventHandler(Object sender, Object e);

    /**
     * This class is meant to be the base class for the shims.
     */

    public class PhysicsResultShim1 : MarshalByRefObject
    {
        protected PhysicsResultShim1() { }

        /// <summary>
        /// The static buffers are keyed by an output-buffer index chosen by the derived shim, so
        /// shims using the same index read and write the same array.
        /// </summary>
        protected static object m_lockBuffer = new object();
        protected static Dictionary<int, double[]> m_OutputBuffersDouble =
            new Dictionary<int, double[]>();
        protected static Dictionary<int, float[]> m_OutputBuffersFloat =
            new Dictionary<int, float[]>();

        /// <summary>
        /// Created on the first read and reused by every later read.
        /// </summary>
        private static MemoryMappedFile m_SharedMemoryPool;
        BaseCompleteEventHandler m_CompleteBaseEventHandler;
        WaitForTriggerEventHandler m_WaitForTriggerEvent;
        EventHandler m_EventHandler;
        /// <summary>
        /// Each private constructor sets only one of the three handler fields and leaves the other
        /// two null, so only the forwarding method bound by the matching Create overload can be
        /// used.
        /// </summary>
        private PhysicsResultShim1(EventHandler eventHandler)
        {
            m_EventHandler += eventHandler;
        }

        private PhysicsResultShim1(BaseCompleteEventHandler eventHandler)
        {
            m_CompleteBaseEventHandler += eventHandler;
        }

        private PhysicsResultShim1(WaitForTriggerEventHandler handler)
        {
            m_WaitForTriggerEvent += handler;
        }

        /// <summary>
        /// Allows for the local object to live forever, but only if it's serialized
        /// and remoted
        /// </summary>
        /// <returns></returns>
        public override object InitializeLifetimeService()
        {
            return null; //returning null designates an infinite non-expiring lease.
        }

        /// <summary>
        /// Requires base class to create. This creates the shim that is specialized
        /// for the event arguments.
        /// </summary>
        /// <param name="target"> A function that you want to execute after the shim has executed</param>
        /// <returns></returns>
        static public EventHandler Create(EventHandler target)
        {
            // Overload resolution binds the EventArgs overload of EventHandlerShim here, while the
            // BaseCompleteEventHandler overload below binds the Object one.
            return new EventHandler(new PhysicsResultShim1(target).EventHandlerShim);
        }

        static public BaseCompleteEventHandler Create(BaseCompleteEventHandler target)
        {
            return new BaseCompleteEventHandler(new PhysicsResultShim1(target).EventHandlerShim);
        }

        static public WaitForTriggerEventHandler Create(WaitForTriggerEventHandler target)
        {
            return new WaitForTriggerEventHandler(new PhysicsResultShim1(target).WaitForTriggerEventShim);
        }

        public void EventHandlerShim(Object sender, Object args)
        {
            m_CompleteBaseEventHandler(sender, args);
        }

        public void EventHandlerShim(Object sender, EventArgs args)
        {
            m_EventHandler(sender, args);
        }

        public void WaitForTriggerEventShim(Object sender, Object outputs)
        {
            m_WaitForTriggerEvent(sender, outputs);
        }

        /// <summary>
        /// Ensures the buffer at index holds at least length elements. A missing entry gets a new
        /// array, and a shorter one is replaced by a new zeroed array without copying the old
        /// contents; a longer one is kept. With an existing 100-element buffer, length 80 keeps it
        /// and length 120 replaces it.
        /// </summary>
        protected void AllocateOutputBufferDoubleIfNeeded(
            Dictionary<int, double[]> outputBuffers, int length, int index)
        {
            lock (m_lockBuffer)
            {
                if (!outputBuffers.ContainsKey(index))
                {
                    outputBuffers.Add(index, new double[length]);
                }
                else
                {
                    if (outputBuffers[index].Length < length)
                    {
                        outputBuffers.Remove(index);
                        outputBuffers.Add(index, new double[length]);
                    }
                }
            }
        }

        protected void AllocateOutputBufferFloatIfNeeded(
            Dictionary<int, float[]> outputBuffers, int length, int index)
        {
            lock (m_lockBuffer)
            {
                if (!outputBuffers.ContainsKey(index))
                {
                    outputBuffers.Add(index, new float[length]);
                }
                else
                {
                    if (outputBuffers[index].Length < length)
                    {
                        outputBuffers.Remove(index);
                        outputBuffers.Add(index, new float[length]);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the locked variants above, these take no lock and require an exact size: an
        /// existing 100-element buffer is replaced for length 80 as well as for 120.
        /// </summary>
        protected void AllocateSweptOutputBufferDoubleIfNeeded(
            Dictionary<int, double[]> outputBuffers, int length, int index)
        {
            if (!outputBuffers.ContainsKey(index))
            {
                outputBuffers.Add(index, new double[length]);
            }
            else
            {
                if (outputBuffers[index].Length != length)
                {
                    outputBuffers.Remove(index);
                    outputBuffers.Add(index, new double[length]);
                }
            }
        }

        protected void AllocateSweptOutputBufferFloatIfNeeded(
            Dictionary<int, float[]> outputBuffers, int length, int index)
        {
            if (!outputBuffers.ContainsKey(index))
            {
                outputBuffers.Add(index, new float[length]);
            }
            else
            {
                if (outputBuffers[index].Length != length)
                {
                    outputBuffers.Remove(index);
                    outputBuffers.Add(index, new float[length]);
                }
            }
        }

        /// <summary>
        /// Creates the pool on first use, then passes the offsets and count to its Read. A null
        /// buffer throws a plain Exception before any read is attempted.
        /// </summary>
        protected void SharedMemoryPool_Read(double[] buffer, int bufferOffset,
           int dataOffset, int count)
        {
            if (m_SharedMemoryPool == null)
            {
                SharedMemoryPool_Init();
            }
            if (buffer != null)
            {
                m_SharedMemoryPool.Read(buffer, bufferOffset, dataOffset, count);
            }
            else
            {
                throw (new Exception("PhysicsResultShim1.SharedMemoryPool_Read() - Read buffer is null"));
            }
        }

        protected void SharedMemoryPool_Read(float[] buffer, int bufferOffset,
            int dataOffset, int count)
        {
            if (m_SharedMemoryPool == null)
            {
                SharedMemoryPool_Init();
            }

            if (buffer != null)
            {
                m_SharedMemoryPool.Read(buffer, bufferOffset, dataOffset, count);
            }
            else
            {
                throw (new Exception("PhysicsResultShim1.SharedMemoryPool_Read() - Read buffer is null"));
            }
        }

        /// <summary>
        /// Creates the pool once from a fixed size and the string PhysicsData; later calls find it
        /// non-null and do nothing.
        /// </summary>
        private void SharedMemoryPool_Init()
        {
            if (m_SharedMemoryPool == null)
            {
                m_SharedMemoryPool = new MemoryMappedFile(64000000, "PhysicsData");
            }
        }
    }
}
