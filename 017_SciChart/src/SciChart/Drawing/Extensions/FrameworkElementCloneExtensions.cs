/*
 * Makes a shallow copy of an element: a new instance of the same runtime type comes from its
 * parameterless constructor. Public property values read from the source are then assigned
 * wherever the copy has a public setter, so the copy shares referenced objects with the source
 * rather than duplicating them.
 */
namespace SciChart.Drawing.Extensions
{
    using System;
    using System.Reflection;
    using System.Windows;

    using A;

    internal static class FrameworkElementCloneExtensions
    {
        internal static FrameworkElement CloneElement(this FrameworkElement element)
        {
            Guard.NotNull(element, "element");
            FrameworkElement instance = Activator.CreateInstance(element.GetType()) as FrameworkElement;
            Type type = instance.GetType();
            foreach (PropertyInfo info in element.GetType().GetProperties())
            {
                MethodInfo getMethod = info.GetGetMethod();
                MethodInfo setMethod = type.GetProperty(info.Name).GetSetMethod();
                object value = getMethod.Invoke(element, null);
                if (setMethod != null)
                {
                    setMethod.Invoke(instance, new object[] { value });
                }
            }
            return instance;
        }
    }
}
