/*
 * Marker attribute with no data; only its presence on a target matters.
 */
using System;

namespace Agilent.Physics
{
    public class PreserveNamespaceOverClassAttribute : System.Attribute
    {
        public PreserveNamespaceOverClassAttribute()
        {
        }
    }
}
