// Stand-in for HandyControl's Growl (toasts) and MessageBox: a toast is a small window that closes
// itself after a few seconds, shown only where a WPF application runs (elsewhere the message goes
// to the trace listeners alone); the message boxes are WPF's own.
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using HandyControl.Data;

[assembly: System.Windows.Markup.XmlnsDefinition("https://handyorg.github.io/handycontrol", "HandyControl.Controls")]
[assembly: System.Windows.Markup.XmlnsDefinition("https://handyorg.github.io/handycontrol", "HandyControl.Interactivity")]

namespace HandyControl.Data
{
    public enum InfoType
    {
        Success,
        Warning,
        Error,
    }
}

namespace HandyControl.Controls
{
    public static class Growl
    {
        public static void SuccessGlobal(string message) => Show(message, InfoType.Success);

        public static void WarningGlobal(string message) => Show(message, InfoType.Warning);

        public static void ErrorGlobal(string message) => Show(message, InfoType.Error);

        private static void Show(string message, InfoType type)
        {
            Trace.WriteLine($"{type}: {message}");
            if (AppDomain.CurrentDomain.GetAssemblies().Any(a => a.GetName().Name == "PresentationFramework"))
                ShowToast(message, type);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ShowToast(string message, InfoType type)
        {
            Application.Current?.Dispatcher.BeginInvoke(new Action(() =>
            {
                var toast = new Window
                {
                    Title = type.ToString(),
                    Content = new TextBlock { Text = message, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(12) },
                    SizeToContent = SizeToContent.WidthAndHeight,
                    MaxWidth = 420,
                    WindowStyle = WindowStyle.ToolWindow,
                    WindowStartupLocation = WindowStartupLocation.CenterScreen,
                    ShowActivated = false,
                    Topmost = true,
                };
                var timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(type == InfoType.Error ? 6 : 3) };
                timer.Tick += (s, e) =>
                {
                    timer.Stop();
                    toast.Close();
                };
                toast.Show();
                timer.Start();
            }));
        }
    }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText, string caption = null) =>
            System.Windows.MessageBox.Show(messageBoxText, caption ?? string.Empty);

        public static MessageBoxResult Ask(string messageBoxText, string caption = null) =>
            System.Windows.MessageBox.Show(messageBoxText, caption ?? string.Empty, MessageBoxButton.OKCancel, MessageBoxImage.Question);

        public static MessageBoxResult Warning(string messageBoxText, string caption = null) =>
            System.Windows.MessageBox.Show(messageBoxText, caption ?? string.Empty, MessageBoxButton.OK, MessageBoxImage.Warning);

        public static MessageBoxResult Error(string messageBoxText, string caption = null) =>
            System.Windows.MessageBox.Show(messageBoxText, caption ?? string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
    }
}

namespace HandyControl.Tools
{
    /// <summary>Settings of the control library; its language names the language of its own texts.</summary>
    public class ConfigHelper
    {
        public static ConfigHelper Instance { get; } = new ConfigHelper();

        public string Lang { get; private set; } = "en";

        /// <summary>
        /// Only stores the name, so no text changes; in HandyControl, SetLang also switches the
        /// culture of the library's own texts.
        /// </summary>
        public void SetLang(string lang) => Lang = lang;
    }
}
