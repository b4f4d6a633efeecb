/*
 * Shows an open-file dialog when a Prism interaction request reaches this trigger action. Each
 * setting comes first from the request's OpenFileDialogConfirmation, then from the action's bound
 * dependency properties, and otherwise keeps the dialog's default. Once the user answers, the
 * confirmation receives the dialog's final settings and a Confirmed flag, and the request callback
 * runs so the raising view model can read the picked file. The confirmation class at the end
 * carries the same settings in both directions.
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
    /// The bound properties act as view-level defaults; a non-null value in the request's
    /// confirmation overrides each one.
    /// </summary>
    public class OpenFileDialogAction : TriggerAction<FrameworkElement>
    {
        /// <summary>
        /// Nullable, like the other settings, so null means "leave the dialog's own value".
        /// </summary>
        public static readonly DependencyProperty MultiSelectProperty = DependencyProperty.Register("MultiSelect", typeof(bool?), typeof(OpenFileDialogAction), new UIPropertyMetadata(null));

        public static readonly DependencyProperty InitialDirectoryProperty = DependencyProperty.Register("InitialDirectory", typeof(string), typeof(OpenFileDialogAction), new UIPropertyMetadata(null));

        public static readonly DependencyProperty FilterProperty = DependencyProperty.Register("Filter", typeof(string), typeof(OpenFileDialogAction), new UIPropertyMetadata(null));

        public static readonly DependencyProperty FilterIndexProperty = DependencyProperty.Register("FilterIndex", typeof(int?), typeof(OpenFileDialogAction), new UIPropertyMetadata(null));

        public static readonly DependencyProperty RestoreDirectoryProperty = DependencyProperty.Register("RestoreDirectory", typeof(bool?), typeof(OpenFileDialogAction), new UIPropertyMetadata(null));

        public static readonly DependencyProperty FileNameProperty = DependencyProperty.Register("FileName", typeof(string), typeof(OpenFileDialogAction), new UIPropertyMetadata(null));

        public bool? Multiselect
        {
            get
            {
                return (bool?)GetValue(MultiSelectProperty);
            }
            set
            {
                SetValue(MultiSelectProperty, value);
            }
        }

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
            // Without a matching context, or without an interaction request at all, a local
            // confirmation keeps the fallback chains working; its results then reach no caller.
            var confirmation = args?.Context as OpenFileDialogConfirmation ?? new OpenFileDialogConfirmation();

            var dialog = new OpenFileDialog();
            // Example: confirmation Multiselect null and bound Multiselect true gives a dialog
            // that allows several files; both null keeps the dialog's default.
            dialog.Multiselect = confirmation?.Multiselect ?? Multiselect ?? dialog.Multiselect;
            dialog.InitialDirectory = confirmation?.InitialDirectory ?? InitialDirectory ?? dialog.InitialDirectory;
            dialog.Filter = confirmation?.Filter ?? Filter ?? dialog.Filter;
            dialog.FilterIndex = confirmation?.FilterIndex ?? FilterIndex ?? dialog.FilterIndex;
            dialog.RestoreDirectory = confirmation?.RestoreDirectory ?? RestoreDirectory ?? dialog.RestoreDirectory;
            dialog.FileName = confirmation?.FileName ?? FileName ?? dialog.FileName;
            // Checked after every assignment, so an empty, missing or stale directory from any
            // source falls back to the user's Personal folder.
            if (!Directory.Exists(dialog.InitialDirectory))
                dialog.InitialDirectory = Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            bool? dialogResult = dialog.ShowDialog();
            // A null or false result is a cancel; the confirmation keeps its incoming values and
            // only Confirmed becomes false before the callback.
            if (dialogResult != true)
            {
                if (confirmation != null)
                    confirmation.Confirmed = false;
                if (args != null)
                    args?.Callback();
                return;
            }

            if (confirmation != null)
            {
                // Settings are copied back before Confirmed and the callback, so the callback sees
                // the chosen FileName and the dialog's final state.
                confirmation.Multiselect = dialog.Multiselect;
                confirmation.InitialDirectory = dialog.InitialDirectory;
                confirmation.Filter = dialog.Filter;
                confirmation.FilterIndex = dialog.FilterIndex;
                confirmation.RestoreDirectory = dialog.RestoreDirectory;
                confirmation.FileName = dialog.FileName;
            }

            if (confirmation != null)
                confirmation.Confirmed = true;
            if (args != null)
                args?.Callback();
        }
    }

    /// <summary>
    /// Request context for OpenFileDialogAction: callers set the values to force and read FileName
    /// and Confirmed in the callback.
    /// </summary>
    public class OpenFileDialogConfirmation : Confirmation
    {
        public bool? Multiselect { get; set; }

        public string InitialDirectory { get; set; }

        public string Filter { get; set; }

        public int? FilterIndex { get; set; }

        public bool? RestoreDirectory { get; set; }

        public string FileName { get; set; }
    }
}
