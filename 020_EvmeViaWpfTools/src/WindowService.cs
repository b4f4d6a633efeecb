/*
 * Opens MahApps Metro windows and dialogs that belong to a main window, behind the IWindowService
 * abstraction. ShowWindow, ShowDialog and ShowModal each put a view model into a new MetroWindow.
 * Each gives that window the main window as owner and a title-bar image from FormatTitleBar.
 * ShowWindow and ShowModal also dim the main window while the child is active and restore it when
 * the child closes. The message and input methods show Metro dialogs inside MainWindow and turn
 * their results into a bool, a nullable bool or a string.
 */
using EvmeVia.Abstractions;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace EvmeVia.WpfTools
{
    public class WindowService : IWindowService
    {

        /// <summary>
        /// Assigned with an as cast, so it is null when the window passed in is not a MetroWindow.
        /// </summary>
        public MetroWindow MainWindow { get; set; }

        /// <summary>
        /// A pack URI of an image inside this assembly; setting it to null makes FormatTitleBar
        /// leave title bars unchanged.
        /// </summary>
        public string TitleBarImageUri { get; set; } = "pack://application:,,,/EvmeVia.WpfTools;component/Media/title_background_narrow.PNG";

        public WindowService(Window mainWindow)
        {
            MainWindow = mainWindow as MetroWindow;
        }

        public Window ShowWindow(object viewModel, string title)
        {
            var window = new MetroWindow() { 
                WindowTransitionsEnabled = false
            };
            window.Content = viewModel;
            window.Owner = MainWindow;
            window.ResizeMode = ResizeMode.NoResize;
            window.Title = title;
            FormatTitleBar(window);
            // Every time this window gains focus, the main window is set to 0.8 opacity; it goes
            // back to 1 only when this window closes.
            window.Activated += (e, par) =>
            {
                MainWindow.Opacity = 0.8;
            };
            window.Closed += (e, par) =>
            {
                MainWindow.Opacity = 1;
            };
            // The window sizes itself to the rendered view model, and NoResize keeps the user from
            // changing that size.
            window.SizeToContent = SizeToContent.WidthAndHeight;

            // Show returns at once, so the caller gets back a window that is open and not modal.
            window.Show();

            return window;
        }

        /// <summary>
        /// Blocks until the window closes. Unlike the other two window methods, it leaves resizing,
        /// sizing to content and the main window's opacity untouched.
        /// </summary>
        public void ShowDialog(object viewModel, string title)
        {
            var window = new MetroWindow() { 
                WindowTransitionsEnabled = false
            };
            window.Content = viewModel;
            window.Owner = MainWindow;
            window.Title = title;
            FormatTitleBar(window);
            window.ShowDialog();
        }

        public Window ShowModal(object viewModel, string title)
        {
            var window = new MetroWindow() { 
                WindowTransitionsEnabled = false
            };
            // Uses reflection to give the new window to any view model with a writable property
            // named Window; the ?. check makes a missing property do nothing.
            if (viewModel.GetType().GetProperty("Window")?.CanWrite == true)
            {
                viewModel.GetType().GetProperty("Window").SetValue(viewModel, window);
            }
            // A writable WindowService property gets a new service whose MainWindow is this modal
            // window, so dialogs opened through it attach to the modal window instead of the main
            // one.
            if (viewModel.GetType().GetProperty("WindowService")?.CanWrite == true)
            {
                viewModel.GetType().GetProperty("WindowService").SetValue(viewModel, new WindowService(window));
            }
            window.Content = viewModel;
            window.Owner = MainWindow;
            window.ResizeMode = ResizeMode.NoResize;
            window.Title = title;
            FormatTitleBar(window);
            window.Activated += (e, par) =>
            {
                // Dims the main window more strongly here, to 0.5, than ShowWindow does with 0.8.
                MainWindow.Opacity = 0.5;
            };
            window.Closed += (e, par) =>
            {
                MainWindow.Opacity = 1;
            };
            window.SizeToContent = SizeToContent.WidthAndHeight;
            // ShowDialog blocks until the window closes, so the window returned to the caller is
            // already closed.
            window.ShowDialog();

            return window;
        }

        /// <summary>
        /// Paints the title bar with the image at its natural size, pinned to the top right, so the
        /// image is not stretched as the window width changes.
        /// </summary>
        private void FormatTitleBar(MetroWindow win)
        {
            if (TitleBarImageUri == null)
            {
                return;
            }

            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            // The Uri(string) constructor needs an absolute URI, which the pack URI default is; a
            // relative string would throw here.
            bitmap.UriSource = new Uri(TitleBarImageUri);
            bitmap.EndInit();

            win.WindowTitleBrush = new ImageBrush(bitmap) { Stretch = Stretch.None, AlignmentX = AlignmentX.Right, AlignmentY = AlignmentY.Top};
        }

        public void ShowOkMessage(string title, string message)
        {
            // The returned task is not awaited, so this method returns as soon as the dialog
            // opens, and callers cannot wait for Ok to be pressed.
            DialogManager.ShowMessageAsync(MainWindow, title, message, MessageDialogStyle.Affirmative, new MetroDialogSettings() { 
                AffirmativeButtonText = "Ok"
            });
        }

        public async Task<bool> ShowYesNoMessage(string title, string message, string affirmativeButtonText = "Yes", string negativeButtonText = "No")
        {
            var result = await DialogManager.ShowMessageAsync(MainWindow, title, message, MessageDialogStyle.AffirmativeAndNegative, new MetroDialogSettings()
            {
                AffirmativeButtonText = affirmativeButtonText,
                NegativeButtonText = negativeButtonText
            });

            // Only the affirmative button gives true; every other result gives false.
            return result == MessageDialogResult.Affirmative;
        }

        public async Task<bool?> ShowYesNoCancelMessage(string title, string message, string affirmativeButtonText = "Yes", string negativeButtonText = "No", string cancelButtonText = "Cancel")
        {
            // Cancel is put on the first auxiliary button so that the three outcomes can be told
            // apart.
            var result = await DialogManager.ShowMessageAsync(MainWindow, title, message, MessageDialogStyle.AffirmativeAndNegativeAndSingleAuxiliary, new MetroDialogSettings()
            {
                AffirmativeButtonText = affirmativeButtonText,
                NegativeButtonText = negativeButtonText,
                FirstAuxiliaryButtonText = cancelButtonText,
                DefaultButtonFocus = MessageDialogResult.Affirmative
            });

            // For example, pressing cancel gives FirstAuxiliary and returns null, Yes returns
            // true, and No or any other result returns false.
            if( result == MessageDialogResult.FirstAuxiliary ) return null;

            return result == MessageDialogResult.Affirmative;
        }

        public async Task<string> ShowInputDialog(string title, string message, string affirmativeButtonText = "Yes", string negativeButtonText = "No", string defaultText = "")
        {
            // The string from ShowInputAsync is passed to the caller without change.
            return await DialogManager.ShowInputAsync(MainWindow, title, message, new MetroDialogSettings() { 
                AffirmativeButtonText = affirmativeButtonText,
                NegativeButtonText = negativeButtonText,
                DefaultText = defaultText
            });
        }

        public async Task<Tuple<bool, List<double>>> ShowMultipleInputDialogDouble(string title, string message, string[] labels, 
            double[] initValues = null, string affirmativeButtonText = "Yes", string negativeButtonText = "No", string defaultText = "")
        {
            await Task.Delay(0);

            throw new NotImplementedException();
        }
    }
}
