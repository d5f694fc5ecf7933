/*
 * Attribute that holds a converter name given at construction and returns it, read-only, through
 * ConvertName.
 */
using System;


namespace Agilent.Physics
{
    public class PhysicsTestStringConverterAttribute : System.Attribute
    {
        private string m_Converter;

        public PhysicsTestStringConverterAttribute(string convertIn)
        {
            m_Converter = convertIn;
        }

        public string ConvertName
        {
            get
            {
                return m_Converter;
            }
        }
    }
}
