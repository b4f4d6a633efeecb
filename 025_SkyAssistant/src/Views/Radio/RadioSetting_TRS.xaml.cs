/*
 * A settings page for a radio that uses parameter block 2 and writes only air rate and power.
 * There is no text input, so Write always raises needSetParam2.
 */
using System.Windows;
using System.Windows.Controls;

namespace SkyAssistant.Views.Radio
{
    public partial class RadioSetting_TRS : Page
    {
        public RadioSetting_TRS()
        {
            InitializeComponent();
        }


        private void TRS_ReadButton_Click(object sender, RoutedEventArgs e)
        {
            Skylink.G_RAIDO.needGetParam2 = true;
        }

        private void TRS_WriteButton_Click(object sender, RoutedEventArgs e)
        {
            Skylink.G_RAIDO.param2.air_rate = (byte)radioAirRateComboBox.SelectedIndex;
            Skylink.G_RAIDO.param2.power = (byte)radioPowerComboBox.SelectedIndex;
            // The other param2 fields keep their current values.
            Skylink.G_RAIDO.needSetParam2 = true;
        }

        private void TRS_ResetButton_Click(object sender, RoutedEventArgs e)
        {
            Skylink.G_RAIDO.needResetParam = true;
        }
    }
}
