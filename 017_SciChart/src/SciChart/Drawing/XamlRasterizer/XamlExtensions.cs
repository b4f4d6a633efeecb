/*
 * Makes a shallow copy of a WPF element by reflection. A new instance of the same runtime type is
 * created through its parameterless constructor. Each public property's value is then read from
 * the source and assigned to the clone wherever the clone has a public setter, so referenced
 * objects are shared rather than copied.
 */
using System;
using System.Windows;
using System.Reflection;

using SciChart.Core.Utility;

namespace SciChart.Drawing.XamlRasterizer
{
    internal static class XamlExtensions
    {
        internal static FrameworkElement Clone(this FrameworkElement element)
        {
            Guard.NotNull(element, "element");

            var clone = Activator.CreateInstance(element.GetType()) as FrameworkElement;
            var cloneType = clone.GetType();
            var properties = element.GetType().GetProperties();

            foreach (var property in properties)
            {
                var getMethod = property.GetGetMethod();
                var setMethod = cloneType.GetProperty(property.Name).GetSetMethod();

                var invokeResult = getMethod.Invoke(element, null);

                if (setMethod != null)
                {
                    setMethod.Invoke(clone, new[] { invokeResult });
                }
            }

            return clone;
        }
    }
}
