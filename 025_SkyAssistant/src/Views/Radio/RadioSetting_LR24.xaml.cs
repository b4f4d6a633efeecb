/*
 * A settings page for one radio model that talks to the device only through the shared
 * Skylink.G_RAIDO object. Read and reset each set a request flag and do nothing else. Write copies
 * the form into param2 and sets needSetParam2 as its last step, once every field has been filled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
// 配置LR-24无线数传
namespace SkyAssistant.Views.Radio
{
    public partial class RadioSetting_LR24 : Page
    {
        //构造函数
        public RadioSetting_LR24()
        {
            InitializeComponent();
        }
        private void LR24_ReadButton_Click(object sender, RoutedEventArgs e)
        {
            // This handler only raises the request and does not touch the page's controls.
            Skylink.G_RAIDO.needGetParam2 = true;
        }
        private void LR24_WriteButton_Click(object sender, RoutedEventArgs e)
        {
            int address;
            // Empty or non-numeric text, or a number outside int range, fails here and leaves
            // param2 untouched.
            if (!int.TryParse(radioAddrTextBox.Text, out address)) { return; }
            Skylink.G_RAIDO.param2.mode = (Byte)radioWorkModeComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.air_rate = (Byte)radioAirRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.power = (Byte)radioPowerComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.channel = (Byte)radioFreqComboBox.SelectedIndex;
            // Clamping while the value is still an int keeps the UInt16 cast from wrapping. For
            // example, 70000 becomes 30000, not 4464.
            if (address > 30000) { address = 30000; }
            Skylink.G_RAIDO.param2.address = (UInt16)address;
            // A 0 becomes 1. A negative value such as -5 wraps to 65531 in the default unchecked
            // cast, and the next check clamps it to 30000.
            if (Skylink.G_RAIDO.param2.address == 0) { Skylink.G_RAIDO.param2.address = 1; }
            if (Skylink.G_RAIDO.param2.address >= 30000) { Skylink.G_RAIDO.param2.address = 30000; }
            Skylink.G_RAIDO.param2.baudrate = (Byte)radioUartRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.chan_mode = (Byte)chanModeComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.usb_baudrate = (Byte)radioUsbRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.needSetParam2 = true;
        }
        private void LR24_ResetButton_Click(object sender, RoutedEventArgs e)
        {
            Skylink.G_RAIDO.needResetParam = true;
        }
    }
}
