/*
 * Refreshes a radio-settings window ten times a second on the UI thread from the shared Skylink
 * state. On each tick it checks the latest heartbeat, and when the product is a radio it picks the
 * settings page for the reported model and shows that page in radioSettingFrame. It copies any
 * newly flagged parameter block into that page's controls and, for all models but NRF, fills in
 * the model name and the software and hardware versions. Each page is created when its model is
 * first seen and is then kept in a field, so later ticks reuse the same controls. Each parameter
 * block is copied once per getParamN flag, and closing the window stops the timer.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using SkyAssistant.Utils;

using SkyAssistant.Views.Drone;
using SkyAssistant.Views.Radio;

using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Charting.Modifiers;
using SciChart.Data.Model;

namespace SkyAssistant.Views.Radio
{
    /// <summary>
    /// Radio.xaml 的交互逻辑
    /// </summary>
    public partial class Radio : Window
    {
        /// <summary>
        /// DispatcherTimer raises Tick on the dispatcher of the thread that created it, here the
        /// window's UI thread, so the handler can write to controls directly without Invoke. It
        /// lives as long as the window and is stopped in OnClosing.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer uiUpdateTimer =
            new System.Windows.Threading.DispatcherTimer();
       
        public Radio()
        {
            // This must run before the timer is set up because the tick handler writes to controls
            // created here, such as radioSettingFrame, radioNameText, softwareVerText and
            // hardwareVerText.
            InitializeComponent();

            // The timer starts inside the constructor, but Tick is queued on the dispatcher of the
            // thread now running this code, so the first refresh can only run after construction
            // finishes.
            InitUiUpdateTimer();
        }

        private void InitUiUpdateTimer()
        {
            // Five arguments give days, hours, minutes, seconds and milliseconds, so the interval
            // is 100 ms. That is about ten refreshes per second, and a user's change of channel
            // mode shows in the frequency box's enabled state within that time.
            this.uiUpdateTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            this.uiUpdateTimer.IsEnabled = true;

            // The handler is attached after IsEnabled is set. No tick can slip in first, because
            // ticks are dispatched on this same thread, which is busy running the constructor.
            this.uiUpdateTimer.Tick += new EventHandler(uiUpdate_ISR);
            this.uiUpdateTimer.Start();
        }
        /// <summary>
        /// The timer callback does no work of its own. It only calls the refresh routine, so all
        /// display logic stays in one place.
        /// </summary>
        private void uiUpdate_ISR(object sender, EventArgs e)
        {
            RadioSetupWinUpdate();
        }

        /// <summary>
        /// One cached page for each model, all null until the matching product_ver is first
        /// reported. Because a page is kept once made, values the user typed into it stay there
        /// when the radio model changes and later changes back.
        /// </summary>
        private RadioSetting_NRF radioSetting_NRF;
        private RadioSetting_LR24 radioSetting_LR24;
        private RadioSetting_LR24_F radioSetting_LR24_F;
        private RadioSetting_LR900 radioSetting_LR900;
        private RadioSetting_LR868 radioSetting_LR868;
        private RadioSetting_TRS radioSetting_TRS;

        /// <summary>
        /// HM_24_U2 radios use this page and HM_24_P2 radios use the next one. The field names do
        /// not match the enum names.
        /// </summary>
        private RadioSetting_LR24_P radioSetting_LR24_P;
        private RadioSetting_LR24_P2 radioSetting_LR24_P2;

        /// <summary>
        /// Both MSTAR24 pages are filled from param4, each with its own index mapping.
        /// </summary>
        private RadioSetting_MSTAR24_TX radioSetting_MSTAR24_TX;
        private RadioSetting_MSTAR24_RX_F radioSetting_MSTAR24_RX_F;

        /// <summary>
        /// Runs on every tick. It does nothing unless the heartbeat reports a radio product. If
        /// product_ver matches none of the branches, nothing changes, and the frame and texts keep
        /// what they last showed.
        /// </summary>
        private void RadioSetupWinUpdate()
        {
            // For any other product type, the window keeps whatever page and texts it showed
            // before.
            if(Skylink.G_HEARTBEAT.product_type == (byte)Skylink.PRODUCT_TYPE.PLATFORM_RADIO)
            {
                // For NRF, this branch only shows the page and copies param1. It does not set
                // radioNameText or the version texts, so they keep whatever an earlier model
                // branch wrote, or their initial content.
                if (Skylink.G_HEARTBEAT.data.product_ver == (byte)Skylink.RADIO_TYPE.NRF)
                {
                    if (radioSetting_NRF == null)
                    {
                        radioSetting_NRF = new RadioSetting_NRF();
                    }
                    // Navigate is called on every tick, not only when the page is created. The
                    // cached instance is passed each time, so the page in the frame is the same
                    // object whose controls are written below.
                    radioSettingFrame.Navigate(radioSetting_NRF);
                    // getParam1 works as a one-shot flag. It is cleared before the copy, so a
                    // block is written into the controls once per time the flag is set. Later
                    // ticks then leave the user's edits alone until Skylink sets the flag again.
                    if (Skylink.G_RAIDO.getParam1 == true)
                    {
                        Skylink.G_RAIDO.getParam1 = false;

                        // Raw parameter values are used directly as combo-box indexes. Each
                        // combo's item order must therefore match the value encoding: a mode of 2,
                        // for example, selects the third item.
                        radioSetting_NRF.radioWorkModeComboBox.SelectedIndex = Skylink.G_RAIDO.param1.mode;
                        radioSetting_NRF.radioAirRateComboBox.SelectedIndex = Skylink.G_RAIDO.param1.air_rate;
                        radioSetting_NRF.radioPowerComboBox.SelectedIndex = Skylink.G_RAIDO.param1.power;
                        radioSetting_NRF.radioFreqComboBox.SelectedIndex = Skylink.G_RAIDO.param1.channel;
                        // The address is shown as decimal text from ToString, not as a list index.
                        radioSetting_NRF.radioAddrTextBox.Text = Skylink.G_RAIDO.param1.address.ToString();
                        radioSetting_NRF.radioUartRateComboBox.SelectedIndex = Skylink.G_RAIDO.param1.baudrate;
                        radioSetting_NRF.radioRepeatNumComboBox.SelectedIndex = Skylink.G_RAIDO.param1.repeat_num;
                    }
                }
                else if (Skylink.G_HEARTBEAT.data.product_ver == (byte)Skylink.RADIO_TYPE.HM_24_H)
                {
                    if (radioSetting_LR24 == null)
                    {
                        radioSetting_LR24 = new RadioSetting_LR24();
                    }
                    radioSettingFrame.Navigate(radioSetting_LR24);

                    // This runs on every tick, so the frequency box follows the channel-mode box
                    // within one interval. Any index other than 0 disables manual frequency
                    // choice: index 0 enables it, and 1 or 2 disable it.
                    if (radioSetting_LR24.chanModeComboBox.SelectedIndex != 0)
                    {
                        radioSetting_LR24.radioFreqComboBox.IsEnabled = false;
                    }
                    else
                    {
                        radioSetting_LR24.radioFreqComboBox.IsEnabled = true;
                    }

                    // param2 is shared by the HM_24_H, HM_24_F, HM_24_P2, LR900, LR86 and TRS
                    // branches. Only the branch for the model currently reported runs, so that
                    // branch is the one that consumes the block and clears getParam2.
                    if (Skylink.G_RAIDO.getParam2 == true)
                    {
                        Skylink.G_RAIDO.getParam2 = false;

                        radioSetting_LR24.radioWorkModeComboBox.SelectedIndex = Skylink.G_RAIDO.param2.mode;
                        radioSetting_LR24.radioAirRateComboBox.SelectedIndex = Skylink.G_RAIDO.param2.air_rate;
                        radioSetting_LR24.radioPowerComboBox.SelectedIndex = Skylink.G_RAIDO.param2.power;
                        radioSetting_LR24.radioFreqComboBox.SelectedIndex = Skylink.G_RAIDO.param2.channel;
                        radioSetting_LR24.radioAddrTextBox.Text = Skylink.G_RAIDO.param2.address.ToString();
                        radioSetting_LR24.radioUartRateComboBox.SelectedIndex = Skylink.G_RAIDO.param2.baudrate;
                        radioSetting_LR24.radioUsbRateComboBox.SelectedIndex = Skylink.G_RAIDO.param2.usb_baudrate;
                        // The channel mode is copied after the enable check above. A new chan_mode
                        // value therefore changes the frequency box's enabled state on the next
                        // tick, about 100 ms later.
                        radioSetting_LR24.chanModeComboBox.SelectedIndex = Skylink.G_RAIDO.param2.chan_mode;

                    }

                    // The model name shown is fixed text chosen by the branch, not a value taken
                    // from the heartbeat.
                    radioNameText.Text = "LR24";
                    // The three software version bytes are joined with dots. For example, high 1,
                    // mid 2 and low 3 display as "1.2.3".
                    softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "." +
                        Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "." + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                    // Division and remainder by 10 split hardware_ver into the part before and
                    // after the point. So 23 shows as "2.3" and 105 as "10.5", and only the last
                    // decimal digit goes after the point.
                    hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "." +
                        (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();

                }
                else if(Skylink.G_HEARTBEAT.data.product_ver == (byte)Skylink.RADIO_TYPE.HM_24_F)
                {
                    // For the HM_24_F model, this branch follows the HM_24_H pattern: cached page,
                    // channel-mode check, param2 copy, then name and versions.
                    if (radioSetting_LR24_F == null)
                    {
                        radioSetting_LR24_F = new RadioSetting_LR24_F();
                    }
                    radioSettingFrame.Navigate(radioSetting_LR24_F);

                    // As in the other param2 models, a non-zero channel-mode index turns off the
                    // frequency combo on every tick.
                    if (radioSetting_LR24_F.chanModeComboBox.SelectedIndex != 0)
                    {
                        radioSetting_LR24_F.radioFreqComboBox.IsEnabled = false;
                    }
                    else
                    {
                        radioSetting_LR24_F.radioFreqComboBox.IsEnabled = true;
                    }

                    // This branch consumes the same shared param2 flag as the HM_24_H branch, but
                    // only one of them runs per tick because they test different product_ver
                    // values.
                    if (Skylink.G_RAIDO.getParam2 == true)
                    {
                        Skylink.G_RAIDO.getParam2 = false;

                        radioSetting_LR24_F.radioWorkModeComboBox.SelectedIndex = Skylink.G_RAIDO.param2.mode;
                        radioSetting_LR24_F.radioAirRateComboBox.SelectedIndex = Skylink.G_RAIDO.param2.air_rate;
                        radioSetting_LR24_F.radioPowerComboBox.SelectedIndex = Skylink.G_RAIDO.param2.power;
                        radioSetting_LR24_F.radioFreqComboBox.SelectedIndex = Skylink.G_RAIDO.param2.channel;
                        radioSetting_LR24_F.radioAddrTextBox.Text = Skylink.G_RAIDO.param2.address.ToString();
                        // Here chan_mode is copied before the baud-rate boxes. Within one copy the
                        // order of these assignments does not change the result, since the enable
                        // check runs at the start of the next tick.
                        radioSetting_LR24_F.chanModeComboBox.SelectedIndex = Skylink.G_RAIDO.param2.chan_mode;
                        radioSetting_LR24_F.radioUartRateComboBox.SelectedIndex = Skylink.G_RAIDO.param2.baudrate;
                        radioSetting_LR24_F.radioUsbRateComboBox.SelectedIndex = Skylink.G_RAIDO.param2.usb_baudrate;
                    }

                    // This branch shows the text "LR24-F".
                    radioNameText.Text = "LR24-F";
                    softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "." +
                        Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "." + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                    hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "." +
                        (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();

                    
                }
                else if (Skylink.G_HEARTBEAT.data.product_ver == (byte)Skylink.RADIO_TYPE.HM_24_P2)
                {
                    // HM_24_P2 uses the RadioSetting_LR24_P2 page but displays the name "LR24-P",
                    // the same text as the HM_24_U2 branch.
                    if (radioSetting_LR24_P2 == null)
                    {
                        radioSetting_LR24_P2 = new RadioSetting_LR24_P2();
                    }
                    radioSettingFrame.Navigate(radioSetting_LR24_P2);

                    // The frequency box's enabled state is set from the channel mode before any
                    // new parameters are copied in.
                    if (radioSetting_LR24_P2.chanModeComboBox.SelectedIndex != 0)
                    {
                        radioSetting_LR24_P2.radioFreqComboBox.IsEnabled = false;
                    }
                    else
                    {
                        radioSetting_LR24_P2.radioFreqComboBox.IsEnabled = true;
                    }

                    // The field set copied from param2 here matches that of the HM_24_F branch.
                    if (Skylink.G_RAIDO.getParam2 == true)
                    {
                        Skylink.G_RAIDO.getParam2 = false;

                        radioSetting_LR24_P2.radioWorkModeComboBox.SelectedIndex = Skylink.G_RAIDO.param2.mode;
                        radioSetting_LR24_P2.radioAirRateComboBox.SelectedIndex = Skylink.G_RAIDO.param2.air_rate;
                        radioSetting_LR24_P2.radioPowerComboBox.SelectedIndex = Skylink.G_RAIDO.param2.power;
                        radioSetting_LR24_P2.radioFreqComboBox.SelectedIndex = Skylink.G_RAIDO.param2.channel;
                        radioSetting_LR24_P2.radioAddrTextBox.Text = Skylink.G_RAIDO.param2.address.ToString();
                        radioSetting_LR24_P2.chanModeComboBox.SelectedIndex = Skylink.G_RAIDO.param2.chan_mode;
                        radioSetting_LR24_P2.radioUartRateComboBox.SelectedIndex = Skylink.G_RAIDO.param2.baudrate;
                        radioSetting_LR24_P2.radioUsbRateComboBox.SelectedIndex = Skylink.G_RAIDO.param2.usb_baudrate;
                    }

                    // The name text is the same as in the HM_24_U2 branch below, so the two models
                    // can only be told apart by their page.
                    radioNameText.Text = "LR24-P";
                    softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "." +
                        Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "." + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                    hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "." +
                        (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                }
                else if (Skylink.G_HEARTBEAT.data.product_ver == (byte)Skylink.RADIO_TYPE.HM_24_U2)
                {
                    // HM_24_U2 uses the RadioSetting_LR24_P page and is the only branch fed from
                    // param3, with its own getParam3 flag.
                    if (radioSetting_LR24_P == null)
                    {
                        radioSetting_LR24_P = new RadioSetting_LR24_P();
                    }
                    radioSettingFrame.Navigate(radioSetting_LR24_P);

                    // The same channel-mode rule holds for this page.
                    if (radioSetting_LR24_P.chanModeComboBox.SelectedIndex != 0)
                    {
                        radioSetting_LR24_P.radioFreqComboBox.IsEnabled = false;
                    }
                    else
                    {
                        radioSetting_LR24_P.radioFreqComboBox.IsEnabled = true;
                    }

                    // Like the other flags, getParam3 is cleared before the copy. It is consumed
                    // only while an HM_24_U2 heartbeat is current.
                    if (Skylink.G_RAIDO.getParam3 == true)
                    {
                        Skylink.G_RAIDO.getParam3 = false;

                        // module_type exists only in param3, and is copied as a combo index like
                        // the other fields.
                        radioSetting_LR24_P.radioModuleTypeComboBox.SelectedIndex = Skylink.G_RAIDO.param3.module_type;
                        radioSetting_LR24_P.radioWorkModeComboBox.SelectedIndex = Skylink.G_RAIDO.param3.mode;
                        radioSetting_LR24_P.radioAirRateComboBox.SelectedIndex = Skylink.G_RAIDO.param3.air_rate;
                        radioSetting_LR24_P.radioPowerComboBox.SelectedIndex = Skylink.G_RAIDO.param3.power;
                        radioSetting_LR24_P.radioFreqComboBox.SelectedIndex = Skylink.G_RAIDO.param3.channel;
                        radioSetting_LR24_P.radioAddrTextBox.Text = Skylink.G_RAIDO.param3.address.ToString();
                        radioSetting_LR24_P.chanModeComboBox.SelectedIndex = Skylink.G_RAIDO.param3.chan_mode;
                        radioSetting_LR24_P.radioUartRateComboBox.SelectedIndex = Skylink.G_RAIDO.param3.baudrate;
                        radioSetting_LR24_P.radioUsbRateComboBox.SelectedIndex = Skylink.G_RAIDO.param3.usb_baudrate;
                    }

                    // The displayed name is "LR24-P".
                    radioNameText.Text = "LR24-P";
                    softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "." +
                        Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "." + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                    hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "." +
                        (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                }
                else if (Skylink.G_HEARTBEAT.data.product_ver == (byte)Skylink.RADIO_TYPE.LR900)
                {
                    // The LR900 branch repeats the param2 pattern, with its own cached page.
                    if (radioSetting_LR900 == null)
                    {
                        radioSetting_LR900 = new RadioSetting_LR900();
                    }
                    radioSettingFrame.Navigate(radioSetting_LR900);

                    // The frequency box is disabled whenever the channel-mode index is not 0.
                    if (radioSetting_LR900.chanModeComboBox.SelectedIndex != 0)
                    {
                        radioSetting_LR900.radioFreqComboBox.IsEnabled = false;
                    }
                    else
                    {
                        radioSetting_LR900.radioFreqComboBox.IsEnabled = true;
                    }

                    // For LR900, USB baud rate is copied last, after chan_mode. Order has no
                    // effect within one copy.
                    if (Skylink.G_RAIDO.getParam2 == true)
                    {
                        Skylink.G_RAIDO.getParam2 = false;

                        radioSetting_LR900.radioWorkModeComboBox.SelectedIndex = Skylink.G_RAIDO.param2.mode;
                        radioSetting_LR900.radioAirRateComboBox.SelectedIndex = Skylink.G_RAIDO.param2.air_rate;
                        radioSetting_LR900.radioPowerComboBox.SelectedIndex = Skylink.G_RAIDO.param2.power;
                        radioSetting_LR900.radioFreqComboBox.SelectedIndex = Skylink.G_RAIDO.param2.channel;
                        radioSetting_LR900.radioAddrTextBox.Text = Skylink.G_RAIDO.param2.address.ToString();
                        radioSetting_LR900.radioUartRateComboBox.SelectedIndex = Skylink.G_RAIDO.param2.baudrate;
                        radioSetting_LR900.chanModeComboBox.SelectedIndex = Skylink.G_RAIDO.param2.chan_mode;
                        radioSetting_LR900.radioUsbRateComboBox.SelectedIndex = Skylink.G_RAIDO.param2.usb_baudrate;
                    }

                    // The displayed name is "LR900".
                    radioNameText.Text = "LR900";
                    softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "." +
                        Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "." + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                    hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "." +
                        (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                }
                else if (Skylink.G_HEARTBEAT.data.product_ver == (byte)Skylink.RADIO_TYPE.LR86)
                {
                    // The enum value LR86 selects the RadioSetting_LR868 page, and the name shown
                    // is "LR868-F".
                    if (radioSetting_LR868 == null)
                    {
                        radioSetting_LR868 = new RadioSetting_LR868();
                    }
                    radioSettingFrame.Navigate(radioSetting_LR868);

                    // The channel-mode rule here is the same as on the other LR pages.
                    if (radioSetting_LR868.chanModeComboBox.SelectedIndex != 0)
                    {
                        radioSetting_LR868.radioFreqComboBox.IsEnabled = false;
                    }
                    else
                    {
                        radioSetting_LR868.radioFreqComboBox.IsEnabled = true;
                    }

                    // LR868 takes its values from the shared param2 block.
                    if (Skylink.G_RAIDO.getParam2 == true)
                    {
                        Skylink.G_RAIDO.getParam2 = false;

                        radioSetting_LR868.radioWorkModeComboBox.SelectedIndex = Skylink.G_RAIDO.param2.mode;
                        radioSetting_LR868.radioAirRateComboBox.SelectedIndex = Skylink.G_RAIDO.param2.air_rate;
                        radioSetting_LR868.radioPowerComboBox.SelectedIndex = Skylink.G_RAIDO.param2.power;
                        radioSetting_LR868.radioFreqComboBox.SelectedIndex = Skylink.G_RAIDO.param2.channel;
                        radioSetting_LR868.radioAddrTextBox.Text = Skylink.G_RAIDO.param2.address.ToString();
                        radioSetting_LR868.radioUartRateComboBox.SelectedIndex = Skylink.G_RAIDO.param2.baudrate;
                        radioSetting_LR868.chanModeComboBox.SelectedIndex = Skylink.G_RAIDO.param2.chan_mode;
                        radioSetting_LR868.radioUsbRateComboBox.SelectedIndex = Skylink.G_RAIDO.param2.usb_baudrate;
                    }

                    // The displayed name is "LR868-F".
                    radioNameText.Text = "LR868-F";
                    softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "." +
                        Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "." + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                    hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "." +
                        (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                }
                else if (Skylink.G_HEARTBEAT.data.product_ver == (byte)Skylink.RADIO_TYPE.MSTAR24_TX)
                {
                    // MSTAR24_TX reads param4 and applies index offsets. Neither MSTAR branch
                    // toggles the frequency box from the channel mode.
                    if (radioSetting_MSTAR24_TX == null)
                    {
                        radioSetting_MSTAR24_TX = new RadioSetting_MSTAR24_TX();
                    }
                    radioSettingFrame.Navigate(radioSetting_MSTAR24_TX);

                    // getParam4 is shared with the MSTAR24_RX_F4 branch. Whichever of the two
                    // models is current consumes it.
                    if (Skylink.G_RAIDO.getParam4 == true)
                    {
                        Skylink.G_RAIDO.getParam4 = false;

                        // The air-rate list starts at value 2, so 2 selects index 0 and 3 selects
                        // index 1. A value of 1 would give -1, which for a WPF selector means no
                        // selection.
                        radioSetting_MSTAR24_TX.radioAirRateComboBox.SelectedIndex = Skylink.G_RAIDO.param4.air_rate - 2;
                        radioSetting_MSTAR24_TX.radioPowerComboBox.SelectedIndex = Skylink.G_RAIDO.param4.power;
                        radioSetting_MSTAR24_TX.radioFreqComboBox.SelectedIndex = Skylink.G_RAIDO.param4.channel;              
                        radioSetting_MSTAR24_TX.radioAddrTextBox.Text = Skylink.G_RAIDO.param4.address.ToString();
                        radioSetting_MSTAR24_TX.chanModeComboBox.SelectedIndex = Skylink.G_RAIDO.param4.chan_mode;                       
                        // The slave-count list starts at one slave, so a slave_number of 4 selects
                        // index 3.
                        radioSetting_MSTAR24_TX.slaveNumComboBox.SelectedIndex = Skylink.G_RAIDO.param4.slave_number-1;
                    }

                    // This model is displayed as "MSTAR24-BASE".
                    radioNameText.Text = "MSTAR24-BASE";
                    softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "." +
                        Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "." + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                    hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "." +
                        (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                }
                else if (Skylink.G_HEARTBEAT.data.product_ver == (byte)Skylink.RADIO_TYPE.MSTAR24_RX_F4)
                {
                    // The RX_F4 receiver uses param4 as well, but with no offsets: air_rate and
                    // slave_seq are used directly as indexes, unlike in the TX branch.
                    if (radioSetting_MSTAR24_RX_F == null)
                    {
                        radioSetting_MSTAR24_RX_F = new RadioSetting_MSTAR24_RX_F();
                    }
                    radioSettingFrame.Navigate(radioSetting_MSTAR24_RX_F);

                    // This branch clears the same getParam4 flag the TX branch uses, so a block is
                    // applied by whichever MSTAR page is current.
                    if (Skylink.G_RAIDO.getParam4 == true)
                    {
                        Skylink.G_RAIDO.getParam4 = false;

                        radioSetting_MSTAR24_RX_F.radioWorkModeComboBox.SelectedIndex = Skylink.G_RAIDO.param4.mode;
                        radioSetting_MSTAR24_RX_F.radioAirRateComboBox.SelectedIndex = Skylink.G_RAIDO.param4.air_rate;
                        radioSetting_MSTAR24_RX_F.radioPowerComboBox.SelectedIndex = Skylink.G_RAIDO.param4.power;
                        radioSetting_MSTAR24_RX_F.radioFreqComboBox.SelectedIndex = Skylink.G_RAIDO.param4.channel;
                        radioSetting_MSTAR24_RX_F.radioAddrTextBox.Text = Skylink.G_RAIDO.param4.address.ToString();
                        radioSetting_MSTAR24_RX_F.chanModeComboBox.SelectedIndex = Skylink.G_RAIDO.param4.chan_mode;
                        // slave_seq is used as the index as it is, with no minus-one shift like
                        // the one applied to slave_number above.
                        radioSetting_MSTAR24_RX_F.slaveSeqComboBox.SelectedIndex = Skylink.G_RAIDO.param4.slave_seq;
                        radioSetting_MSTAR24_RX_F.radioUartRateComboBox.SelectedIndex = Skylink.G_RAIDO.param4.baudrate;
                        radioSetting_MSTAR24_RX_F.radioUsbRateComboBox.SelectedIndex = Skylink.G_RAIDO.param4.usb_baudrate;
                    }

                    // The displayed name is "MSTAR24-RX-F".
                    radioNameText.Text = "MSTAR24-RX-F";
                    softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "." +
                        Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "." + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                    hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "." +
                        (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                }
                else if (Skylink.G_HEARTBEAT.data.product_ver == (byte)Skylink.RADIO_TYPE.TRS)
                {
                    // needGetParam2 is raised only when the TRS page is first created. Since the
                    // field is kept for the window's lifetime, a TRS heartbeat seen later in the
                    // same window does not raise it again.
                    if (radioSetting_TRS == null)
                    {
                        radioSetting_TRS = new RadioSetting_TRS();
                        Skylink.G_RAIDO.needGetParam2 = true;
                    }
                    radioSettingFrame.Navigate(radioSetting_TRS);

                    // The address box is disabled on every tick, so it stays read-only whatever
                    // the page itself does. It is still filled from param2 below.
                    radioSetting_TRS.radioAddrTextBox.IsEnabled = false;

                    if (Skylink.G_RAIDO.getParam2 == true)
                    {
                        Skylink.G_RAIDO.getParam2 = false;

                        // TRS copies only air rate, power and address from param2. The other
                        // param2 fields are cleared along with the flag without being shown.
                        radioSetting_TRS.radioAirRateComboBox.SelectedIndex = Skylink.G_RAIDO.param2.air_rate;
                        radioSetting_TRS.radioPowerComboBox.SelectedIndex = Skylink.G_RAIDO.param2.power;
                        radioSetting_TRS.radioAddrTextBox.Text = Skylink.G_RAIDO.param2.address.ToString();
                    }

                    // The displayed name is "TRS".
                    radioNameText.Text = "TRS";
                    softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "." +
                        Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "." + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                    hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "." +
                        (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                }
            }
            
        }

        /// <summary>
        /// The timer is stopped before base.OnClosing raises the Closing event, so ticks stop
        /// writing to controls as closing begins. If a Closing handler sets e.Cancel, the window
        /// stays open with its timer stopped.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            uiUpdateTimer.Stop();
            base.OnClosing(e);
        }
    }
}
