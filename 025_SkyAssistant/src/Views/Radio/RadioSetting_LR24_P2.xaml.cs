/*
 * A settings page that edits the shared Skylink.G_RAIDO.param2 through combo boxes and an address
 * box. The read, write and reset buttons each set a flag on that object and never contact the
 * radio directly. Write stores every field before setting needSetParam2.
 */
using System;
using System.Windows;
using System.Windows.Controls;
// 配置LR-24-P2无线数传
namespace SkyAssistant.Views.Radio
{
    public partial class RadioSetting_LR24_P2 : Page
    {
        //构造函数
        public RadioSetting_LR24_P2()
        {
            InitializeComponent();
        }
        private void LR24_P2_ReadButton_Click(object sender, RoutedEventArgs e)
        {
            // Only sets the flag and leaves the controls as they are.
            Skylink.G_RAIDO.needGetParam2 = true;
        }
        private void LR24_P2_WriteButton_Click(object sender, RoutedEventArgs e)
        {
            int address;
            // Invalid text leaves param2 and needSetParam2 unchanged.
            if (!int.TryParse(radioAddrTextBox.Text, out address)) { return; }
            Skylink.G_RAIDO.param2.mode = (Byte)radioWorkModeComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.air_rate = (Byte)radioAirRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.power = (Byte)radioPowerComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.channel = (Byte)radioFreqComboBox.SelectedIndex;
            // Capping the int first stops a large entry from wrapping in the cast. For example,
            // 65537 would otherwise become 1.
            if (address > 30000) { address = 30000; }
            Skylink.G_RAIDO.param2.address = (UInt16)address;
            // Zero becomes 1. A negative entry such as -100 wraps to 65436 and the next check
            // clamps it to 30000.
            if (Skylink.G_RAIDO.param2.address == 0) { Skylink.G_RAIDO.param2.address = 1; }
            if (Skylink.G_RAIDO.param2.address >= 30000) { Skylink.G_RAIDO.param2.address = 30000; }
            Skylink.G_RAIDO.param2.baudrate = (Byte)radioUartRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.chan_mode = (Byte)chanModeComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.usb_baudrate = (Byte)radioUsbRateComboBox.SelectedIndex;
            // Raised after all the fields are written, so the request carries the complete form.
            Skylink.G_RAIDO.needSetParam2 = true;
        }
        private void LR24_P2_ResetButton_Click(object sender, RoutedEventArgs e)
        {
            Skylink.G_RAIDO.needResetParam = true;
        }
    }
}
