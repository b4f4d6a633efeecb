/*
 * Gives each dialog view model one OK and Cancel pair. Both commands are built lazily on first
 * read and then reused, so bindings and RaiseCanExecuteChanged act on the same instance.
 * HasViewError is the only input to OK's enabled state.
 */
using System;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;

namespace IT_480.Common
{
    /// <summary>
    /// Base for the dialog view models: the OK and Cancel buttons run OkCommand and CancelCommand,
    /// which raise OnOkHandler or OnCancelHandler and then close the window. OK is refused while
    /// HasViewError is set.
    /// </summary>
    public class SettingViewModelBase : ViewModelBase
    {
        private bool hasViewError;
        private DelegateCommand okCommand;
        private DelegateCommand cancelCommand;

        public event EventHandler OnOkHandler;

        public event EventHandler OnCancelHandler;

        public bool HasViewError
        {
            get { return this.hasViewError; }
            set
            {
                this.SetProperty(ref this.hasViewError, value);
                // DelegateCommand asks its can-execute test again only when RaiseCanExecuteChanged
                // is called. Without this call, the OK button would keep its old enabled state
                // after the error state changes.
                this.OkCommand.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand OkCommand
        {
            get
            {
                if (this.okCommand == null)
                {
                    this.okCommand = new DelegateCommand(
                        () =>
                        {
                            // The handlers run before WindowClose is set, so they still see the
                            // dialog's values while it is open.
                            this.OnOkHandler?.Invoke(this, EventArgs.Empty);
                            this.WindowClose = true;
                        },
                        () => !this.HasViewError);
                }

                return this.okCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (this.cancelCommand == null)
                {
                    // This command has no can-execute test, so Cancel stays enabled even while
                    // HasViewError is set.
                    this.cancelCommand = new DelegateCommand(() =>
                    {
                        this.OnCancelHandler?.Invoke(this, EventArgs.Empty);
                        this.WindowClose = true;
                    });
                }

                return this.cancelCommand;
            }
        }
    }
}
