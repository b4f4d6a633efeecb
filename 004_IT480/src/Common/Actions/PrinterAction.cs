/*
 * When triggered with a PrintArgs context, this action calls Printer.Print with false and the
 * context's file path. It then opens the XPS package at that same path, takes its fixed document
 * sequence and shows it in a modal PrintPreview window. The preview therefore shows whatever XPS
 * content is at args.FilePath once Printer.Print has returned. The preview is centred on the
 * window that contains AssociatedObject, not on the PrintArgs owner.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using IT_480.Model;
using IT_480.Properties;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using System.Windows.Interactivity;
using System.Windows.Xps.Packaging;
using System.Windows.Xps;
using System.ComponentModel.DataAnnotations;

namespace IT_480.Common.Actions
{
    public class PrinterAction : TriggerAction<FrameworkElement>
    {
        public static readonly DependencyProperty TargetControlProperty =
            DependencyProperty.Register("TargetControl", typeof(UserControl), typeof(PrinterAction),
            new UIPropertyMetadata(null));

        public UserControl TargetControl
        {
            get { return (UserControl)GetValue(TargetControlProperty); }
            set { SetValue(TargetControlProperty, value); }
        }
        public static readonly DependencyProperty FilePathProperty =
            DependencyProperty.Register("Filepath", typeof(string), typeof(PrinterAction),
            new UIPropertyMetadata(null));

        public UserControl FilePath
        {
            get { return (UserControl)GetValue(FilePathProperty); }
            set { SetValue(FilePathProperty, value); }
        }

        public static readonly DependencyProperty OwnerProperty =
           DependencyProperty.Register("Owner", typeof(Window), typeof(PrinterAction),
           new UIPropertyMetadata(null));

        public Window Owner
        {
            get { return (Window)GetValue(OwnerProperty); }
            set { SetValue(OwnerProperty, value); }
        }

        protected override void Invoke(object parameter)
        {
            var args = (parameter as InteractionRequestedEventArgs)?.Context as PrintArgs;
            if (args != null)
            {
                // XPSドキュメントを作成して列からDataGridを印刷する。
                Printer.Print(args.TargetControl, false, args.FilePath, args.Owner);

                // The package is opened with ReadWrite access on the path just passed to
                // Printer.Print. The using block disposes it only after the modal preview returns.
                using (XpsDocument doc = new XpsDocument(args.FilePath, FileAccess.ReadWrite))
                {
                    // The viewer loads pages lazily, so the package stays open until the preview closes.
                    FixedDocumentSequence docSeq = doc.GetFixedDocumentSequence();

                    // プリントプレビューの表示
                    var window = new View.PrintPreview();
                    var documentViewer = window.Content as System.Windows.Controls.DocumentViewer;
                    // If the preview window's content is not a DocumentViewer, no document is
                    // attached and the window is shown empty.
                    if (documentViewer != null) { documentViewer.Document = docSeq; }

                    // The OEM software name and the Print resource string are joined directly,
                    // with no separator added.
                    window.Title = OemSettingFile.SoftwareName + Resources.Print;
                    window.WindowStartupLocation = WindowStartupLocation.CenterOwner;

                    Utility.CalcWindowPositionAndSize(window.Height, window.Width);
                    // CenterOwner, set above, needs this owner. Without it the window would not be
                    // centred on the calling view.
                    window.Owner = Window.GetWindow(AssociatedObject);
                    // ShowDialog blocks until the preview is closed, so execution stays inside the
                    // using block for the whole preview.
                    window.ShowDialog();
                }
            }
        }
    }
}
