/*
 * Shows a save-file dialog when a Prism interaction request reaches this trigger action. Each
 * dialog setting comes first from the request's ExportFileDialogConfirmation, then from the
 * action's own bound properties, and otherwise stays at the dialog's default. After the user
 * answers, the chosen settings are written back into the confirmation and Confirmed records
 * whether the user pressed Save. The request's callback then runs so the view model that raised
 * the request can read the outcome.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Interactivity;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using Microsoft.Win32;

namespace IT_480.Common.Actions
{
    /// <summary>
    /// The dependency properties below give view-level defaults; any non-null value in the
    /// request's confirmation takes precedence over them.
    /// </summary>
    public class ExportFileDialogAction : TriggerAction<FrameworkElement>
    {
        public static readonly DependencyProperty InitialDirectoryProperty = DependencyProperty.Register("InitialDirectory", typeof(string), typeof(ExportFileDialogAction), new UIPropertyMetadata(null));

        public static readonly DependencyProperty FilterProperty = DependencyProperty.Register("Filter", typeof(string), typeof(ExportFileDialogAction), new UIPropertyMetadata(null));

        /// <summary>
        /// Nullable, so that a null value means "no default here" and the dialog's own FilterIndex
        /// is kept.
        /// </summary>
        public static readonly DependencyProperty FilterIndexProperty = DependencyProperty.Register("FilterIndex", typeof(int?), typeof(ExportFileDialogAction), new UIPropertyMetadata(null));

        public static readonly DependencyProperty RestoreDirectoryProperty = DependencyProperty.Register("RestoreDirectory", typeof(bool?), typeof(ExportFileDialogAction), new UIPropertyMetadata(null));

        public static readonly DependencyProperty FileNameProperty = DependencyProperty.Register("FileName", typeof(string), typeof(ExportFileDialogAction), new UIPropertyMetadata(null));

        public string InitialDirectory
        {
            get
            {
                return (string)GetValue(InitialDirectoryProperty);
            }
            set
            {
                SetValue(InitialDirectoryProperty, value);
            }
        }

        public string Filter
        {
            get
            {
                return (string)GetValue(FilterProperty);
            }
            set
            {
                SetValue(FilterProperty, value);
            }
        }

        public int? FilterIndex
        {
            get
            {
                return (int?)GetValue(FilterIndexProperty);
            }
            set
            {
                SetValue(FilterIndexProperty, value);
            }
        }

        public bool? RestoreDirectory
        {
            get
            {
                return (bool?)GetValue(RestoreDirectoryProperty);
            }
            set
            {
                SetValue(RestoreDirectoryProperty, value);
            }
        }

        public string FileName
        {
            get
            {
                return (string)GetValue(FileNameProperty);
            }
            set
            {
                SetValue(FileNameProperty, value);
            }
        }

        protected override void Invoke(object parameter)
        {
            var args = parameter as InteractionRequestedEventArgs;
            // If the request carries no ExportFileDialogConfirmation, or the parameter is not an
            // interaction request at all, a throwaway confirmation is created so the fallback
            // chains below still work; its results then reach no caller.
            var confirmation = args?.Context as ExportFileDialogConfirmation ?? new ExportFileDialogConfirmation();

            var dialog = new SaveFileDialog();
            // Precedence is confirmation, then bound property, then dialog default; for example, a
            // null confirmation directory with InitialDirectory bound to an existing folder opens
            // that folder.
            dialog.InitialDirectory = confirmation?.InitialDirectory ?? InitialDirectory ?? dialog.InitialDirectory;

            // Covers both a missing setting and a stale path: an empty or nonexistent directory
            // falls back to the user's Personal folder.
            if (!Directory.Exists(dialog.InitialDirectory))
                dialog.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            dialog.Filter = confirmation?.Filter ?? Filter ?? dialog.Filter;
            dialog.FilterIndex = confirmation?.FilterIndex ?? FilterIndex ?? dialog.FilterIndex;
            dialog.RestoreDirectory = confirmation?.RestoreDirectory ?? RestoreDirectory ?? dialog.RestoreDirectory;
            dialog.FileName = confirmation?.FileName ?? FileName ?? dialog.FileName;

            bool? dialogResult = dialog.ShowDialog();
            // Anything other than true, including null, counts as a cancel; the confirmation keeps
            // its incoming values and only Confirmed becomes false before the callback runs.
            if (dialogResult != true)
            {
                if (confirmation != null)
                    confirmation.Confirmed = false;
                if (args != null)
                    args.Callback();
                return;
            }

            if (confirmation != null)
            {
                // Written back before Confirmed and the callback, so the callback sees the chosen
                // FileName along with the settings the dialog ended with.
                confirmation.InitialDirectory = dialog.InitialDirectory;
                confirmation.Filter = dialog.Filter;
                confirmation.FilterIndex = dialog.FilterIndex;
                confirmation.RestoreDirectory = dialog.RestoreDirectory;
                confirmation.FileName = dialog.FileName;
            }

            if (confirmation != null)
                confirmation.Confirmed = true;
            if (args != null)
                args.Callback();
        }
    }

    /// <summary>
    /// Used as the request context: callers set the values they want to force and read FileName and
    /// Confirmed in the callback; null properties defer to the action's defaults.
    /// </summary>
    public class ExportFileDialogConfirmation : Confirmation
    {
        public string InitialDirectory { get; set; }

        public string Filter { get; set; }

        public int? FilterIndex { get; set; }

        public bool? RestoreDirectory { get; set; }

        public string FileName { get; set; }
    }
}
