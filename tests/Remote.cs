using System;
using System.Collections.Generic;
using PhysicsEngine;
using Xunit;

// The shims' buffers, and the engine's shared memory, are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// One stand-in engine in its own AppDomain for every test, and a record of what a handler got.
    /// </summary>
    static class Remote
    {
        public static readonly Engine Engine = Engine.Start();
    }

    [Serializable]
    class Outputs : EventArgs
    {
        public int[] Values = { 4, 2 };
    }

    class Received
    {
        public List<object> Senders = new List<object>();
        public List<object> Outputs = new List<object>();

        public void Record(object sender, object outputs)
        {
            Senders.Add(sender);
            Outputs.Add(outputs);
        }
    }
}
