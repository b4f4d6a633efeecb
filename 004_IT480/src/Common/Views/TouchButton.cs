/*
 * Button subclass adding a bool dependency property registered as IsTouched, default false;
 * nothing in this class reads it, so styles or other code give it meaning.
 */
using System.Windows;
using System.Windows.Controls;

namespace IT_480.Common.Views
{
    public class TouchButton : Button
    {
        public TouchButton() : base()
        {
        }

        public static readonly DependencyProperty IsTouchingProperty =
        DependencyProperty.Register("IsTouched", typeof(bool), typeof(TouchButton));

        public bool IsTouched
        {
            get
            { return (bool)this.GetValue(IsTouchingProperty); }
            set
            { this.SetValue(IsTouchingProperty, value); }
        }
    }
}
