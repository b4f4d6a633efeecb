/*
 * A settings page that maps its controls onto the shared Skylink.G_RAIDO.param2 and signals work
 * through flags. Read sets needGetParam2, reset sets needResetParam, and write sets needSetParam2.
 * Write first checks the address text and fills param2.
 */
using System;
using System.Windows;
using System.Windows.Controls;
// 配置LR-868无线数传
namespace SkyAssistant.Views.Radio
{
    public partial class RadioSetting_LR868 : Page
    {
        //构造函数
        public RadioSetting_LR868()
        {
            InitializeComponent();
        }
        private void LR868_ReadButton_Click(object sender, RoutedEventArgs e)
        {
            Skylink.G_RAIDO.needGetParam2 = true;
        }
        private void LR868_WriteButton_Click(object sender, RoutedEventArgs e)
        {
            int address;
            // Without a parsable int, the handler returns before any param2 field is written.
            if (!int.TryParse(radioAddrTextBox.Text, out address)) { return; }
            // Each combo's SelectedIndex is stored as a byte. With nothing selected, -1 becomes
            // 255.
            Skylink.G_RAIDO.param2.mode = (Byte)radioWorkModeComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.air_rate = (Byte)radioAirRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.power = (Byte)radioPowerComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.channel = (Byte)radioFreqComboBox.SelectedIndex;
            // Clamping before the cast keeps 100000 at 30000 instead of a wrapped value.
            if (address > 30000) { address = 30000; }
            Skylink.G_RAIDO.param2.address = (UInt16)address;
            // The address ends between 1 and 30000. For example, 0 becomes 1, and -7 wraps to
            // 65529 and is then set to 30000.
            if (Skylink.G_RAIDO.param2.address == 0) { Skylink.G_RAIDO.param2.address = 1; }
            if (Skylink.G_RAIDO.param2.address >= 30000) { Skylink.G_RAIDO.param2.address = 30000; }
            Skylink.G_RAIDO.param2.baudrate = (Byte)radioUartRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.chan_mode = (Byte)chanModeComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.usb_baudrate = (Byte)radioUsbRateComboBox.SelectedIndex;
            // Set only after every param2 field has been filled from the form.
            Skylink.G_RAIDO.needSetParam2 = true;
        }
        private void LR868_ResetButton_Click(object sender, RoutedEventArgs e)
        {
            Skylink.G_RAIDO.needResetParam = true;
        }
    }
}
