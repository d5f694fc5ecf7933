using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using Agilent.Physics;
using Xunit;

namespace Tests
{
    public class ClientEventSupportTests
    {
        /// <summary>
        /// Sends the support list the way the engine meets it: serialized and rebuilt.
        /// </summary>
        private static ClientEventSupport Remoted(Type eventType)
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, new ClientEventSupport(Guid.NewGuid(), eventType));
                stream.Position = 0;
                return (ClientEventSupport)formatter.Deserialize(stream);
            }
        }

        [Fact]
        public void AnswersForTheInterfacesOfItsTypeAfterSerialization()
        {
            ClientEventSupport support = Remoted(typeof(string));

            Assert.True(support.TypeInterfaceSupported(typeof(IComparable)));
            Assert.False(support.TypeInterfaceSupported(typeof(IDisposable)));
            Assert.False(Remoted(null).TypeInterfaceSupported(typeof(IComparable)));
        }
    }
}
