/*
 * Trigger action that closes the window hosting its associated element. It acts only when the
 * bound WindowClose flag is true at the moment the trigger fires; a false flag makes the trigger
 * do nothing.
 */
using System.Windows;
using System.Windows.Interactivity;
using IT_480.ViewModel;

namespace IT_480.Common
{
    public class WindowCloseAction : TriggerAction<FrameworkElement>
    {
        public static readonly DependencyProperty WindowCloseProperty = DependencyProperty.Register("WindowClose", typeof(bool), typeof(WindowCloseAction), new UIPropertyMetadata(false));

        public static readonly DependencyProperty NextWindowProperty = DependencyProperty.Register("NextWindow", typeof(ModeSelectViewModel.SelectMode), typeof(WindowCloseAction), new UIPropertyMetadata(ModeSelectViewModel.SelectMode.None));

        /// <summary>
        /// The value is stored as a ModeSelectViewModel.SelectMode but exposed as int: setting
        /// casts the number to that enum, and reading casts it back.
        /// </summary>
        public int NextWindow
        {
            get
            {
                return (int)GetValue(NextWindowProperty);
            }
            set
            {
                SetValue(NextWindowProperty, (ModeSelectViewModel.SelectMode)value);
            }
        }

        public bool WindowClose
        {
            get
            {
                return (bool)GetValue(WindowCloseProperty);
            }
            set
            {
                SetValue(WindowCloseProperty, value);
            }
        }

        protected override void Invoke(object parameter)
        {
            if (!WindowClose)
            {
                return;
            }

            Window.GetWindow(AssociatedObject).Close();
        }
    }
}
