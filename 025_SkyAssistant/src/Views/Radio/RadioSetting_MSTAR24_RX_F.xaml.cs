/*
 * A settings page for one radio model that works through the shared parameter block 4 on
 * Skylink.G_RAIDO. Read and reset only raise request flags. Write copies each combo box's selected
 * index into param4, clamps the typed address, and then raises needSetParam4. No bytes are sent
 * from these handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SkyAssistant.Views.Radio
{
    public partial class RadioSetting_MSTAR24_RX_F : Page
    {
        public RadioSetting_MSTAR24_RX_F()
        {
            InitializeComponent();
        }


        private void MSTAR24_RX_F_ReadButton_Click(object sender, RoutedEventArgs e)
        {
            Skylink.G_RAIDO.needGetParam4 = true;
        }

        private void MSTAR24_RX_F_WriteButton_Click(object sender, RoutedEventArgs e)
        {
            int addr;
            // If the address text is not numeric, the handler returns before any field changes or
            // the flag is raised.
            if (!Int32.TryParse(radioAddrTextBox.Text, out addr))
            {
                return;
            }

            // Each field stores the combo box index itself. With no selection, index -1 casts to
            // 255.
            Skylink.G_RAIDO.param4.mode = (byte)radioWorkModeComboBox.SelectedIndex;
            Skylink.G_RAIDO.param4.slave_seq = (byte)slaveSeqComboBox.SelectedIndex;
            Skylink.G_RAIDO.param4.air_rate = (byte)radioAirRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.param4.power = (byte)radioPowerComboBox.SelectedIndex;
            Skylink.G_RAIDO.param4.channel = (byte)radioFreqComboBox.SelectedIndex;
            // Non-numeric text is rejected above. The unchecked UInt16 cast wraps first, so
            // 65537 becomes 1 and -1 becomes 65535 before the clamp.
            Skylink.G_RAIDO.param4.address = (UInt16)addr;
            if (Skylink.G_RAIDO.param4.address == 0)
            {
                Skylink.G_RAIDO.param4.address = 1;
            }
            // Addresses above 30000 are capped there, so the stored range is 1 to 30000.
            if (Skylink.G_RAIDO.param4.address >= 30000)
            {
                Skylink.G_RAIDO.param4.address = 30000;
            }
            Skylink.G_RAIDO.param4.baudrate = (byte)radioUartRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.param4.chan_mode = (byte)chanModeComboBox.SelectedIndex;
            Skylink.G_RAIDO.param4.usb_baudrate = (byte)radioUsbRateComboBox.SelectedIndex;
            // The flag is raised only after every param4 field is filled, so a pending write
            // carries the full set.
            Skylink.G_RAIDO.needSetParam4 = true;
        }

        private void MSTAR24_RX_F_ResetButton_Click(object sender, RoutedEventArgs e)
        {
            Skylink.G_RAIDO.needResetParam = true;
        }
    }
}
