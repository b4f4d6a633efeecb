/*
 * When triggered, this action creates a window of WindowType, or a plain Window if WindowType is
 * null, using a public parameterless constructor. It sets the request context as the window's
 * DataContext, centres it on the owner and resizes it through Utility.CalcWindowPositionAndSize.
 * It then shows the window modally or modelessly depending on IsModal. When the window closes, the
 * request's callback is invoked once and the close handler detaches itself.
 */
using System;
using System.Windows;
using System.Windows.Interactivity;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

namespace IT_480.Common.Actions
{
    public class ShowWindowAction : TriggerAction<FrameworkElement>
    {
        public static readonly DependencyProperty WindowTypeProperty =
            DependencyProperty.Register("WindowType", typeof(Type), typeof(ShowWindowAction),
            new UIPropertyMetadata(null));
        public Type WindowType
        {
            get { return (Type)GetValue(WindowTypeProperty); }
            set { SetValue(WindowTypeProperty, value); }
        }

        public static readonly DependencyProperty IsModalProperty =
            DependencyProperty.Register("IsModal", typeof(bool), typeof(ShowWindowAction),
            new UIPropertyMetadata(false));

        public bool IsModal
        {
            get { return (bool)GetValue(IsModalProperty); }
            set { SetValue(IsModalProperty, value); }
        }

        protected override void Invoke(object parameter)
        {
            var args = parameter as InteractionRequestedEventArgs;

            // CreateWindow returns null if the type cannot be built as a Window. In that case
            // nothing is shown and the callback never runs.
            var window = CreateWindow(args?.Context);

            EventHandler handler = null;
            if (window != null)
            {
                // handler is declared before it is assigned so the lambda can refer to itself when
                // unsubscribing.
                handler = new EventHandler((s, e) =>
                {
                    args.Callback();
                    window.Closed -= handler;
                });

                // The handler is attached before the window is shown, because ShowDialog blocks
                // until the window closes.
                window.Closed += handler;
                window.Owner = Window.GetWindow(AssociatedObject);

                // In the modal case the callback runs before Invoke returns. In the modeless case
                // Invoke returns at once and the callback runs later, on close.
                if (IsModal)
                {
                    window.ShowDialog();
                }
                else
                {
                    window.Show();
                }
            }
        }

        private Window CreateWindow(INotification context)
        {
            // GetConstructor returns null when the type has no public parameterless constructor.
            // The "as Window" cast returns null for a type that is not a Window. Either way the
            // result is null.
            var window = (WindowType == null ? new Window() : WindowType.GetConstructor(Type.EmptyTypes)?.Invoke(null)) as Window;

            if (window != null)
            {
                window.DataContext = context;
                SetWindowsPositionAndSize(window);
            }
            return window;

        }

        private void SetWindowsPositionAndSize(Window window)
        {
            if (window == null)
            {
                return;
            }

            window.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;
            // The window's designed Height and Width go in, and the returned Rect's size replaces
            // them. The returned position is not applied here; CenterOwner places the window
            // instead.
            Rect result = Utility.CalcWindowPositionAndSize(window.Height, window.Width);
            window.Width = result.Width;
            window.Height = result.Height;
        }
    }
}
