/*
 * Attribute carrying an editor name and a flag for whether enumerable values are supported. Both
 * are fixed at construction and exposed read-only, and with no AttributeUsage given the default
 * usage rules apply.
 */
using System;


namespace Agilent.Physics
{
    public class PhysicsTestEditorAttribute : System.Attribute
    {
        private string m_EditorName;
        private bool m_EnumerableSupported;

        /// <summary>
        /// The one-argument form leaves EnumerableSupported false.
        /// </summary>
        public PhysicsTestEditorAttribute(string editorIn)
        {
            m_EditorName = editorIn;
            m_EnumerableSupported = false;
        }

        public PhysicsTestEditorAttribute(string editorIn, bool enumerableSupportedIn)
        {
            m_EditorName = editorIn;
            m_EnumerableSupported = enumerableSupportedIn;
        }

        public string EditorName
        {
            get
            {
                return m_EditorName;
            }
        }

        public bool EnumerableSupported
        {
            get
            {
                return m_EnumerableSupported;
            }
        }
    }
}
