/*
 * Code-behind for the button panel. Each click handler sets one flag in the shared
 * TreeSettingsView.settings and packs that flag's eight-bit group into a byte. It then writes the
 * byte to the device from DeviceDictionary.GetDevDict(1), waits 250 ms and reads the tree back
 * from the chip. Redo ATI and Reseed send ProxSettings0 after byte 128, while the two reset
 * handlers send ProxSettings2 and ProxSettings3 after byte 129.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using TreeSettingsModule.Views;
using System.Collections;
using TempBackEnd;

namespace ButtonsModule.Views
{
    public partial class ButtonsView : UserControl
    {
        public ButtonsView()
        {
            InitializeComponent();
            // Binding to the static shared model lets other code enable or recolour these buttons
            // just by setting its properties.
            DataContext = ButtonsModel.buttons;
        }

        private async void RedoATIButton_Click(object sender, RoutedEventArgs e)
        {
            TreeSettingsView.settings.RedoATI = true;
            // The array order fixes the bit positions: element 0 becomes bit 0. For example, with
            // only DoReseed and RedoATI set, bits 3 and 4 are on and the byte is 24. No read comes
            // before this write, so the other seven bits come from whatever settings currently
            // holds.
            BitArray ProxBits0 = new BitArray(
                new bool[]{
                    TreeSettingsView.settings.ForceHalt,
                    TreeSettingsView.settings.IncreaseStability,
                    TreeSettingsView.settings.DebugATI,
                    TreeSettingsView.settings.DoReseed,
                    TreeSettingsView.settings.RedoATI,
                    TreeSettingsView.settings.ATIBand_large,
                    TreeSettingsView.settings.PartialATI,
                    TreeSettingsView.settings.AutoATI }
                 );
            TreeSettingsView.settings.ProxSettings0 = ConvertToByte(ProxBits0);
            var CT = DeviceDictionary.GetDevDict(1);
            CT.CommsWrite(new byte[] { 128, TreeSettingsView.settings.ProxSettings0 });
            // The 250 ms pause separates the write from the read-back that refreshes settings.
            await Task.Delay(250);
            await TreeSettingsView.settings.ReadTreeFromChip();
        }

        private async void ReseedButton_Click(object sender, RoutedEventArgs e)
        {
            // This follows the same sequence as Redo ATI and differs only in which flag is set
            // before packing.
            TreeSettingsView.settings.DoReseed = true;
            BitArray ProxBits0 = new BitArray(
                new bool[]{
                    TreeSettingsView.settings.ForceHalt,
                    TreeSettingsView.settings.IncreaseStability,
                    TreeSettingsView.settings.DebugATI,
                    TreeSettingsView.settings.DoReseed,
                    TreeSettingsView.settings.RedoATI,
                    TreeSettingsView.settings.ATIBand_large,
                    TreeSettingsView.settings.PartialATI,
                    TreeSettingsView.settings.AutoATI }
                 );
            TreeSettingsView.settings.ProxSettings0 = ConvertToByte(ProxBits0);
            var CT = DeviceDictionary.GetDevDict(1);
            CT.CommsWrite(new byte[] { 128, TreeSettingsView.settings.ProxSettings0 });
            await Task.Delay(250);
            await TreeSettingsView.settings.ReadTreeFromChip();


        }

        private async void AckResetButton_Click(object sender, RoutedEventArgs e)
        {
            // Reading first refreshes ProxSettings2 and the other seven ProxSettings3 bits from
            // the chip, so the write below sends them back as read, with only AckReset changed.
            await TreeSettingsView.settings.ReadTreeFromChip();
            TreeSettingsView.settings.AckReset = true;
            BitArray ProxBits3 = new BitArray(new bool[] {
                TreeSettingsView.settings.ChargingFreqCh0, TreeSettingsView.settings.ChargingFreqCh1_6, TreeSettingsView.settings.Ch0Distr,
                TreeSettingsView.settings.HaltCharge, TreeSettingsView.settings.FloatCxPins, TreeSettingsView.settings.ProjBiasCurrent,
                TreeSettingsView.settings.OffMode, TreeSettingsView.settings.AckReset });
            TreeSettingsView.settings.ProxSettings3 = ConvertToByte(ProxBits3);
            var CT = DeviceDictionary.GetDevDict(1);
            CT.CommsWrite(new byte[] { 129, TreeSettingsView.settings.ProxSettings2, TreeSettingsView.settings.ProxSettings3 });
            await Task.Delay(250);
            await TreeSettingsView.settings.ReadTreeFromChip();
            // The button is disabled and greyed only after the read-back has completed.
            ButtonsModel.buttons.AckResetEnabled = false;
            ButtonsModel.buttons.AckResetColor = Brushes.Gray;
        }

        private async void SoftResetButton_Click(object sender, RoutedEventArgs e)
        {
            await TreeSettingsView.settings.ReadTreeFromChip();
            TreeSettingsView.settings.OffMode = true;
            BitArray ProxBits3 = new BitArray(new bool[] {
                TreeSettingsView.settings.ChargingFreqCh0, TreeSettingsView.settings.ChargingFreqCh1_6, TreeSettingsView.settings.Ch0Distr,
                TreeSettingsView.settings.HaltCharge, TreeSettingsView.settings.FloatCxPins, TreeSettingsView.settings.ProjBiasCurrent,
                TreeSettingsView.settings.OffMode, TreeSettingsView.settings.AckReset });
            TreeSettingsView.settings.ProxSettings3 = ConvertToByte(ProxBits3);
            var CT = DeviceDictionary.GetDevDict(1);
            CT.CommsWrite(new byte[] { 129, TreeSettingsView.settings.ProxSettings2, TreeSettingsView.settings.ProxSettings3 });
            await Task.Delay(250);
            // After the settings write, IO pin 7 is driven high and then read, with 250 ms between
            // each step, before the final read-back.
            CT.WriteIO(CT210_constants.IO_NR.IONr7, CT210_constants.IO_STATE.IOState_HIGH);
            await Task.Delay(250);
            CT.ReadIO(CT210_constants.IO_NR.IONr7);
            await Task.Delay(250);
            await TreeSettingsView.settings.ReadTreeFromChip();
        }

        /// <summary>
        /// Packs exactly eight bits into one byte, with the first bit lowest; any other count
        /// throws ArgumentException. Copying into a one-byte array leaves the result in its only
        /// element.
        /// </summary>
        private byte ConvertToByte(BitArray bits)
        {
            if (bits.Count != 8)
            {
                throw new ArgumentException("bits");
            }
            byte[] bytes = new byte[1];
            bits.CopyTo(bytes, 0);
            return bytes[bytes.Length - 1];
        }
    }
}
