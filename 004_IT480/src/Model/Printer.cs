namespace IT_480.Model
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Packaging;
    using System.Printing;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Markup;
    using System.Windows.Media.Imaging;
    using System.Windows.Xps.Packaging;
    using IT_480.ViewModel;
    using SciChart.Charting.Visuals;

    /// <summary>
    /// Class for printing data to document or file
    /// </summary>
    public static class Printer
    {
        /// <summary>
        /// Directory Path
        /// </summary>
        private static string appfolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);

        /// <summary>
        /// Chart file Path
        /// </summary>
        private static string chartFilePath = System.IO.Path.Combine(appfolder, OemSettingFile.SoftwareName, @"Chart.png");

        /// <summary>
        /// PrinterTicket
        /// </summary>
        private static PrintTicket ticket = null;

        /// <summary>
        /// Current MainWindow
        /// </summary>
        private static Window currentMainWindow = null;
        
        /// <summary>
        /// Gets Chart file Path
        /// </summary>
        public static string ChartFilePath
        {
            get
            {
                // The path is built once, the first time the class is used, from SoftwareName as
                // it was at that moment.
                return chartFilePath;
            }
        }

        /// <summary>
        /// Execute printing
        /// </summary>
        /// <param name="element">UserControl of WPF</param>
        /// <param name="isPrint">Printer Target switch</param>
        /// <param name="fileName">Fila name for preservation</param>
        /// <param name="owner">Owner window to displaying print setting dialog</param>
        public static void Print(UserControl element, bool isPrint, string fileName, Window owner)
        {
            // Create the document and its page
            FixedDocument document = new FixedDocument();
            PageContent page = new PageContent();
            FixedPage fixedPage = new FixedPage();

            // At 96 DIPs per inch, 297mm gives about 1122.5 and 210mm gives about 793.7.
            double width = 297 / 25.4 * 96; // A4 landscape width (297mm) in device-independent pixels.
            double height = 210 / 25.4 * 96; // A4 landscape height (210mm) in device-independent pixels.

            Size documentSize = new Size(width, height);
            document.DocumentPaginator.PageSize = documentSize;
            fixedPage.Width = width;
            fixedPage.Height = height;
            // The element is attached to the page here and detached at the end, so it can be
            // reused on the next call; an exception in between, other than one from the print
            // dialog or printing, leaves it attached.
            fixedPage.Children.Add(element);
            fixedPage.Measure(documentSize);
            fixedPage.Arrange(new Rect(new Point(), documentSize));
            fixedPage.UpdateLayout();

            PrintViewModel printViewModel = new PrintViewModel();
            printViewModel.Current = Manager.DataManager.Current;
            // Gives a null image when the chart file is missing or cannot be read, and the page
            // then prints without the chart.
            BitmapSource bitmap = LoadChartImage(chartFilePath);
            printViewModel.ChartSource = bitmap;

            element.DataContext = printViewModel;
            ((IAddChild)page).AddChild(fixedPage);
            document.Pages.Add(page);

            if (isPrint)
            {
                // Print document
                var pd = new PrintDialog();
                // Margins come from the default queue before the dialog opens, so they do not
                // follow a different printer picked in the dialog.
                SetMargine(element, fixedPage, pd.PrintQueue);
                SetPrinterTicket(pd);

                // Show the print dialog over the owner window
                SetOwnerWindow(owner);
                try
                {
                    if (pd.ShowDialog() == true)
                    {
                        pd.PrintDocument(document.DocumentPaginator, OemSettingFile.SoftwareName);
                    }

                    // The ticket is saved even when the dialog is cancelled, so the next print starts
                    // from the last settings the user chose.
                    ticket = pd.PrintTicket;
                }
                catch
                {
                    fixedPage.Children.Remove(element);
                    throw;
                }
                finally
                {
                    ResetOwnerWindow();
                }
            }
            else
            {
                // XPS file
                var ps = new LocalPrintServer();
                SetMargine(element, fixedPage, ps.DefaultPrintQueue);
                // Shrinks the page by one DIP in each dimension for the file output only.
                fixedPage.Width -= 1;
                fixedPage.Height -= 1;
                WriteXpsFile(document, fileName);
            }

            fixedPage.Children.Remove(element);
            page.Child.Children.Remove(fixedPage);
        }

        /// <summary>
        /// Print preview function
        /// </summary>
        /// <param name="viewModel">ViewModel</param>
        public static void PrintPreview(DataAcquisitionViewModel viewModel)
        {
        }

        /// <summary>
        /// Open the chart file under the argument file path
        /// </summary>
        /// <param name="chartFilePath">Chart file path</param>
        /// <returns>Chart file data</returns>
        private static BitmapSource LoadChartImage(string chartFilePath)
        {
            WriteableBitmap chartImage = null;
            try
            {
                // Sharing flags allow the file to be read while another writer still has it open
                // or is replacing it.
                using (Stream fs = new FileStream(chartFilePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                {
                    // The image is copied into memory and frozen, so the file is not held after
                    // the stream closes and the bitmap can be used on other threads.
                    chartImage = new WriteableBitmap(BitmapDecoder.Create(fs, BitmapCreateOptions.None, BitmapCacheOption.Default).Frames[0]);
                    chartImage.Freeze();
                }
            }
            catch (Exception)
            {
                chartImage = null;
            }
            
            return chartImage;
        }

        /// <summary>
        /// Output of XPS file.
        /// </summary>
        /// <param name="doc">FixedDocument.</param>
        /// <param name="fileName">File name.</param>
        private static void WriteXpsFile(FixedDocument doc, string fileName)
        {
            using (var xpsDoc = new XpsDocument(fileName, FileAccess.Write))
            {
                var writer = XpsDocument.CreateXpsDocumentWriter(xpsDoc);
                writer.Write(doc);
                xpsDoc.Close();
            }
        }
        
        /// <summary>
        /// Set the owner window displaying the print dialog.
        /// </summary>
        /// <param name="owner">Owner window.</param>
        private static void SetOwnerWindow(Window owner)
        {
            currentMainWindow = Application.Current.MainWindow;
            // The owner is swapped in through MainWindow so the dialog opens over that window;
            // ResetOwnerWindow must run after the dialog closes to restore the previous value.
            Application.Current.MainWindow = owner;
        }

        /// <summary>
        /// Undo owner window setting.
        /// </summary>
        private static void ResetOwnerWindow()
        {
            Application.Current.MainWindow = currentMainWindow;
        }

        /// <summary>
        /// Adjust margin of white space while printing.
        /// </summary>
        /// <param name="element">Display content for printing.</param>
        /// <param name="page">Print contents.</param>
        /// <param name="queue">Printer device queue.</param>
        private static void SetMargine(UserControl element, FixedPage page, PrintQueue queue)
        {
            /*
            设置必要的打印属性
            （例如打印颜色还是黑白打印，以及打印文档的方向）
            使用 PrintTicket 对象在打印服务器上传递打印属性信息。
            PrintTicket 对象是一个由名称-值对构成的集合，它们描述必要的打印机设置。
            */
            PrintTicket pTicket = queue.UserPrintTicket; // PrintTicket：打印机设置API
            /*
                  使用 PrintCapabilities 对象收集有关目标打印设备的技术信息。
                  PrintCapabilities 对象是 PrintTicket 名称-值对的值集合。
              */
            // 传入printticket的目的，是为了获得printticket里相关设置下的参数
            PrintCapabilities capabilities = queue.GetPrintCapabilities(pTicket); // PrintCapabilities:打印机功能API
            double designelement = 20;
            // Add 20 to the printable area origin on every side as margin.
            element.Margin = new Thickness(capabilities.PageImageableArea.OriginWidth + designelement, capabilities.PageImageableArea.OriginHeight + designelement, capabilities.PageImageableArea.OriginWidth + designelement, capabilities.PageImageableArea.OriginHeight + designelement);

        }
        
        /// <summary>
        /// Setting of print dialog
        /// </summary>
        /// <param name="dialog">Dialog</param>
        private static void SetPrinterTicket(PrintDialog dialog)
        {
            if (ticket == null)
            {
                ticket = dialog.PrintTicket;
                ticket.CopyCount = 1;
            }

            dialog.PrintTicket = ticket;
            // Landscape is forced on every call to match the A4 landscape page, overriding any
            // orientation saved in the ticket.
            dialog.PrintTicket.PageOrientation = PageOrientation.Landscape;
        }

        /// <summary>
        /// Draw UI images on the document.
        /// </summary>
        /// <param name="element">Image for print.</param>
        /// <param name="queue">Print equipment information.</param>
        /// <param name="pageContent">Print contents.</param>
        /// <param name="fixedPage">Fixed page for print.</param>
        /// <returns>Print document.</returns>
        private static FixedDocument CreateDocumentImage(UserControl element, PrintQueue queue, out FixedPage fixedPage, out PageContent pageContent)
        {
            // The size of the image gets a printable area of paper
            FixedDocument document = new FixedDocument();
            pageContent = new PageContent();
            fixedPage = new FixedPage();

            // Caculate ImageableArea
            PageImageableArea area = queue.GetPrintCapabilities().PageImageableArea;

            // Image size adjusted to a printable area
            element.Width = area.OriginWidth + area.ExtentWidth;
            element.Height = area.OriginHeight + area.ExtentHeight;
            element.Margin = new Thickness(area.OriginWidth, area.OriginHeight, 0, 0);

            double width = area.OriginWidth + area.ExtentWidth;
            double height = area.OriginHeight + area.ExtentHeight;

            Size pageSize = new Size(width, height);
            fixedPage.Width = pageSize.Width;
            fixedPage.Height = pageSize.Height;
            fixedPage.Measure(pageSize);
            fixedPage.Arrange(new Rect(new Point(0, 0), pageSize));
            fixedPage.UpdateLayout();

            // Paper adjust the size of the printable area
            fixedPage.Children.Add(element);
            ((IAddChild)pageContent).AddChild(fixedPage);
            document.Pages.Add(pageContent);

            return document;
        }
    }
}
