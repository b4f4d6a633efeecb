/*
 * Shows the system Save As dialog when triggered. Each dialog setting is taken from the
 * SaveFileDialogConfirmation context first, then from this action's bound property, and last from
 * the dialog's own default. When the user accepts, the dialog's final settings are copied back
 * into the context and Confirmed is set to true. When the user cancels, only Confirmed is set, to
 * false. In both cases the request's callback runs, so the requester reads its result from the
 * same context object.
 */
using System;
using System.Windows;
using System.Windows.Interactivity;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Win32;
using System.IO;
using System.Windows.Controls;
using System.Windows.Threading;

namespace IT_480.Common.Actions
{
    public class SaveFileDialogAction : TriggerAction<FrameworkElement>
    {
        public static readonly DependencyProperty InitialDirectoryProperty =
            DependencyProperty.Register("InitialDirectory", typeof(string), typeof(SaveFileDialogAction),
            new UIPropertyMetadata(null));
        public string InitialDirectory
        {
            get { return (string)GetValue(InitialDirectoryProperty); }
            set { SetValue(InitialDirectoryProperty, value); }
        }

        public static readonly DependencyProperty FilterProperty =
            DependencyProperty.Register("Filter", typeof(string), typeof(SaveFileDialogAction),
            new UIPropertyMetadata(null));
        public string Filter
        {
            get { return (string)GetValue(FilterProperty); }
            set { SetValue(FilterProperty, value); }
        }

        public static readonly DependencyProperty FilterIndexProperty =
            DependencyProperty.Register("FilterIndex", typeof(int?), typeof(SaveFileDialogAction),
            new UIPropertyMetadata(null));
        public int? FilterIndex
        {
            get { return (int?)GetValue(FilterIndexProperty); }
            set { SetValue(FilterIndexProperty, value); }
        }

        public static readonly DependencyProperty RestoreDirectoryProperty =
            DependencyProperty.Register("RestoreDirectory", typeof(bool?), typeof(SaveFileDialogAction),
            new UIPropertyMetadata(null));
        public bool? RestoreDirectory
        {
            get { return (bool?)GetValue(RestoreDirectoryProperty); }
            set { SetValue(RestoreDirectoryProperty, value); }
        }

        public static readonly DependencyProperty FileNameProperty =
            DependencyProperty.Register("FileName", typeof(string), typeof(SaveFileDialogAction),
            new UIPropertyMetadata(null));
        public string FileName
        {
            get { return (string)GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }

        protected override void Invoke(object parameter)
        {
            // If the parameter is not an InteractionRequestedEventArgs, args is null. The dialog
            // still opens, but no callback is invoked afterwards.
            var args = parameter as InteractionRequestedEventArgs;
            // An empty confirmation stands in when no context is given, so every context check
            // below is always true.
            var context = ((args?.Context) as SaveFileDialogConfirmation) ?? new SaveFileDialogConfirmation();

            var dialog = new SaveFileDialog();

            // Example: the context's InitialDirectory is null and the bound property is "C:\Data",
            // so the dialog starts in "C:\Data". A non-null context value always wins over the
            // bound property.
            dialog.InitialDirectory = context?.InitialDirectory ?? InitialDirectory ?? dialog.InitialDirectory;
            // Directory.Exists returns false for a missing, null or empty path. In any of those
            // cases the dialog falls back to the user's Personal (documents) folder.
            if (Directory.Exists(dialog.InitialDirectory) == false)
            {
                dialog.InitialDirectory =
                   System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            }
            dialog.Filter = context?.Filter ?? Filter ?? dialog.Filter;
            // The chain ends in the dialog's own int, so an int always results. For example, a
            // null context value with a bound FilterIndex of 2 gives 2.
            dialog.FilterIndex = context?.FilterIndex ?? FilterIndex ?? dialog.FilterIndex;
            dialog.RestoreDirectory = context?.RestoreDirectory ?? RestoreDirectory ?? dialog.RestoreDirectory;
            dialog.FileName = context?.FileName ?? FileName ?? dialog.FileName;

            //システム標準の名前を付けて保存ダイアログを開く
            var DialogResult = dialog.ShowDialog();

            // ShowDialog returns bool?. Both false and null are treated as a cancel.
            if (DialogResult != true)
            {
                if (context != null)
                {
                    context.Confirmed = false;
                }
                // The callback runs on cancel too, so the requester always regains control and can
                // check Confirmed.
                args?.Callback.Invoke();
                return;
            }

            if (context != null)
            {
                // The values written back are what the dialog holds after closing, including the
                // Personal-folder fallback if it was applied.
                context.InitialDirectory = dialog.InitialDirectory;
                context.Filter = dialog.Filter;
                context.FilterIndex = dialog.FilterIndex;
                context.RestoreDirectory = dialog.RestoreDirectory;
                // FileName carries the full path the user chose. This is the main result the
                // requester reads.
                context.FileName = dialog.FileName;
            }

            if (context != null)
            {
                context.Confirmed = true;
            }

            args?.Callback.Invoke();
        }
    }

    /// <summary>
    /// A Confirmation that carries dialog settings in both directions. A null property means "not
    /// set", which lets the action's bound property or the dialog default apply.
    /// </summary>
    public class SaveFileDialogConfirmation : Confirmation
    {
        public string InitialDirectory { get; set; }
        public string Filter { get; set; }
        public int? FilterIndex { get; set; }
        public bool? RestoreDirectory { get; set; }
        public string FileName { get; set; }
    }
}
