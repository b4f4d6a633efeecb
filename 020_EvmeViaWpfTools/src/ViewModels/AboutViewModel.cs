/*
 * Backs an About dialog with an OK command that closes the window handed to it as the command
 * parameter.
 */
using System;

namespace EvmeVia.WpfTools.ViewModels
{
    public class AboutViewModel : NotifyableObject
    {
        public object MainViewModel { get; set; }

        public System.Windows.Window Window { get; set; }

        public System.Windows.Input.ICommand OkCommand { get; private set; }

        public AboutViewModel(object mainViewModel)
        {
            MainViewModel = mainViewModel;

            // The can-execute check always returns true, so the OK button is never disabled by
            // this command.
            OkCommand = new RelayCommand<object>(ExecuteOkCommand, () =>
            {
                return true;
            });
        }

        public void ExecuteOkCommand(Object obj)
        {
            (obj as System.Windows.Window).Close();
        }
    }
}
