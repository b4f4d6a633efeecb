// Stand-in for the warning dialog of the SciChart.Wpf.UI framework: messages with a title, and the
// user's answer as an observable.
using System;
using System.Reactive.Subjects;
using System.Windows.Input;
using SciChart.Wpf.UI.Reactive.Observability;

namespace SciChart.Wpf.UI
{
    public enum WarningDialogResult
    {
        Ok,
    }

    public class WarningsDialogViewModel : ViewModelWithTraitsBase
    {
        private readonly Subject<WarningDialogResult> _result = new Subject<WarningDialogResult>();

        /// <summary>
        /// A dialog that shows the messages with the given button.
        /// </summary>
        public WarningsDialogViewModel(WarningDialogResult button, params string[] messages)
        {
            Messages = messages;
            OkCommand = new AnswerCommand(() => _result.OnNext(button));
        }

        public string Title { get; set; }

        public string[] Messages { get; private set; }

        /// <summary>
        /// The dialog's button.
        /// </summary>
        public ICommand OkCommand { get; private set; }

        public IObservable<WarningDialogResult> ResultObservable()
        {
            return _result;
        }

        public override void Dispose()
        {
            _result.OnCompleted();
            base.Dispose();
        }

        private class AnswerCommand : ICommand
        {
            private readonly Action _answer;

            public AnswerCommand(Action answer)
            {
                _answer = answer;
            }

            public event EventHandler CanExecuteChanged { add { } remove { } }

            public bool CanExecute(object parameter) { return true; }

            public void Execute(object parameter) { _answer(); }
        }
    }
}
