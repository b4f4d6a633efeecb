/*
 * A settings page whose buttons act on the shared Skylink.G_RAIDO object. Read and reset only set
 * flags. Write copies the selected combo indices and a bounded address into param2, then sets
 * needSetParam2, so the request goes out only after all the values are stored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
// 配置LR-900无线数传
namespace SkyAssistant.Views.Radio
{
    public partial class RadioSetting_LR900 : Page
    {
        //构造函数
        public RadioSetting_LR900()
        {
            InitializeComponent();
        }
        private void LR900_ReadButton_Click(object sender, RoutedEventArgs e)
        {
            // This is the same param2 read flag the other param2 pages use.
            Skylink.G_RAIDO.needGetParam2 = true;
        }
        private void LR900_WriteButton_Click(object sender, RoutedEventArgs e)
        {
            int address;
            // A failed parse ends the handler with param2 unchanged and no write requested.
            if (!int.TryParse(radioAddrTextBox.Text, out address)) { return; }
            Skylink.G_RAIDO.param2.mode = (Byte)radioWorkModeComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.air_rate = (Byte)radioAirRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.power = (Byte)radioPowerComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.channel = (Byte)radioFreqComboBox.SelectedIndex;
            // For example, 31000 is cut to 30000 while still an int, so the UInt16 cast cannot
            // wrap it.
            if (address > 30000) { address = 30000; }
            Skylink.G_RAIDO.param2.address = (UInt16)address;
            // A 0 is raised to 1. A negative value like -2 wraps to 65534 and is clamped to 30000.
            if (Skylink.G_RAIDO.param2.address == 0) { Skylink.G_RAIDO.param2.address = 1; }
            if (Skylink.G_RAIDO.param2.address >= 30000) { Skylink.G_RAIDO.param2.address = 30000; }
            Skylink.G_RAIDO.param2.baudrate = (Byte)radioUartRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.chan_mode = (Byte)chanModeComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.usb_baudrate = (Byte)radioUsbRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.needSetParam2 = true;
        }
        private void LR900_ResetButton_Click(object sender, RoutedEventArgs e)
        {
            // Reset uses one flag shared by every radio page, whichever parameter set the page
            // edits.
            Skylink.G_RAIDO.needResetParam = true;
        }
    }
}
