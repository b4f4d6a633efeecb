/*
 * Declares HasForceError, an attached bool that any element can carry and that defaults to false;
 * the static Get and Set methods are the accessors XAML uses.
 */
using System.Windows;
using System.Windows.Controls;

namespace IT_480.Common.Views
{
    public class AttachedProperty
    {
        public static readonly DependencyProperty HasForceErrorProperty =
        DependencyProperty.RegisterAttached(
            "HasForceError", typeof(bool), typeof(AttachedProperty),
            new PropertyMetadata(false));

        public static bool GetHasForceError(DependencyObject obj)
        {
            return (bool)(obj.GetValue(HasForceErrorProperty));
        }

        public static void SetHasForceError(DependencyObject obj, bool value)
        {
            obj.SetValue(HasForceErrorProperty, value);
        }
    }
}
