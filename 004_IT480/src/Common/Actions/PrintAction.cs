/*
 * A trigger action that prints when an InteractionRequest is raised with a PrintArgs context. It
 * takes the control, file path and owner window from that context and passes them to
 * Printer.Print. PrintArgs is the Notification that carries those three values from the requester
 * to this action. Invoke reads only the context, so each request supplies its own data.
 */
using IT_480.Model;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interactivity;

namespace IT_480.Common.Actions
{
    public class PrintAction : TriggerAction<FrameworkElement>
    {
        public static readonly DependencyProperty TargetControlProperty =
            DependencyProperty.Register("TargetControl", typeof(UserControl), typeof(PrintAction),
            new UIPropertyMetadata(null));

        public UserControl TargetControl
        {
            get { return (UserControl)GetValue(TargetControlProperty); }
            set { SetValue(TargetControlProperty, value); }
        }
        public static readonly DependencyProperty FilePathProperty =
            DependencyProperty.Register("Filepath", typeof(string), typeof(PrintAction),
            new UIPropertyMetadata(null));

        public UserControl FilePath
        {
            get { return (UserControl)GetValue(FilePathProperty); }
            set { SetValue(FilePathProperty, value); }
        }

        public static readonly DependencyProperty ChartFilePathProperty =
            DependencyProperty.Register("ChartFilePath", typeof(string), typeof(PrintAction),
                new UIPropertyMetadata(null));

        public UserControl ChartFilePath
        {
            get { return (UserControl)GetValue(ChartFilePathProperty); }
            set { SetValue(ChartFilePathProperty, value); }
        }

        protected override void Invoke(object parameter)
        {
            // If the parameter is not an InteractionRequestedEventArgs, or its context is not a
            // PrintArgs, args is null and nothing is printed.
            var args = (parameter as InteractionRequestedEventArgs)?.Context as PrintArgs;
            if (args != null)
            {
                // The second argument is true here. PrinterAction passes false instead, and then
                // opens the file at the same path as a preview.
                Printer.Print(args.TargetControl, true, args.FilePath, args.Owner);
            }
        }
    }

    /// <summary>
    /// A Notification payload built by the requester. It holds the control to print, the target
    /// file path and the window that owns the print.
    /// </summary>
    public class PrintArgs : Notification
    {
        public PrintArgs(UserControl element, string filePath, Window window)
        {
            TargetControl = element;
            FilePath = filePath;
            Owner = window;
        }
        public UserControl TargetControl { get; set; }
        public string FilePath { get; set; }

        public Window Owner { get; set; }
    }
}
