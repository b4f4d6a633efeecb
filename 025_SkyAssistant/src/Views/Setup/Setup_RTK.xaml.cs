using System.ComponentModel;
using System.Windows;

namespace SkyAssistant.Views.Setup
{
    public partial class Setup_RTK : Window
    {
        //WINDOW创建之后，创建定时器
        private System.Windows.Threading.DispatcherTimer uiUpdateTimer = new System.Windows.Threading.DispatcherTimer();

        /// <summary>
        /// 构造函数
        /// </summary>
        public Setup_RTK()
        {
            // The timer starts after InitializeComponent because every tick writes the named
            // controls.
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
            uiUpdateTimer.Interval = new System.TimeSpan(0, 0, 0, 0, 100);
            uiUpdateTimer.IsEnabled = true;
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
            if(Skylink.G_RTK.getParam1)
            {
                //接收完毕， 清除标志位
                Skylink.G_RTK.getParam1 = false;
                //更新组件选项
                rtkFreqComboBox.SelectedIndex = Skylink.G_RTK.param1.channel;
                // Filled only once per reply, as the flag is cleared above, so user edits survive
                // later ticks.
                rtkAddrTextBox.Text = Skylink.G_RTK.param1.address.ToString();
            }
        }

        /// <summary>
        /// 
        /// 【读按键】组件处理函数
        /// 
        /// </summary>
        private void setup_rtk_ReadButton_Click(object sender, RoutedEventArgs e)
        {
            // Only raises the request flag. The fields refresh on a later tick once getParam1 is
            // set.
            Skylink.G_RTK.needGetParam1 = true;
        }

        /// <summary>
        /// 
        /// 【写按键】组件处理函数
        /// 
        /// </summary>
        private void setup_rtk_WriteButton_Click(object sender, RoutedEventArgs e)
        {
            int address;
            if(!int.TryParse(rtkAddrTextBox.Text, out address))
            {
                return;
            }

            // With no selection SelectedIndex is -1, which the byte cast turns into 255.
            Skylink.G_RTK.param1.channel = (byte)rtkFreqComboBox.SelectedIndex; 
            // Empty or non-numeric text returns above and leaves the parameters untouched. The
            // ushort cast wraps, e.g. -1 gives 65535, so the zero check below only catches 0. The
            // result always ends in 1..60000.
            Skylink.G_RTK.param1.address = (ushort)address;

            if(Skylink.G_RTK.param1.address <= 0)
            {
                Skylink.G_RTK.param1.address = 1;
            }

            if(Skylink.G_RTK.param1.address > 60000)
            {
                Skylink.G_RTK.param1.address = 60000;
            }

            Skylink.G_RTK.needSetParam1 = true;
        }

        /// <summary>
        /// 
        /// 关闭窗口函数
        /// 
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Stopped here, or the dispatcher keeps the timer ticking after close.
            uiUpdateTimer.Stop();
            base.OnClosing(e);
        }
    }
}
