/*
 * Code-behind for a logging panel. The user first names a text file, which is created relative to
 * the current directory, and this enables the start buttons. Start sets the shared LoggingModel
 * flag and calls Logging.log.StartLogging. Stop clears that flag and aborts the thread that
 * Logging.log holds. All logging state lives in the Logging.log and LoggingModel.loggingModel
 * instances, not in this control.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using TempBackEnd;

namespace CTManagerModule.Views
{
    /// <summary>
    /// Interaction logic for LoggingView.xaml
    /// </summary>
    public partial class LoggingView : UserControl
    {
        public LoggingView()
        {
            InitializeComponent();
        }
        private void CreateFileButtonClick_Click(object sender, RoutedEventArgs e)
        {
            // Only an exactly empty box is rejected; a name of spaces goes on to the existence
            // check.
            if (FileNameBox.Text == string.Empty)
            {
                MessageBox.Show("You have not entered a file name", "Confirmation", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else if (File.Exists(FileNameBox.Text + ".txt")) //checks to see if file already exists
            {
                MessageBox.Show("There is already a file with this name", "Confirmation", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                // The name is stored without the extension, so "run1" is kept as "run1" while the
                // file made is "run1.txt".
                Logging.log.filename = FileNameBox.Text;
                File.Create(FileNameBox.Text + ".txt").Dispose(); //creates the file. Disposed because of error if not disposed
                LoggingStatus.Text = "Logging to: " + FileNameBox.Text + ".txt";


                // Device 1 picks the start button: if it is already streaming, plain Start is
                // enabled; if it is not streaming, or there is no device, Start-with-streaming is
                // enabled.
                var device = DeviceDictionary.GetDevDict(1);

                if (device != null)
                {
                    if (device.isstreaming)
                    {
                        StartLoggingButton.IsEnabled = true;
                        SaveTreeXMLButton.IsEnabled = true;
                    }
                    else
                    {
                        StartLoggingWithStreamingButton.IsEnabled = true;
                        SaveTreeXMLButton.IsEnabled = true;
                    }
                }
                else StartLoggingWithStreamingButton.IsEnabled = true;
            }
        }

        private void StartLoggingButton_Click(object sender, RoutedEventArgs e)
        {

            StopLoggingButton.IsEnabled = true;
            StartLoggingButton.IsEnabled = false;
            SaveTreeXMLButton.IsEnabled = true;

            // The shared flag is set before StartLogging is called.
            LoggingModel.loggingModel.islogging = true;

            Logging.log.StartLogging();
        }

        private void StopLoggingButton_Click(object sender, RoutedEventArgs e)
        {

            LoggingModel.loggingModel.islogging = false;
            // Stop stays enabled and Start is re-enabled, so logging can be restarted into the
            // same file.
            Logging.log.log_thread.Abort();
            LoggingModel.loggingModel.LogSelectEnabled = true;
            StartLoggingButton.IsEnabled = true;
        }

        private void SaveTreeXMLButton_Click(object sender, RoutedEventArgs e)
        {
            Logging.log.AddXMLTree();
        }
    }
}
