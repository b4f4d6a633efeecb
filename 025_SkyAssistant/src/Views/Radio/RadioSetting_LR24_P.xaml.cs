/*
 * A settings page for a model that uses the second parameter layout, param3, and its own flags,
 * needGetParam3 and needSetParam3. Write validates the address, copies every control into param3
 * and then raises needSetParam3. Reset shares needResetParam with the pages that use param2.
 */
using System;
using System.Windows;
using System.Windows.Controls;
// 配置LR-24-P无线数传
namespace SkyAssistant.Views.Radio
{
    public partial class RadioSetting_LR24_P : Page
    {
        //构造函数
        public RadioSetting_LR24_P()
        {
            InitializeComponent();
        }
        private void LR24_P_ReadButton_Click(object sender, RoutedEventArgs e)
        {
            // Uses the param3 flag, not the param2 flag that the other radio pages set.
            Skylink.G_RAIDO.needGetParam3 = true;
        }
        private void LR24_P_WriteButton_Click(object sender, RoutedEventArgs e)
        {
            int address;
            // On a parse failure nothing in param3 changes, including module_type.
            if (!int.TryParse(radioAddrTextBox.Text, out address)) { return; }
            // module_type exists only in param3. It is taken from the combo box's position like
            // the fields after it.
            Skylink.G_RAIDO.param3.module_type = (Byte)radioModuleTypeComboBox.SelectedIndex;
            Skylink.G_RAIDO.param3.mode = (Byte)radioWorkModeComboBox.SelectedIndex;
            Skylink.G_RAIDO.param3.air_rate = (Byte)radioAirRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.param3.power = (Byte)radioPowerComboBox.SelectedIndex;
            Skylink.G_RAIDO.param3.channel = (Byte)radioFreqComboBox.SelectedIndex;
            // 50000 becomes 30000 here, before the narrowing cast could wrap it.
            if (address > 30000) { address = 30000; }
            Skylink.G_RAIDO.param3.address = (UInt16)address;
            // The result is kept within 1..30000. For example, 0 becomes 1, and -3 wraps to 65533
            // and is clamped to 30000.
            if (Skylink.G_RAIDO.param3.address == 0) { Skylink.G_RAIDO.param3.address = 1; }
            if (Skylink.G_RAIDO.param3.address >= 30000) { Skylink.G_RAIDO.param3.address = 30000; }
            Skylink.G_RAIDO.param3.baudrate = (Byte)radioUartRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.param3.chan_mode = (Byte)chanModeComboBox.SelectedIndex;
            Skylink.G_RAIDO.param3.usb_baudrate = (Byte)radioUsbRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.needSetParam3 = true;
        }
        private void LR24_P_ResetButton_Click(object sender, RoutedEventArgs e)
        {
            // This is the same reset flag the param2 pages set, so it does not tell which
            // parameter layout is in use.
            Skylink.G_RAIDO.needResetParam = true;
        }
    }
}
