/*
 * Two ICommand implementations wrap delegates: a generic one whose can-execute check ignores the
 * parameter and which converts the parameter to T, and an untyped one that passes the raw
 * parameter to both delegates. Both hook CanExecuteChanged to CommandManager.RequerySuggested, so
 * WPF re-queries CanExecute on its own cycle instead of waiting for an explicit raise.
 */
using System;
using System.Windows.Input;

namespace EvmeVia.WpfTools
{
    /// <summary>
    /// Command over a delegate. A parameter that is not a T (none bound) reaches the action as
    /// default(T). Without a can-execute delegate the command is always enabled.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> _execute;
        private readonly Func<bool> _canExecute;

        public RelayCommand(Action<T> execute, Func<bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        /// <summary>
        /// Adapts a parameterless action by wrapping it in a lambda that discards the T argument.
        /// </summary>
        public RelayCommand(Action execute) : this(_ => execute())
        {
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter) => _canExecute == null || _canExecute();

        /// <summary>
        /// For RelayCommand&lt;int&gt;, a bound string "5" fails the pattern match and the action
        /// receives 0.
        /// </summary>
        public void Execute(object parameter) => _execute(parameter is T value ? value : default(T));
    }

    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;
        private readonly Func<object, bool> _canExecute;

        public RelayCommand(Action<object> execute, Func<object, bool> canExecute = null)
        {
            _execute = execute ?? throw new ArgumentNullException(nameof(execute));
            _canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        /// <summary>
        /// The parameter reaches the predicate unchanged, unlike in the generic class.
        /// </summary>
        public bool CanExecute(object parameter) => _canExecute == null || _canExecute(parameter);

        public void Execute(object parameter) => _execute(parameter);
    }
}
