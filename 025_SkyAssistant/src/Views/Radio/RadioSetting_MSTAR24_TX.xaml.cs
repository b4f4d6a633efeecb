/*
 * A settings page for the transmitter variant of this radio, sharing parameter block 4 and its
 * read, write and reset flags with the receiver page. Write stores offset values for air rate and
 * slave count. It leaves mode, baud rates and channel mode as they already were in param4.
 */
using SkyAssistant.Skylink;
using System;
using System.Windows;
using System.Windows.Controls;

namespace SkyAssistant.Views.Radio
{
    public partial class RadioSetting_MSTAR24_TX : Page
    {
        public RadioSetting_MSTAR24_TX()
        {
            InitializeComponent();
        }


        private void MSTAR24_TX_ReadButton_Click(object sender, RoutedEventArgs e)
        {
            Skylink.G_RAIDO.needGetParam4 = true;
        }

        private void MSTAR24_TX_WriteButton_Click(object sender, RoutedEventArgs e)
        {
            int addr;
            if (!Int32.TryParse(radioAddrTextBox.Text, out addr))
            {
                return;
            }

            Skylink.G_RAIDO.param4.air_rate = (byte)radioAirRateComboBox.SelectedIndex;
            // The stored air rate is the selected index plus 2, so the first entry stores 2.
            Skylink.G_RAIDO.param4.air_rate += 2;
            Skylink.G_RAIDO.param4.power = (byte)radioPowerComboBox.SelectedIndex;
            Skylink.G_RAIDO.param4.channel = (byte)radioFreqComboBox.SelectedIndex;
            Skylink.G_RAIDO.param4.slave_number = (byte)slaveNumComboBox.SelectedIndex;
            // The slave count is stored one above the index, so the first entry stores 1.
            Skylink.G_RAIDO.param4.slave_number++;
            // Same wrap and 1..30000 clamp as the MSTAR24_RX_F page; non-numeric text is rejected
            // above.
            Skylink.G_RAIDO.param4.address = (UInt16)addr;
            if (Skylink.G_RAIDO.param4.address == 0)
            {
                Skylink.G_RAIDO.param4.address = 1;
            }
            if (Skylink.G_RAIDO.param4.address >= 30000)
            {
                Skylink.G_RAIDO.param4.address = 30000;
            }
            // The flag is raised last, after the address clamp, and not at all if parsing failed.
            Skylink.G_RAIDO.needSetParam4 = true;
        }

        private void MSTAR24_TX_ResetButton_Click(object sender, RoutedEventArgs e)
        {
            Skylink.G_RAIDO.needResetParam = true;
        }
    }
}
