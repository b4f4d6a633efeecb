/*
 * A settings page that fills the shared Skylink.G_RAIDO.param2 from its controls and sets request
 * flags for reading, writing or resetting. Unlike the sibling pages, its write handler stores the
 * work mode, air rate, power and channel before it checks the address.
 */
using System;
using System.Windows;
using System.Windows.Controls;
// 配置LR-24-F无线数传
namespace SkyAssistant.Views.Radio
{
    public partial class RadioSetting_LR24_F : Page
    {
        //构造函数
        public RadioSetting_LR24_F()
        {
            InitializeComponent();
        }
        private void LR24_F_ReadButton_Click(object sender, RoutedEventArgs e)
        {
            // Reading asks for the same param2 set that the write button fills.
            Skylink.G_RAIDO.needGetParam2 = true;
        }
        private void LR24_F_WriteButton_Click(object sender, RoutedEventArgs e)
        {
            // These four fields change even when the address check below returns early. The flag
            // at the end is still left unset in that case.
            Skylink.G_RAIDO.param2.mode = (Byte)radioWorkModeComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.air_rate = (Byte)radioAirRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.power = (Byte)radioPowerComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.channel = (Byte)radioFreqComboBox.SelectedIndex;
            // Empty, non-numeric or out of range text makes TryParse fail, so the fields below keep
            // their old values and nothing is sent.
            int address;
            if (!int.TryParse(radioAddrTextBox.Text, out address)) { return; }
            // Bounding the value in int range first means 40000 lands on 30000 instead of wrapping
            // to 40000 − 65536 + 65536 quirks.
            if (address > 30000) { address = 30000; }
            Skylink.G_RAIDO.param2.address = (UInt16)address;
            // Zero is lifted to 1. A negative entry like -1 wraps to 65535 in the unchecked cast
            // and is then clamped to 30000.
            if (Skylink.G_RAIDO.param2.address == 0) { Skylink.G_RAIDO.param2.address = 1; }
            if (Skylink.G_RAIDO.param2.address >= 30000) { Skylink.G_RAIDO.param2.address = 30000; }
            Skylink.G_RAIDO.param2.baudrate = (Byte)radioUartRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.chan_mode = (Byte)chanModeComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.usb_baudrate = (Byte)radioUsbRateComboBox.SelectedIndex;
            // Set last, so the request appears only after every param2 field holds the new form
            // values.
            Skylink.G_RAIDO.needSetParam2 = true;
        }
        private void LR24_F_ResetButton_Click(object sender, RoutedEventArgs e)
        {
            Skylink.G_RAIDO.needResetParam = true;
        }
    }
}
