/*
 * Code-behind for a WPF view that edits one shared TreeSettingsModel, bound as the DataContext,
 * and sends it to device 1 from the DeviceDictionary. Write to Chip sends either a full settings
 * packet plus a compensation packet or, in off mode, a short three-byte packet, and then usually
 * reads the tree back through the model's ReadTreeFromChip. Two demo buttons load a header file
 * into the model and send it the same way. A background thread started when the tree loads polls
 * every 500 ms and compares the model with its PrevSettings snapshot to color the write button and
 * the info text. The other handlers show up-down values in readable units, copy one channel's
 * touch threshold to all seven channels, expand the tree, and play the side-menu storyboards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using TempBackEnd;
using System.Threading;
using System.Windows.Input;

namespace TreeSettingsModule.Views
{
    /// <summary>
    /// Interaction logic for TreeSettingsView.xaml
    /// </summary>
    public partial class TreeSettingsView : UserControl
    {
        /// <summary>
        /// Static, so every instance of this view, the static WriteSettingsToChip and the polling
        /// thread all read and write the same model.
        /// </summary>
        public static TreeSettingsModel settings = new TreeSettingsModel();

        public TreeSettingsView()
        {
            InitializeComponent();
            // All XAML bindings in the view resolve against the shared model.
            this.DataContext = settings;
        }

        /// <summary>
        /// Set after an off-mode write and cleared once the wake-up sequence has run, so that
        /// sequence runs only on the first normal write after off mode.
        /// </summary>
        private bool WasOff;
        /// <summary>
        /// Sends the model to the chip in one of two packet forms, chosen by settings.OffMode, then
        /// either reads the tree back or, in off mode, snapshots the model as the baseline for
        /// change detection.
        /// </summary>
        private async void WriteToChipButton_Click(object sender, RoutedEventArgs e)
        {
            // Device key 1 is the same device the demos and CheckForTreeChange use.
            DeviceWrapper CT210 = DeviceDictionary.GetDevDict(1);
            CT210_constants.IO_NR IO_7 = CT210_constants.IO_NR.IONr7;
            CT210_constants.IO_STATE CLEAR = CT210_constants.IO_STATE.IOState_LOW;

            // Only when the previous write was in off mode and off mode is now cleared: drive IO 7
            // low, read it back, then refresh the tree before the normal write below.
            if (WasOff && !settings.OffMode)
            {
                //attempt to clear Xsel after being woken from "off" mode
                CT210.WriteIO(IO_7, CLEAR);
                // The 250 ms pauses keep the pin write, the pin read and the tree read from
                // running back to back.
                await Task.Delay(250);
                CT210.ReadIO(IO_7);
                await Task.Delay(250);
                await settings.ReadTreeFromChip();
                WasOff = false;
            }

            if (settings.OffMode) //do "off" mode shortcut (only send prox settings)
            {
                // Three bytes: header 129 followed by only ProxSettings2 and ProxSettings3,
                // instead of the full packet.
                byte[] outBytes = { 129, settings.ProxSettings2, settings.ProxSettings3};
                CT210.CommsWrite(outBytes);
            }
            else //normal write
                WriteSettingsToChip(CT210);

            // Off mode gets no read-back, so the model is not refreshed from the chip on that
            // path.
            if (!settings.OffMode)
                await settings.ReadTreeFromChip();
            else
            {
                WasOff = true;
                // The clone of the values just sent becomes PrevSettings, which CheckForTreeChange
                // compares against; edits made afterwards then show as changes.
                settings.PrevSettings = (TreeSettingsModel)settings.Clone();
            }

            // Reset to black on both paths once the write finishes.
            settings.WriteChipButtonColor = Brushes.Black;
        }

        /// <summary>
        /// The normal write of Write to Chip, also used by the demos: the settings packet, a pause
        /// for the chip's reset, then the compensation packet.
        /// </summary>
        public static void WriteSettingsToChip(DeviceWrapper CT210)
        {
            // 27 bytes: header 128, then 26 setting bytes in a fixed order (four ProxSettings
            // bytes, event mask, timeouts, periods, prox and seven touch thresholds, ATI targets,
            // base value, active channels, tap and swipe limits and thresholds); reordering
            // changes what the chip receives.
            byte[] outBytes = {128,settings.ProxSettings0, settings.ProxSettings1, settings.ProxSettings2, settings.ProxSettings3,
                           settings.EventMask, settings.ZoomTimeoutByte, settings.HaltTimeoutByte, settings.RDYTimeoutByte,
                           settings.NormalModePeriodByte, settings.LowPowerPeriodByte, settings.ProxThresholdCh0Byte,
                           settings.TouchThresholdCh0Byte, settings.TouchThresholdCh1Byte, settings.TouchThresholdCh2Byte,
                           settings.TouchThresholdCh3Byte, settings.TouchThresholdCh4Byte, settings.TouchThresholdCh5Byte,
                           settings.TouchThresholdCh6Byte, settings.ATITargetCH1_6Byte, settings.ATITargetCH0Byte, settings.BaseValueByte,
                           settings.ActiveChannels, settings.TapTimerLimitByte, settings.TapThresholdByte, 
                           settings.SwipeTimerLimitByte, settings.SwipeThresholdByte };

            CT210.CommsWrite(outBytes);

            // Thread.Sleep blocks the calling thread for 500 ms; when called from the click
            // handlers that is the UI thread, so the view does not respond during the pause.
            Thread.Sleep(500); //pause on this thread to allow reset to occur

            // 15 bytes: header 141, then a multiplier byte and a compensation byte for each of
            // channels 0 to 6 in turn.
            byte[] outBytesCompensation = { 141, settings.Ch0MultByte, settings.Ch0CompensationByte, settings.Ch1MultByte, settings.Ch1CompensationByte,
                                                  settings.Ch2MultByte, settings.Ch2CompensationByte, settings.Ch3MultByte, settings.Ch3CompensationByte,
                                                  settings.Ch4MultByte, settings.Ch4CompensationByte, settings.Ch5MultByte, settings.Ch5CompensationByte,
                                                  settings.Ch6MultByte, settings.Ch6CompensationByte };

            CT210.CommsWrite(outBytesCompensation);
        }

        /// <summary>
        /// Only refreshes the model from the chip; nothing is sent.
        /// </summary>
        private async void ReadFromChipButton_Click(object sender, RoutedEventArgs e)
        {
            await settings.ReadTreeFromChip();
        }

        private void HaltTimeoutUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            // A cleared box is not written to the settings, so the last readout stays.
            if (HaltTimeoutUpDown.Value == null) return;
            // Label choice: 0 and 255 get their own text, 1 to 254 the increment text; any other
            // value leaves the label as it was, though the seconds readout below still updates.
            if (HaltTimeoutUpDown.Value == 0)
                HaltTimeoutText.Text = "0: Never Halt";
            if ((double)HaltTimeoutUpDown.Value == 255)
                HaltTimeoutText.Text = "127.5 s: Always Halt";
            if ((double)HaltTimeoutUpDown.Value > 0 && (double)HaltTimeoutUpDown.Value < 255)
                HaltTimeoutText.Text = "Period in 500ms increments";

            // Half a second per count, e.g. 20 shows "10s" and 255 shows "127.5s".
            HaltTimeoutFinalVal.Text = ((double)HaltTimeoutUpDown.Value * .5).ToString() + "s"; 
        }

        private void RDYTimeoutUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (RDYTimeoutUpDown.Value == null) return;
            // 0.64 ms per count, e.g. 100 shows "64ms".
            RDYTimeoutFinalVal.Text = ((double)RDYTimeoutUpDown.Value.Value * 0.64).ToString() + "ms";
        }

        private void TextBlock_MouseEnter(object sender, MouseEventArgs e)
        {

        }

        private void LPPeriodUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (LPPeriodUpDown.Value == null) return;
            // Zero means low-power mode is never entered; otherwise 16 ms per count, e.g. 10 shows
            // "160 ms".
            if (LPPeriodUpDown.Value == 0)
                LPPeriodFinalVal.Text = "Never LP";
            else
                LPPeriodFinalVal.Text = ((double)LPPeriodUpDown.Value * 16).ToString() + " ms";
        }

        private void TouchThrCH0UpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (TouchThrCH0UpDown.Value == null) return;
            // Threshold as a share of 256, rounded to two decimals, e.g. 32 shows "12.5%" and 200
            // shows "78.13%". The six handlers below do the same for channels 1 to 6.
            TouchThrCH0FinalVal.Text = Math.Round(((double)TouchThrCH0UpDown.Value / 256 * 100), 2).ToString() + "%";
        }

        private void TouchThrCH1UpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (TouchThrCH1UpDown.Value == null) return;
            TouchThrCH1FinalVal.Text = Math.Round(((double)TouchThrCH1UpDown.Value / 256 * 100), 2).ToString() + "%";
        }

        private void TouchThrCH2UpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (TouchThrCH2UpDown.Value == null) return;
            TouchThrCH2FinalVal.Text = Math.Round(((double)TouchThrCH2UpDown.Value / 256 * 100), 2).ToString() + "%";
        }

        private void TouchThrCH3UpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (TouchThrCH3UpDown.Value == null) return;
            TouchThrCH3FinalVal.Text = Math.Round(((double)TouchThrCH3UpDown.Value / 256 * 100), 2).ToString() + "%";
        }

        private void TouchThrCH4UpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (TouchThrCH4UpDown.Value == null) return;
            TouchThrCH4FinalVal.Text = Math.Round(((double)TouchThrCH4UpDown.Value / 256 * 100), 2).ToString() + "%";
        }

        private void TouchThrCH5UpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (TouchThrCH5UpDown.Value == null) return;
            TouchThrCH5FinalVal.Text = Math.Round(((double)TouchThrCH5UpDown.Value / 256 * 100), 2).ToString() + "%";
        }

        private void TouchThrCH6UpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (TouchThrCH6UpDown.Value == null) return;
            TouchThrCH6FinalVal.Text = Math.Round(((double)TouchThrCH6UpDown.Value / 256 * 100), 2).ToString() + "%";
        }

        private void ATITargetCH16UpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            const int DIVIDE_COUNTS = 8;
            // Eight counts per step, e.g. 64 shows "512 target"; unlike most handlers here there
            // is no null check before the multiply.
            ATITargetCH16FinalVal.Text = (ATITargetCH16UpDown.Value * DIVIDE_COUNTS).ToString() + " target";
        }

        private void ATITargetCH0UpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            const int DIVIDE_COUNTS = 8;
            ATITargetCH0FinalVal.Text = (ATITargetCH0UpDown.Value * DIVIDE_COUNTS).ToString() + " target";
        }

        private void TapTimerUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (TapTimerUpDown.Value == null) return;
            // 2 ms per count, e.g. 50 shows "100ms"; the swipe timer below uses the same scale.
            TapTimerFinalVal.Text = ((double)TapTimerUpDown.Value.Value * 2).ToString() + "ms";
        }

        private void SwipeTimerUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (SwipeTimerUpDown.Value == null) return;
            SwipeTimerFinalVal.Text = ((double)SwipeTimerUpDown.Value.Value * 2).ToString() + "ms";
        }


        private void LTAFilter_radio_Checked(object sender, RoutedEventArgs e)
        {

        }

        private void ZoomTimeoutUpDown_ValueChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (ZoomTimeoutUpDown.Value == null) return;
            // Half a second per count, as for the halt timeout, e.g. 9 shows "4.5s".
            ZoomTimeoutFinalVal.Text = ((double)ZoomTimeoutUpDown.Value.Value * .5).ToString() + "s";
        }

        private void SettingsHeader_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // This local named settings hides the static model inside this method; it is the first
            // item of the Tree.
            TreeViewItem settings = Tree.Items[0] as TreeViewItem;
            settings.IsExpanded = true;
            // Expands only the first item and its direct children; deeper levels are not touched.
            foreach(var item in settings.Items)
            {
                TreeViewItem item2 = item as TreeViewItem;
                item2.IsExpanded = true;
            }
        }

        private void ApplyAllCh0_Click(object sender, RoutedEventArgs e)
        {
            // Copies channel 0's slider to all seven thresholds; the cast to byte drops any
            // fractional part, e.g. 40.7 becomes 40. Each ApplyAll handler below does the same
            // from its own channel's slider.
            settings.TouchThresholdCh0Byte = (byte)TouchThrCH0Slider.Value;
            settings.TouchThresholdCh1Byte = (byte)TouchThrCH0Slider.Value;
            settings.TouchThresholdCh2Byte = (byte)TouchThrCH0Slider.Value;
            settings.TouchThresholdCh3Byte = (byte)TouchThrCH0Slider.Value;
            settings.TouchThresholdCh4Byte = (byte)TouchThrCH0Slider.Value;
            settings.TouchThresholdCh5Byte = (byte)TouchThrCH0Slider.Value;
            settings.TouchThresholdCh6Byte = (byte)TouchThrCH0Slider.Value;
        }

        private void ApplyAllCh1_Click(object sender, RoutedEventArgs e)
        {
            settings.TouchThresholdCh0Byte = (byte)TouchThrCH1Slider.Value;
            settings.TouchThresholdCh1Byte = (byte)TouchThrCH1Slider.Value;
            settings.TouchThresholdCh2Byte = (byte)TouchThrCH1Slider.Value;
            settings.TouchThresholdCh3Byte = (byte)TouchThrCH1Slider.Value;
            settings.TouchThresholdCh4Byte = (byte)TouchThrCH1Slider.Value;
            settings.TouchThresholdCh5Byte = (byte)TouchThrCH1Slider.Value;
            settings.TouchThresholdCh6Byte = (byte)TouchThrCH1Slider.Value;
        }

        private void ApplyAllCh2_Click(object sender, RoutedEventArgs e)
        {
            settings.TouchThresholdCh0Byte = (byte)TouchThrCH2Slider.Value;
            settings.TouchThresholdCh1Byte = (byte)TouchThrCH2Slider.Value;
            settings.TouchThresholdCh2Byte = (byte)TouchThrCH2Slider.Value;
            settings.TouchThresholdCh3Byte = (byte)TouchThrCH2Slider.Value;
            settings.TouchThresholdCh4Byte = (byte)TouchThrCH2Slider.Value;
            settings.TouchThresholdCh5Byte = (byte)TouchThrCH2Slider.Value;
            settings.TouchThresholdCh6Byte = (byte)TouchThrCH2Slider.Value;
        }

        private void ApplyAllCh3_Click(object sender, RoutedEventArgs e)
        {
            settings.TouchThresholdCh0Byte = (byte)TouchThrCH3Slider.Value;
            settings.TouchThresholdCh1Byte = (byte)TouchThrCH3Slider.Value;
            settings.TouchThresholdCh2Byte = (byte)TouchThrCH3Slider.Value;
            settings.TouchThresholdCh3Byte = (byte)TouchThrCH3Slider.Value;
            settings.TouchThresholdCh4Byte = (byte)TouchThrCH3Slider.Value;
            settings.TouchThresholdCh5Byte = (byte)TouchThrCH3Slider.Value;
            settings.TouchThresholdCh6Byte = (byte)TouchThrCH3Slider.Value;
        }

        private void ApplyAllCh4_Click(object sender, RoutedEventArgs e)
        {
            settings.TouchThresholdCh0Byte = (byte)TouchThrCH4Slider.Value;
            settings.TouchThresholdCh1Byte = (byte)TouchThrCH4Slider.Value;
            settings.TouchThresholdCh2Byte = (byte)TouchThrCH4Slider.Value;
            settings.TouchThresholdCh3Byte = (byte)TouchThrCH4Slider.Value;
            settings.TouchThresholdCh4Byte = (byte)TouchThrCH4Slider.Value;
            settings.TouchThresholdCh5Byte = (byte)TouchThrCH4Slider.Value;
            settings.TouchThresholdCh6Byte = (byte)TouchThrCH4Slider.Value;
        }

        private void ApplyAllCh5_Click(object sender, RoutedEventArgs e)
        {
            settings.TouchThresholdCh0Byte = (byte)TouchThrCH5Slider.Value;
            settings.TouchThresholdCh1Byte = (byte)TouchThrCH5Slider.Value;
            settings.TouchThresholdCh2Byte = (byte)TouchThrCH5Slider.Value;
            settings.TouchThresholdCh3Byte = (byte)TouchThrCH5Slider.Value;
            settings.TouchThresholdCh4Byte = (byte)TouchThrCH5Slider.Value;
            settings.TouchThresholdCh5Byte = (byte)TouchThrCH5Slider.Value;
            settings.TouchThresholdCh6Byte = (byte)TouchThrCH5Slider.Value;
        }

        private void ApplyAllCh6_Click(object sender, RoutedEventArgs e)
        {
            settings.TouchThresholdCh0Byte = (byte)TouchThrCH6Slider.Value;
            settings.TouchThresholdCh1Byte = (byte)TouchThrCH6Slider.Value;
            settings.TouchThresholdCh2Byte = (byte)TouchThrCH6Slider.Value;
            settings.TouchThresholdCh3Byte = (byte)TouchThrCH6Slider.Value;
            settings.TouchThresholdCh4Byte = (byte)TouchThrCH6Slider.Value;
            settings.TouchThresholdCh5Byte = (byte)TouchThrCH6Slider.Value;
            settings.TouchThresholdCh6Byte = (byte)TouchThrCH6Slider.Value;
        }

        private void Tree_Loaded(object sender, RoutedEventArgs e)
        {
            // Each Loaded event starts a new thread and stores it in the model's field, replacing
            // the previous reference.
            settings.CheckForTreeChange_thread = new Thread(() => CheckForTreeChange());
            // A background thread does not keep the process running when the window closes.
            settings.CheckForTreeChange_thread.IsBackground = true;
            settings.CheckForTreeChange_thread.Start();
        }

        /// <summary>
        /// Runs forever as a polling loop; after the first await its continuations run on the
        /// thread pool, since a plain thread has no synchronization context.
        /// </summary>
        public async void CheckForTreeChange()
        {
            while (true)
            {
                await Task.Delay(500);

                // Compares only when device 1 exists, is streaming, and a PrevSettings baseline
                // has been stored; otherwise the colors and text stay as they are.
                if (DeviceDictionary.GetDevDict(1) != null && DeviceDictionary.GetDevDict(1).isstreaming && settings.PrevSettings != null)
                {
                    // Uses the model's Equals against the snapshot; any difference turns the write
                    // button and info text red.
                    if (!settings.Equals(settings.PrevSettings))
                    {
                        settings.WriteChipButtonColor = Brushes.Red;

                        settings.InfoText = "Changes Made";
                        settings.InfoTextColor = Brushes.Red;
                    }
                    else
                    {
                        settings.WriteChipButtonColor = Brushes.Black;

                        settings.InfoText = "No Changes to Write";
                        settings.InfoTextColor = Brushes.Green;
                    }
                }
            }
        }

        private async void DemoButton1_Click(object sender, RoutedEventArgs e)
        {
            string filename = "IQS266 AZP837A01_init_1V03.h";
            // Loads every setting from the named header file into the shared model, replacing the
            // current values.
            settings.ReadHFile(filename);
            
            // RedoATI is forced on, then ProxSettings0 is rebuilt from its eight flags so the
            // packet carries the new bit.
            settings.RedoATI = true;
            // Array index is bit position: ForceHalt is bit 0 and AutoATI bit 7, e.g. with only
            // RedoATI set the byte is 16.
            BitArray ProxSettings0Bits = new BitArray(new bool[] { settings.ForceHalt,
                                                              settings.IncreaseStability,
                                                              settings.DebugATI,
                                                              settings.DoReseed,
                                                              settings.RedoATI,
                                                              settings.ATIBand_large,
                                                              settings.PartialATI,
                                                              settings.AutoATI,
                                                       });
            settings.ProxSettings0 = ConvertToByte(ProxSettings0Bits);

            // Every value loaded from the file is sent, as Write to Chip sends it.
            WriteSettingsToChip(DeviceDictionary.GetDevDict(1));

            // The read-back below is started without being awaited, so the handler returns before
            // it completes.
            await Task.Delay(250);
            settings.ReadTreeFromChip();
        }
        private async void DemoButton2_Click(object sender, RoutedEventArgs e)
        {
            // Same sequence as the first demo, loading a different header file.
            string filename = "IQS266 AZP839A03_init_1v01.h";
            settings.ReadHFile(filename);

            settings.RedoATI = true;
            BitArray ProxSettings0Bits = new BitArray(new bool[] { settings.ForceHalt,
                                                              settings.IncreaseStability,
                                                              settings.DebugATI,
                                                              settings.DoReseed,
                                                              settings.RedoATI,
                                                              settings.ATIBand_large,
                                                              settings.PartialATI,
                                                              settings.AutoATI,
                                                       });
            settings.ProxSettings0 = ConvertToByte(ProxSettings0Bits);

            WriteSettingsToChip(DeviceDictionary.GetDevDict(1));

            await Task.Delay(250);
            settings.ReadTreeFromChip();
        }

        private void btnRightMenuHide_Click(object sender, RoutedEventArgs e)
        {
            ShowHideMenu("sbHideRightMenu", btnRightMenuHide, btnRightMenuShow, pnlRightMenu);
        }

        private void btnRightMenuShow_Click(object sender, RoutedEventArgs e)
        {
            ShowHideMenu("sbShowRightMenu", btnRightMenuHide, btnRightMenuShow, pnlRightMenu);
        }

        /// <summary>
        /// Plays the storyboard with that resource key on the panel, then swaps which of the two
        /// buttons is visible based on the key's text.
        /// </summary>
        private void ShowHideMenu(string Storyboard, Button btnHide, Button btnShow, StackPanel pnl)
        {
            (this.Resources[Storyboard] as Storyboard).Begin(pnl);

            // "Show" is checked first; a key containing neither word plays the storyboard but
            // leaves both buttons as they were.
            if (Storyboard.Contains("Show"))
            {
                btnHide.Visibility = System.Windows.Visibility.Visible;
                btnShow.Visibility = System.Windows.Visibility.Hidden;
            }
            else if (Storyboard.Contains("Hide"))
            {
                btnHide.Visibility = System.Windows.Visibility.Hidden;
                btnShow.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// Packs exactly eight flags into one byte; any other count throws ArgumentException.
        /// </summary>
        private byte ConvertToByte(BitArray bits)
        {
            if (bits.Count != 8)
                throw new ArgumentException("bits");
            byte[] ret = new byte[1];
            // BitArray.CopyTo puts bits[0] in the least significant bit, e.g. flags
            // true,false,true and five false give 5.
            bits.CopyTo(ret, 0);
            return ret[0];
        }
    }
}
