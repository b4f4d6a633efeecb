/*
 * Static helper that tells whether a property carries an attribute of the given type.
 */
using System;
using System.CodeDom;
using System.Reflection;

namespace SciChart.Core.Extensions
{
    public static class AttributeExtensions
    {
        public static bool IsDefined(System.Reflection.PropertyInfo prop, Type attributeType)
        {
            return Attribute.IsDefined(prop, attributeType);
        }
    }
}
