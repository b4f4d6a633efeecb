/*
 * A settings window for a range sensor that works only through shared static state in Skylink. A
 * 100 ms DispatcherTimer polls that state on every tick. When G_RANGE_SENSOR.getParam1 is set, the
 * tick clears the flag and copies param1 into the controls. On every tick it also enables or
 * disables controls according to the product_ver from the last heartbeat. Neither button talks to
 * the device: Read sets needGetParam1, and Write checks the text fields, fills param1 and sets
 * needSetParam1. Closing the window stops the timer.
 */
using System.ComponentModel;
using System.Windows;

namespace SkyAssistant.Views.Setup
{
    public partial class Setup_RangeSensor : Window
    {
        //WINDOW创建之后，创建定时器
        private System.Windows.Threading.DispatcherTimer uiUpdateTimer = new System.Windows.Threading.DispatcherTimer();

        /// <summary>
        /// 构造函数
        /// </summary>
        public Setup_RangeSensor()
        {
            // The tick handler touches the named controls, which exist only after
            // InitializeComponent, so this call comes before the timer is started.
            InitializeComponent();
            InitUiUpdateTimer();
        }

        /// <summary>
        /// 
        /// 用于UI制服中实时数据更新， 由WINDOW窗口创建之后创建
        /// 
        /// </summary>
        private void InitUiUpdateTimer()
        {
            // With a 100 ms period, the controls show newly received parameters or a changed
            // heartbeat within about one tick.
            uiUpdateTimer.Interval = new System.TimeSpan(0, 0, 0, 0, 100);
            uiUpdateTimer.IsEnabled = true;
            // DispatcherTimer raises Tick on the window's UI thread, so the handler can set
            // controls directly without marshalling.
            uiUpdateTimer.Tick += new System.EventHandler(uiUpdate_ISR);
            uiUpdateTimer.Start();
        }

        /// <summary>
        /// 
        /// UI窗口更新中断函数， 此为窗口UI实时更新， 更新周期为100ms
        /// 
        /// 主要更新原则：
        /// 
        /// 1. 仅更新界面展示而不会影响配置参数的部分， 可使用实时更新
        /// 2. 涉及配置参数更新的部分， 因为涉及客户对其配置， 不能使用实时更新
        /// 
        /// </summary>
        private void uiUpdate_ISR(object sender, System.EventArgs e)
        {
            //更新配置窗口
            SetupWinUpdate();
        }

        /// <summary>
        /// 
        /// 配置窗口更新函数
        /// 
        /// </summary>
        private void SetupWinUpdate()
        {
            //参数1接收完毕
            if(Skylink.G_RANGE_SENSOR.getParam1)
            {
                //接收完毕， 清除标志位
                Skylink.G_RANGE_SENSOR.getParam1 = false;
                //更新组件选项
                rangeSensorProtocolComboBox.SelectedIndex = Skylink.G_RANGE_SENSOR.param1.protocol;
                rangeSensorOrientationComboBox.SelectedIndex = Skylink.G_RANGE_SENSOR.param1.orientation; 
                flowScaleTextBox.Text = Skylink.G_RANGE_SENSOR.param1.flow_scale.ToString();
                mavSysIDTextBox.Text = Skylink.G_RANGE_SENSOR.param1.mav_sys_id.ToString();
                mavCompIDTextBox.Text = Skylink.G_RANGE_SENSOR.param1.mav_comp_id.ToString();

                // Only MT_01 and MT_15 fill the TOF-specific boxes, and MTF_02 fills only the
                // interface box. For any other product these boxes keep whatever they showed
                // before. The single | on two bools gives the same result as ||.
                if (((Skylink.G_HEARTBEAT.data.product_ver == (byte)Skylink.PRODUCT_ID_RANGE_SENSOR.MT_01) | (Skylink.G_HEARTBEAT.data.product_ver == (byte)Skylink.PRODUCT_ID_RANGE_SENSOR.MT_15)))
                {
                    rangeSensorIDComboBox.SelectedIndex = Skylink.G_RANGE_SENSOR.param1.tof_id;
                    rangeSensorFreqComboBox.SelectedIndex = Skylink.G_RANGE_SENSOR.param1.tof_freq;
                    rangeSensorTofOrientComboBox.SelectedIndex = Skylink.G_RANGE_SENSOR.param1.rngfnd_orient;
                    rangeSensorInterfaceComboBox.SelectedIndex = Skylink.G_RANGE_SENSOR.param1.interface_type;
                    rangeSensorInquireModeComboBox.SelectedIndex = Skylink.G_RANGE_SENSOR.param1.inquire_mode;
                }
                else if((Skylink.G_HEARTBEAT.data.product_ver == (byte)Skylink.PRODUCT_ID_RANGE_SENSOR.MTF_02))
                {
                    rangeSensorInterfaceComboBox.SelectedIndex = Skylink.G_RANGE_SENSOR.param1.interface_type;
                }

            }

            // This switch runs on every tick, not only after a read, so the enabled states follow
            // the current heartbeat. A product_ver matching none of the cases leaves every
            // control's enabled state as it was.
            switch(Skylink.G_HEARTBEAT.data.product_ver)
            {
                case (byte)Skylink.PRODUCT_ID_RANGE_SENSOR.MTF_01:
                    rangeSensorOrientationComboBox.IsEnabled = true;
                    flowScaleTextBox.IsEnabled = true;
                    rangeSensorIDComboBox.IsEnabled = false;
                    rangeSensorFreqComboBox.IsEnabled = false;
                    rangeSensorTofOrientComboBox.IsEnabled = false;
                    rangeSensorInterfaceComboBox.IsEnabled = false;
                    rangeSensorInquireModeComboBox.IsEnabled = false;
                    // The firmware version is folded into one number as high + mid/10 + low/100,
                    // e.g. 1.0.6 gives 1.06, which passes, and 1.0.4 gives 1.04, which fails.
                    if((Skylink.G_HEARTBEAT.data.software_ver_high + Skylink.G_HEARTBEAT.data.software_ver_mid * 0.1f + Skylink.G_HEARTBEAT.data.software_ver_low * 0.01f) > 1.05f)
                    {
                        mavCompIDTextBox.IsEnabled = true;
                    }
                    else
                    {
                        mavCompIDTextBox.IsEnabled = false;
                    }
                    break;
                case (byte)Skylink.PRODUCT_ID_RANGE_SENSOR.MTF_02:
                    rangeSensorOrientationComboBox.IsEnabled = true;
                    flowScaleTextBox.IsEnabled = true;
                    rangeSensorIDComboBox.IsEnabled = false;
                    rangeSensorFreqComboBox.IsEnabled = false;
                    rangeSensorTofOrientComboBox.IsEnabled = false;
                    rangeSensorInterfaceComboBox.IsEnabled = true;
                    rangeSensorInquireModeComboBox.IsEnabled = false;
                    // MTF_02 uses a lower threshold than MTF_01, so firmware 1.0.5 (1.05) enables
                    // the component ID field here.
                    if ((Skylink.G_HEARTBEAT.data.software_ver_high + Skylink.G_HEARTBEAT.data.software_ver_mid * 0.1f + Skylink.G_HEARTBEAT.data.software_ver_low * 0.01f) > 1.04f)
                    {
                        mavCompIDTextBox.IsEnabled = true;
                    }
                    else
                    {
                        mavCompIDTextBox.IsEnabled = false;
                    }
                    break;
                case (byte)Skylink.PRODUCT_ID_RANGE_SENSOR.MT_01:
                case (byte)Skylink.PRODUCT_ID_RANGE_SENSOR.MT_15:
                    // This branch does not set mavCompIDTextBox, so the box keeps the enabled
                    // state it had before.
                    rangeSensorOrientationComboBox.IsEnabled = false;
                    flowScaleTextBox.IsEnabled = false;
                    rangeSensorIDComboBox.IsEnabled = true;
                    rangeSensorFreqComboBox.IsEnabled = true;
                    rangeSensorTofOrientComboBox.IsEnabled = true;
                    rangeSensorInterfaceComboBox.IsEnabled = true;
                    rangeSensorInquireModeComboBox.IsEnabled = true;
                    break;
            }

        }

        /// <summary>
        /// 
        /// 【读按键】组件处理函数
        /// 
        /// </summary>
        private void setup_range_sensor_ReadButton_Click(object sender, RoutedEventArgs e)
        {
            // Only a request is raised here. The controls change later, on the tick that finds
            // getParam1 set.
            Skylink.G_RANGE_SENSOR.needGetParam1 = true;
        }

        /// <summary>
        /// 
        /// 【写按键】组件处理函数
        /// 
        /// </summary>
        private void setup_range_sensor_WriteButton_Click(object sender, RoutedEventArgs e)
        {
            int tempParam;
            int flowScaleParam, sysIDParam, compIDParam;
            // All three fields must parse as integers, or the handler returns before anything in
            // param1 is changed, including the combo-box values below.
            if (!int.TryParse(flowScaleTextBox.Text, out flowScaleParam) || !int.TryParse(mavSysIDTextBox.Text, out sysIDParam) || !int.TryParse(mavCompIDTextBox.Text, out compIDParam))
            {
                return;
            }

            // With nothing selected, SelectedIndex is -1, and the byte cast turns it into 255.
            Skylink.G_RANGE_SENSOR.param1.protocol = (byte)rangeSensorProtocolComboBox.SelectedIndex;
            Skylink.G_RANGE_SENSOR.param1.orientation = (byte)rangeSensorOrientationComboBox.SelectedIndex;

            // Empty or non-numeric text makes the handler return above. The ushort cast wraps first,
            // e.g. 70000 gives 4464 and -1 gives 65535, and the checks below then hold the value
            // to 1..10000.
            Skylink.G_RANGE_SENSOR.param1.flow_scale = (ushort)flowScaleParam;

            if (Skylink.G_RANGE_SENSOR.param1.flow_scale == 0)
            {
                Skylink.G_RANGE_SENSOR.param1.flow_scale = 1;
            }

            if (Skylink.G_RANGE_SENSOR.param1.flow_scale >= 10000)
            {
                Skylink.G_RANGE_SENSOR.param1.flow_scale = 10000;
            }

            // A system ID outside 1..255 is replaced with 1 instead of being clamped, e.g. 0 and
            // 300 both give 1.
            tempParam = sysIDParam;
            if (tempParam < 1)
            {
                Skylink.G_RANGE_SENSOR.param1.mav_sys_id = 1;
            }
            else if(tempParam > 255)
            {
                Skylink.G_RANGE_SENSOR.param1.mav_sys_id = 1;
            }
            else
            {
                Skylink.G_RANGE_SENSOR.param1.mav_sys_id = (byte)tempParam;
            }

            tempParam = compIDParam;

            // The component ID is stored only if it is 1, 25..67 or 69..99. Any other value, e.g.
            // 68 or 100, leaves the previous mav_comp_id in param1 unchanged. The value is read
            // even when the box is disabled.
            if (tempParam == 1)
            {
                Skylink.G_RANGE_SENSOR.param1.mav_comp_id = (byte)tempParam;
            }
            else if ((tempParam >= 25) && (tempParam <= 67))
            {
                Skylink.G_RANGE_SENSOR.param1.mav_comp_id = (byte)tempParam;
            }
            else if((tempParam >= 69) && (tempParam <= 99))
            {
                Skylink.G_RANGE_SENSOR.param1.mav_comp_id = (byte)tempParam;
            }


            // The device-specific fields are written back only for the same products whose fields
            // were filled in on read. For other products, those param1 values stay as they were.
            if (((Skylink.G_HEARTBEAT.data.product_ver == (byte)Skylink.PRODUCT_ID_RANGE_SENSOR.MT_01) | (Skylink.G_HEARTBEAT.data.product_ver == (byte)Skylink.PRODUCT_ID_RANGE_SENSOR.MT_15)))
            {
                Skylink.G_RANGE_SENSOR.param1.tof_id = (byte)rangeSensorIDComboBox.SelectedIndex;
                Skylink.G_RANGE_SENSOR.param1.tof_freq = (byte)rangeSensorFreqComboBox.SelectedIndex;
                Skylink.G_RANGE_SENSOR.param1.rngfnd_orient = (byte)rangeSensorTofOrientComboBox.SelectedIndex;
                Skylink.G_RANGE_SENSOR.param1.interface_type = (byte)rangeSensorInterfaceComboBox.SelectedIndex;
                Skylink.G_RANGE_SENSOR.param1.inquire_mode = (byte)rangeSensorInquireModeComboBox.SelectedIndex;
            }
            else if ((Skylink.G_HEARTBEAT.data.product_ver == (byte)Skylink.PRODUCT_ID_RANGE_SENSOR.MTF_02))
            {
                Skylink.G_RANGE_SENSOR.param1.interface_type = (byte)rangeSensorInterfaceComboBox.SelectedIndex;
            }

            // The request flag is raised only after every field of param1 has been updated, so the
            // new values are already in place when the flag is seen.
            Skylink.G_RANGE_SENSOR.needSetParam1 = true;
        }

        /// <summary>
        /// 
        /// 关闭窗口函数
        /// 
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Stopping the timer first ends the polling of shared state and the updates to this
            // window's controls once it closes.
            uiUpdateTimer.Stop();
            base.OnClosing(e);
        }
    }
}
