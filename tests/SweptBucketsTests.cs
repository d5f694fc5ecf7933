using System;
using System.Linq;
using Agilent.SAPhysics.SweptBuckets;
using PhysicsEngine;
using Xunit;

namespace Tests
{
    public class SweptBucketsTests
    {
        private static readonly double[] m_Values = { 1, 2, 3, 4, 5, 6, 7, 8 };

        private static CompleteEventHandler Complete(Received received, int index)
        {
            return EventShim1.Create(new CompleteEventHandler(received.Record), index);
        }

        private static SweptEventArgs Trace(int trace, int chunkCount, Array chunk)
        {
            int[] chunkCounts = new int[3];
            chunkCounts[trace] = chunkCount;
            return new SweptEventArgs(trace, new[] { 0, 0, 8 }, chunkCounts, new int[3], chunk);
        }

        [Theory]
        [InlineData(false, false, 200)]
        [InlineData(true, false, 210)]
        [InlineData(false, true, 220)]
        [InlineData(true, true, 230)]
        public void SweepFiresOnceWhenEveryTraceIsReadyWithTheTraceRebuilt(bool floats,
            bool sharedMemory, int index)
        {
            Received received = new Received();
            Array values = floats ? (Array)m_Values.Select(v => (float)v).ToArray() : m_Values;
            Array[] traces = { null, values, values };

            if (sharedMemory)
            {
                Remote.Engine.SendSweepThroughSharedMemory(Complete(received, index), traces);
            }
            else
            {
                Remote.Engine.SendSweep(Complete(received, index), traces, 3);
            }

            SweptEventArgs e = (SweptEventArgs)received.Outputs.Single();
            Assert.Equal(values, floats ? (Array)e.Data3Float : e.Data3);
        }

        [Fact]
        public void NewDataShimFiresOncePerSweepWithTheTraceRebuilt()
        {
            Received received = new Received();
            NewDataEventHandler shim =
                EventShim1.Create(new NewDataEventHandler(received.Record), 240);

            Remote.Engine.SendSweep(shim, new Array[] { m_Values, null, m_Values }, 3);
            Remote.Engine.SendSweep(shim, new Array[] { m_Values, null, m_Values }, 3);

            Assert.Equal(2, received.Outputs.Count);
            Assert.Equal(m_Values, ((SweptEventArgs)received.Outputs[1]).Data3);
        }

        [Fact]
        public void TracesWithoutPayloadCountAsReadyButNotBeforeTheLast()
        {
            Received received = new Received();
            CompleteEventHandler shim = Complete(received, 250);

            Remote.Engine.Raise(shim, Trace(0, 1, null));
            Remote.Engine.Raise(shim, Trace(1, 1, null));
            Assert.Empty(received.Outputs);

            Remote.Engine.Raise(shim, Trace(2, 1, null));
            Assert.Single(received.Outputs);
        }

        [Fact]
        public void LocalSenderFiresAtOnce()
        {
            Received received = new Received();
            SweptEventArgs local = Trace(2, 2, m_Values);

            Complete(received, 260)(this, local);

            Assert.Same(local, received.Outputs.Single());
        }

        [Fact]
        public void SweepCutOffPartWayDoesNotLeakIntoTheNext()
        {
            Received received = new Received();
            CompleteEventHandler shim = Complete(received, 270);

            Remote.Engine.Raise(shim, Trace(2, 2, new double[] { 9, 9, 9, 9 }));
            Remote.Engine.SendSweep(shim, new Array[] { null, null, m_Values }, 3);

            Assert.Equal(m_Values, ((SweptEventArgs)received.Outputs.Single()).Data3);
        }

        [Fact]
        public void TraceBufferIsRemadeAtTheExactTraceLength()
        {
            Received received = new Received();
            CompleteEventHandler shim = Complete(received, 280);

            Remote.Engine.SendSweep(shim, new Array[] { null, null, m_Values }, 3);
            Remote.Engine.SendSweep(shim, new Array[] { null, null, new double[] { 9, 10 } }, 3);

            Assert.Equal(new double[] { 9, 10 }, ((SweptEventArgs)received.Outputs[1]).Data3);
        }
    }
}
