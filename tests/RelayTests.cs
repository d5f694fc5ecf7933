using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using Agilent.Physics;
using Xunit;

namespace Tests
{
    public class RelayTests
    {
        [Fact]
        public void EverySimpleShimRelaysTheEnginesOutputsUnchanged()
        {
            MethodInfo[] creates = new[] { typeof(PhysicsResultShim1).Assembly,
                    typeof(Agilent.SAPhysics.IQPairs.EventShim1).Assembly }
                .SelectMany(a => a.GetTypes())
                .Where(t => typeof(PhysicsResultShim1).IsAssignableFrom(t) &&
                    !t.Namespace.EndsWith("IQPairs") && !t.Namespace.EndsWith("SweptBuckets"))
                .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static))
                .Where(m => m.Name == "Create" && m.GetParameters().Length == 1)
                .ToArray();
            Assert.Equal(16, creates.Length);

            foreach (MethodInfo create in creates)
            {
                Received received = new Received();
                Delegate handler = Delegate.CreateDelegate(create.GetParameters()[0].ParameterType,
                    received, typeof(Received).GetMethod("Record"));
                Delegate shim = (Delegate)create.Invoke(null, new object[] { handler });

                Remote.Engine.Raise(shim, new Outputs());

                Assert.Equal(new[] { 4, 2 }, ((Outputs)received.Outputs.Single()).Values);
                Assert.True(RemotingServices.IsTransparentProxy(received.Senders.Single()),
                    create.DeclaringType.FullName);
                Assert.Null(((MarshalByRefObject)shim.Target).InitializeLifetimeService());
            }
        }
    }
}
