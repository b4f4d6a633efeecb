/*
 * Wraps a delegate and an optional predicate as a command. Execute runs only when CanExecute
 * allows it, and both pass default(T) for a null parameter. Any other parameter is cast to T, so a
 * parameter of another type throws InvalidCastException.
 */
using System;
using System.Windows.Input;

namespace SciChart.Core.Framework
{
    /// <summary>
    /// An <see cref="ICommand"/> that runs a delegate, enabled while an optional predicate says so.
    /// </summary>
    public class ActionCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<T, bool> _canExecute;

        /// <summary>
        /// With no delegate, Execute does nothing, while CanExecute still returns true.
        /// </summary>
        public ActionCommand()
        {
        }

        public ActionCommand(Action<T> execute, Func<T, bool> canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return _canExecute == null || _canExecute(parameter == null ? default(T) : (T)parameter);
        }

        public void Execute(object parameter)
        {
            if (_execute != null && CanExecute(parameter))
            {
                _execute(parameter == null ? default(T) : (T)parameter);
            }
        }

        /// <summary>
        /// The command never raises CanExecuteChanged itself; callers invoke this when the
        /// predicate's answer may have changed.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            var handler = CanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
