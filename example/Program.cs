using System;
using System.Globalization;
using System.Linq;
using System.Runtime.Remoting;
using Agilent.Physics;
using Agilent.SAPhysics.IQPairs;
using PhysicsEngine;

namespace Example
{
    /// <summary>
    /// A client of the engine: it wraps its handlers with the shims and has the stand-in engine,
    /// in another AppDomain, call them back with the numbers given on the command line.
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            double[] values =
                args.Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
            Engine engine = Engine.Start();

            engine.Raise(Agilent.SAPhysics.FrequencyCount.EventShim1.Create((sender, outputs) =>
                Console.WriteLine("FrequencyCount outputs: " + Join((double[])outputs) +
                    "; sender is a transparent proxy: " +
                    RemotingServices.IsTransparentProxy(sender))),
                values);
            engine.Raise(PhysicsResultShim1.Create(new EventHandler((sender, e) =>
                Console.WriteLine("EventHandler relayed: " + e.GetType().Name))), EventArgs.Empty);

            engine.SendIQPairs(EventShim1.Create((sender, outputs) =>
                Console.WriteLine("I/Q pairs sent in chunks: " +
                    Join((ICompleteEventArgs)outputs)), 0),
                values, 3);
            engine.SendIQPairsThroughSharedMemory(EventShim1.Create((sender, outputs) =>
                Console.WriteLine("I/Q pairs sent through shared memory: " +
                    Join((ICompleteEventArgs)outputs)), 1),
                values);

            engine.SendSweep(Agilent.SAPhysics.SweptBuckets.EventShim1.Create(
                new Agilent.SAPhysics.SweptBuckets.CompleteEventHandler((sender, e) =>
                    Console.WriteLine("Sweep, third trace: " +
                        Join(((SweptEventArgs)e).Data3))), 10),
                new Array[] { null, null, values }, 3);

            Console.WriteLine("I/Q args support ICompleteEventArgs: " +
                new ClientEventSupport(Guid.NewGuid(), typeof(IQPairsEventArgs))
                    .TypeInterfaceSupported(typeof(ICompleteEventArgs)));
        }

        /// <summary>
        /// The output buffer may be longer than the result, so only two values per point are shown.
        /// </summary>
        static string Join(ICompleteEventArgs e)
        {
            return Join(e.Data.Take(e.AcquisitionPoints * 2).ToArray());
        }

        static string Join(double[] values)
        {
            return string.Join(" ", values.Select(v => v.ToString(CultureInfo.InvariantCulture)));
        }
    }
}
