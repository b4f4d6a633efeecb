/*
 * When triggered, finds the window that contains AssociatedObject and calls OnWindowLoadedHandler
 * on its DataContext if that is a ViewModelBase. Otherwise it does nothing.
 */
using System.Windows;
using System.Windows.Interactivity;

namespace IT_480.Common.Actions
{
    public class WindowLoadedAction : TriggerAction<Window>
    {
        protected override void Invoke(object parameter)
        {
            var view = Window.GetWindow(AssociatedObject);
            var vm = view?.DataContext as ViewModelBase;
            vm?.OnWindowLoadedHandler();
        }
    }
}
