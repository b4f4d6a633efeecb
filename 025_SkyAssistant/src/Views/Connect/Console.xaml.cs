/*
 * A console window for the serial link that keeps its settings in public fields for whoever owns
 * it. The owner supplies three delegates: send once, start auto-send, and set the send mode. Radio
 * buttons and check boxes update receive_mode and is_show_receive_data, or forward the send-mode
 * tag through setSendMode. Closing only hides the window, so the same instance and its settings
 * survive to be shown again.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;



namespace SkyAssistant.Views.Connect
{
    public partial class Console : Window
    {
        /// <summary>
        /// 发送控制变量
        /// </summary>
        public delegate bool UartSendData();
        /// <summary>
        /// Called by the send button when auto-send is off. The owner must assign it before the
        /// button is clicked.
        /// </summary>
        public UartSendData uartSendData;

        /// <summary>
        /// 自动发送控制变量
        /// </summary>
        public delegate void UartAutoSendData();
        public UartAutoSendData uartAutoSendData;

        public delegate void SetSendMode(string mode);
        public SetSendMode setSendMode;

        /// <summary>
        /// Receive display mode starts as hex. Changing it clears the text box, so hex and
        /// character output never share the box.
        /// </summary>
        public ReceiveMode receive_mode = ReceiveMode.Hex;
        public bool is_show_receive_data = true;

        public Console()
        {
            InitializeComponent();
        }

        private void recvMode_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton rdoBtn = sender as RadioButton;

            // Checked can fire while InitializeComponent is still building the XAML, before
            // console_textbox is assigned. In that case the mode is left unchanged.
            if (console_textbox == null)
            {
                return;
            }

            if (rdoBtn != null)
            {
                console_textbox.Document.Blocks.Clear();

                // An unrecognised tag keeps the current mode, though the box has already been
                // cleared.
                switch (rdoBtn.Tag.ToString())
                {
                    case "char":
                        receive_mode = ReceiveMode.Character;
                        break;
                    case "hex":
                        receive_mode = ReceiveMode.Hex;
                        break;
                    default:
                        break;
                }
            }
        }

        private void sendMode_Checked(object sender, RoutedEventArgs e)
        {
            RadioButton rdoBtn = sender as RadioButton;

            if (rdoBtn != null)
            {
                // The radio button's Tag string is passed through unchanged. setSendMode must
                // already be assigned.
                setSendMode(rdoBtn.Tag.ToString());
            }
        }

        private void showRecvDataCheckBox_Click(object sender, RoutedEventArgs e)
        {
            is_show_receive_data = (bool)showRecvDataCheckBox.IsChecked;
        }

        private void clearRecvDataBoxButton_Click(object sender, RoutedEventArgs e)
        {
            console_textbox.Document.Blocks.Clear();
        }

        private void sendDataButton_Click(object sender, RoutedEventArgs e)
        {
            if (autoSendCheckBox.IsChecked == true)
            {
                uartAutoSendData();
            }
            else
            {
                uartSendData();
            }
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Cancelling the close and hiding keeps the window object alive, so it can be shown
            // again.
            e.Cancel= true;
            this.Hide();
        }
    }
}
