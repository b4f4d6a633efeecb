// Stand-in for Prism 5's Microsoft.Practices.Prism.Commands: ICommand over delegates, with
// RaiseCanExecuteChanged.
using System;
using System.Windows.Input;

namespace Microsoft.Practices.Prism.Commands
{
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T> executeMethod;
        private readonly Func<T, bool> canExecuteMethod;

        public DelegateCommand(Action<T> executeMethod)
            : this(executeMethod, o => true)
        {
        }

        /// <summary>
        /// Any T is accepted here, while Prism 5 throws InvalidCastException when T is a value type
        /// that is not nullable.
        /// </summary>
        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            this.executeMethod = executeMethod ?? throw new ArgumentNullException(nameof(executeMethod));
            this.canExecuteMethod = canExecuteMethod ?? throw new ArgumentNullException(nameof(canExecuteMethod));
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(T parameter)
        {
            return this.canExecuteMethod(parameter);
        }

        public void Execute(T parameter)
        {
            this.executeMethod(parameter);
        }

        /// <summary>
        /// Handlers run on the caller's thread here, while Prism 5 posts them to the
        /// synchronization context it captured.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        bool ICommand.CanExecute(object parameter)
        {
            return this.CanExecute(parameter == null ? default(T) : (T)parameter);
        }

        void ICommand.Execute(object parameter)
        {
            this.Execute(parameter == null ? default(T) : (T)parameter);
        }
    }

    public class DelegateCommand : DelegateCommand<object>
    {
        public DelegateCommand(Action executeMethod)
            : this(executeMethod, () => true)
        {
        }

        public DelegateCommand(Action executeMethod, Func<bool> canExecuteMethod)
            : base(o => executeMethod(), o => canExecuteMethod())
        {
            if (executeMethod == null || canExecuteMethod == null)
            {
                throw new ArgumentNullException(executeMethod == null ? nameof(executeMethod) : nameof(canExecuteMethod));
            }
        }

        public void Execute()
        {
            this.Execute(null);
        }

        public bool CanExecute()
        {
            return this.CanExecute(null);
        }
    }
}
