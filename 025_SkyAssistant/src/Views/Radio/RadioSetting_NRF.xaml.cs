/*
 * A settings page for a radio that uses parameter block 1 on Skylink.G_RAIDO. Read raises
 * needGetParam1. Write fills param1 from the combo boxes and a clamped address, then raises
 * needSetParam1. This page has no reset button.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SkyAssistant.Views.Radio
{
    public partial class RadioSetting_NRF : Page
    {
        public RadioSetting_NRF()
        {
            InitializeComponent();
        }

        private void radioReadButton_Click(object sender, RoutedEventArgs e)
        {
            Skylink.G_RAIDO.needGetParam1 = true;
        }

        private void radioWriteButton_Click(object sender, RoutedEventArgs e)
        {
            int addr;
            if (!Int32.TryParse(radioAddrTextBox.Text, out addr))
            {
                return;
            }

            // Each field stores the selected index as a byte, and an empty selection becomes 255.
            Skylink.G_RAIDO.param1.mode = (byte)radioWorkModeComboBox.SelectedIndex;
            Skylink.G_RAIDO.param1.air_rate = (byte)radioAirRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.param1.power = (byte)radioPowerComboBox.SelectedIndex;
            Skylink.G_RAIDO.param1.channel = (byte)radioFreqComboBox.SelectedIndex;
            // Non-numeric text is rejected above; the UInt16 cast wraps, so 65536 becomes 0 and is
            // then raised to 1.
            Skylink.G_RAIDO.param1.address = (UInt16)addr;
            if (Skylink.G_RAIDO.param1.address == 0)
            {
                Skylink.G_RAIDO.param1.address = 1;
            }
            // Addresses are capped at 9999, so 12345 becomes 9999. 70000, however, first wraps to
            // 4464 and is kept.
            if (Skylink.G_RAIDO.param1.address >= 10000)
            {
                Skylink.G_RAIDO.param1.address = 9999;
            }
            Skylink.G_RAIDO.param1.baudrate = (byte)radioUartRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.param1.repeat_num = (byte)radioRepeatNumComboBox.SelectedIndex;
            // Raised only after all param1 fields are written.
            Skylink.G_RAIDO.needSetParam1 = true;
        }
    }
}
