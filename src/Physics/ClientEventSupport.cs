/*
 * Records a client GUID and the full names of the interfaces a given type implements.
 * TypeInterfaceSupported answers whether a type's name is among them, and both fields are
 * serialized by hand under fixed keys so the deserialization constructor can read them back.
 */
using System;
using System.Runtime.Serialization;

namespace Agilent.Physics
{
    [Serializable]
    public class ClientEventSupport : ISerializable
    {
        private Guid m_Guid;
        private string[] m_Interfaces;

        public ClientEventSupport(Guid clientGuid, Type completeEvent)
        {
            m_Guid = clientGuid;
            // With a null type m_Interfaces stays null, and TypeInterfaceSupported then answers
            // false for every type.
            if (completeEvent != null)
            {
                // Only the interfaces the type implements are recorded, not the type itself; for a
                // class implementing IFoo, passing IFoo later matches but passing the class does
                // not.
                Type[] baseInterfaces = completeEvent.GetInterfaces();
                m_Interfaces = new string[baseInterfaces.Length];
                for (int i=0; i < m_Interfaces.Length; i++)
                {
                    m_Interfaces[i] = baseInterfaces[i].FullName;
                }
            }
        }

        /// <summary>
        /// These key strings must match those written by GetObjectData, or GetValue cannot find the
        /// values when deserializing.
        /// </summary>
        protected ClientEventSupport(SerializationInfo info, StreamingContext context)
        {
            m_Guid = (Guid)info.GetValue("ClientEventSupport+m_Guid", typeof(Guid));
            m_Interfaces = (string[])info.GetValue("ClientEventSupport+m_Interfaces", typeof(string[]));
        }

        public Guid GUID
        {
            get
            {
                return m_Guid;
            }
        }

        public bool TypeInterfaceSupported(Type completeEventArg)
        {
            string completeEvent = completeEventArg.FullName;
            if (m_Interfaces != null)
            {
                bool InterfaceExist = false;
                foreach(string s in m_Interfaces)
                {
                    if (s == completeEvent)
                    {
                        InterfaceExist = true;
                        break;
                    }
                }
                return InterfaceExist;
            }
            return false;
        }

        public virtual void GetObjectData(SerializationInfo info,
            StreamingContext context)
        {
            info.AddValue(
                "ClientEventSupport+m_Guid", m_Guid);
            info.AddValue(
                "ClientEventSupport+m_Interfaces", m_Interfaces);
        }
    }
}
