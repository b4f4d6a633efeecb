/*
 * Makes a shallow copy of a WPF element by creating a new instance of its runtime type through its
 * parameterless constructor, then copying each public property value into it through that
 * property's public setter.
 */
using System;
using System.Reflection;
using System.Windows;

internal static class ElementCloner
{
    internal static FrameworkElement CloneElement(this FrameworkElement element)
    {
        Guard.NotNull(element, ResourceStore.GetString(276808));
        FrameworkElement clone = Activator.CreateInstance(element.GetType()) as FrameworkElement;
        var type = clone.GetType();
        var properties = element.GetType().GetProperties();
        for (int index = 0; index < properties.Length; index++)
        {
            var getProperty = properties[index];
            var getMethod = getProperty.GetGetMethod();
            // The clone has the same runtime type, so getter-only properties give a null setter
            // here and are skipped below.
            var setMethod = type.GetProperty(getProperty.Name).GetSetMethod();

            var value = getMethod.Invoke(element, null);
            if (setMethod != null)
                setMethod.Invoke(clone, new[] { value });
        }

        return clone;
    }
}
