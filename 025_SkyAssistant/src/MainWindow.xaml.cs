/*
 * Runs the main window of a serial-port tool that talks to sensor and radio modules over a framed
 * link protocol. Incoming bytes take two paths: the serial event decodes them with SkylinkDecode,
 * and it also queues them in a locked buffer that a short-lived thread copies into the console
 * window. A background thread started in the constructor wakes about every 10 ms and sends at most
 * one link message, chosen from request flags that the setup and radio windows raise in the shared
 * Skylink state. A 100 ms UI timer reads the decoded state back out to show module identity, live
 * readings and command acknowledgements, while a 10 ms chart timer appends samples to the series
 * built for the detected module type. Status and error lines all go to the message box through
 * Information and Alert, which touch a WPF control and so must run on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Threading;
using System.Diagnostics;
using System.IO.Ports;
using System.Windows.Interop;
using SciChart.Charting;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.ViewportManagers;
using SciChart.Data.Model;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Framework;
using SciChart.Charting.Visuals;
using SciChart.Charting.Model.DataSeries;
using SciChart.Core.Extensions;
using System.Windows.Threading;
using SciChart.Charting.Visuals.PointMarkers;
using System.Runtime.InteropServices;

namespace SkyAssistant
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {


        //用于创建线程锁的辅助对象
        private static readonly object locker = new object();

        //信息提示计数器
        private static uint infoCnt = 0;
        //警告提示计数器
        private static uint alertCnt = 0;

        /// <summary>
        /// Byte count at which SerialPort_DataReceived hands the shared buffer straight to a
        /// display thread. Below it, display waits for the check timer: 70 bytes arriving in one
        /// event are shown at once, while 10 bytes wait up to TIMEOUT.
        /// </summary>
        private const int THRESH_VALUE = 64;                              //阈值

        /// <summary>
        /// Filled on the serial event thread and copied out by ReceivedDataHandler, both under
        /// locker.
        /// </summary>
        private List<byte> receiveBuffer = new List<byte>();            //接收数据缓冲
        /// <summary>
        /// Starts true so the first received chunk replaces whatever is in the buffer.
        /// ReceivedDataHandler sets it after copying, and the next DataReceived clears the buffer
        /// before appending, so copied bytes are not shown a second time.
        /// </summary>
        private bool shouldClear = true;                                //应该清除接受数据缓冲

        /// <summary>
        /// Running total of received bytes actually appended to the console text box; it only
        /// grows.
        /// </summary>
        private int textBoxLength;                                      //文本框数据长度

        /// <summary>
        /// One port object serves the whole window lifetime: Open and Close reuse it, and
        /// ConfigurePort rewrites its settings before each open.
        /// </summary>
        SerialPort serialPort = new SerialPort();                       //串口对象

        /// <summary>
        /// Makes FindPorts select the first port only on the first scan that finds any, so later
        /// rescans leave the user's choice alone.
        /// </summary>
        private bool firstFindPort = true;                              //首次查找端口请求
        /// <summary>
        /// Set by OpenPort and cleared by ClosePort. FindPort_Tick uses it to spot a port that
        /// reports closed although the app never closed it.
        /// </summary>
        private bool portOpenFlag = false;                              //记录串口是否打开
        DispatcherTimer checkTimer = new DispatcherTimer();             //串口数据处理定时器

        /// <summary>
        /// Appended to every send in character mode, so typed text goes out ending in a carriage
        /// return. Hex mode sends only the parsed bytes.
        /// </summary>
        string appendContent = "\r";                                  //默认附加自动发送数据内容

        DispatcherTimer clockTimer = new DispatcherTimer();             //系统时钟定时器

        /// <summary>
        /// Stays off until AutoSendData starts it with the console's interval. ClosePort and a
        /// failed send both stop it.
        /// </summary>
        DispatcherTimer autoSendDataTimer = new DispatcherTimer();      //串口自动发送数据定时器
        /// <summary>
        /// Read by SerialPortWrite to decide how the send box text becomes bytes; only SetSendMode
        /// changes it.
        /// </summary>
        SendMode sendMode = SendMode.Character;                         //数据发送模式

        /// <summary>
        /// Check timer interval in milliseconds: a chunk shorter than THRESH_VALUE is shown once
        /// 300 ms pass without another DataReceived restarting the timer.
        /// </summary>
        private const int TIMEOUT = 300;                                //超时时间

        /// <summary>
        /// Null until the console button is first pressed. ReceivedDataHandler and uiUpdate_ISR
        /// check for null; the send paths reach it through the console's own delegates.
        /// </summary>
        SkyAssistant.Views.Connect.Console console_view;

        /// <summary>
        /// Shared x value for both sensor charts. It is never reset, so a chart rebuilt after a
        /// type switch continues from the current count.
        /// </summary>
        private int sampleIndex = 0;

        DispatcherTimer findPortTimer = new DispatcherTimer();          //端口查找定时器

        /// <summary>
        /// Each page is built lazily on the first switch to its module type and reused when the
        /// frame navigates back to it.
        /// </summary>
        private SkyAssistant.Views.MainData.OpticalFlowView opticalFlowView;
        private SkyAssistant.Views.MainData.RangeSensorView rangeSensorView;
        /* Window隐藏最大化按钮 */
        [DllImport("user32.dll")]
        static extern int SetWindowLong(IntPtr hWnd, int nIndex, int dwNewLong);

        /// <summary>
        /// Pairs with SetWindowLong in Window_SourceInitialized, which reads the style bits before
        /// clearing one.
        /// </summary>
        [DllImport("user32.dll")]
        static extern int GetWindowLong(IntPtr hWnd, int nIndex);

        /// <summary>
        /// Win32 index for the basic window style word; WS_MAXIMIZEBOX is the bit that shows the
        /// maximize button.
        /// </summary>
        private const int GWL_STYLE = -16; //编辑窗口样式
        private const int WS_MAXIMIZEBOX = 0x10000;  //最大化

        #region============获取系统时间(毫秒)========================================================================================
        /// <summary>
        /// Milliseconds since system start as a 32-bit value, so it wraps after about 49.7 days;
        /// used as the heartbeat timestamp.
        /// </summary>
        [DllImport("kernel32")]
        private static extern uint GetTickCount(); //声明外部函数
        #endregion=========================================================================================================================


        /// <summary>
        /// Each setup window exists at most once at a time. Its Closed handler sets the field back
        /// to null, so the next click creates a new window.
        /// </summary>
        SkyAssistant.Views.Setup.Setup_RTK setup_rtk_view;
        SkyAssistant.Views.Setup.Setup_RangeSensor setup_range_sensor_view;
        SkyAssistant.Views.Radio.Radio radio_view;

        /// <summary>
        /// Number of points the scrolling viewport shows; xAxisWidth_TextChanged keeps it at 1 or
        /// more.
        /// </summary>
        int sciChartSize = 500;
        DispatcherTimer dataRefreshTimer;                               // chart refresh timer, replaced by each chart Init

        #region== 设备链路数据层相关函数 ========================
        /// <summary>
        /// Receives decoded frames by reference from SkylinkDecode.ParseChar, on the serial event
        /// thread.
        /// </summary>
        Skylink.SkylinkMsg skylinkMsg = new Skylink.SkylinkMsg();
        Skylink.SkylinkDecode skylinkDecode = new Skylink.SkylinkDecode();
        #endregion

        /// <summary>
        /// Drives uiUpdate_ISR every 100 ms on the UI thread.
        /// </summary>
        DispatcherTimer uiUpdateTimer = new DispatcherTimer();

        /// <summary>
        /// Counts SkylinkSendLoop calls; every 50th call raises the heartbeat request.
        /// </summary>
        private static int _cnt = 0;
        /// <summary>
        /// Frame sequence number; byte arithmetic wraps it from 255 back to 0.
        /// </summary>
        private static byte _seq = 0;

        /// <summary>
        /// Last module type and id announced in the message box. Both start at 0, so the first
        /// heartbeat with any nonzero type or id is announced.
        /// </summary>
        private static byte _product_type = 0;
        private static byte _product_id = 0;

        /// <summary>
        /// Module type the charts and data page were last built for. Because it starts at 0, the
        /// first reported nonzero type triggers a build.
        /// </summary>
        private static byte _chart_product_type = 0;

        /// <summary>
        /// Set in ModuleVersionUpdate just before ProductDetect logs them; both stay null until the
        /// first heartbeat is handled.
        /// </summary>
        private static string _product_type_str = null;
        private static string _product_name_str = null;
        /// <summary>
        /// Runs uartSend_ISR. It is a foreground thread, so it would keep the process alive if
        /// OnClosing did not abort it.
        /// </summary>
        Thread timerthread;

        #region== 多媒体定时器 =================================
        /// <summary>
        /// Millisecond clock polled by uartSend_ISR to pace the send loop. It is a 32-bit count and
        /// wraps.
        /// </summary>
        [DllImport("winmm")]
        private static extern uint timeGetTime();
        /// <summary>
        /// Raises the system timer resolution, here to 1 ms, so Thread.Sleep(1) in uartSend_ISR is
        /// not rounded up to the default tick. Each call needs a matching timeEndPeriod with the
        /// same value, which OnClosing makes.
        /// </summary>
        [DllImport("winmm")]
        private static extern void timeBeginPeriod(int t);
        [DllImport("winmm")]
        private static extern uint timeEndPeriod(int t);
        #endregion

        #region== 控件事件 ===================================
        /// <summary>
        /// Toggles the connection. The port and baud selectors are disabled while the port is open,
        /// so the settings shown match the open port. The icon changes only when the open or close
        /// succeeded.
        /// </summary>
        private void connect_button_Click(object sender, RoutedEventArgs e)
        {
            if (serialPort.IsOpen)
            {
                try
                {
                    // ClosePort swallows its own errors and returns false, so on failure the port
                    // stays shown as connected.
                    if (ClosePort())
                    {
                        connect_button_image.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Themes/Icons/disconnected.png", UriKind.Relative));
                        portsComboBox.IsEnabled = true;
                        baudRateComboBox.IsEnabled = true;
                    }
                }
                catch
                {
                }
            }
            else
            {
                // OpenPort reads the port name and baud rate from the two combo boxes at this
                // moment.
                if (OpenPort())
                {
                    connect_button_image.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Themes/Icons/connected.png", UriKind.Relative));
                    portsComboBox.IsEnabled = false;
                    baudRateComboBox.IsEnabled = false;
                }
            }
        }
        #endregion

        #region== Timer Event ================================
        private void ClockTimer_Tick(object sender, EventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// Runs every second from findPortTimer. While the port is closed it refreshes the port
        /// list. If portOpenFlag is still set at that point, the port closed without ClosePort, for
        /// example when the device disappeared. ClosePort then runs once to reset the icon, unlock
        /// the selectors and clear the flag, so the user can reconnect.
        /// </summary>
        private void FindPort_Tick(object sender, EventArgs e)
        {
            if (!serialPort.IsOpen)    //如果串口端口没有打开
            {
                // Each rescan replaces ItemsSource; only the first-scan rule in FindPorts selects
                // an entry.
                FindPorts();          //执行查找端口事件

                if (portOpenFlag)              //如果串口最近已经打开过一次
                {
                    if(ClosePort())
                        connect_button_image.Source = new System.Windows.Media.Imaging.BitmapImage(new Uri("Themes/Icons/disconnected.png", UriKind.Relative));

                    portsComboBox.IsEnabled = true;
                    baudRateComboBox.IsEnabled = true;

                    // Clearing the flag here as well as in ClosePort stops the reset from
                    // repeating every tick when Close throws.
                    portOpenFlag = false;   //执行一次关闭端口操作，作为自动重启功能
                }
            }
        }
        #region== 自动发送数据定时任务 ===========================
        /// <summary>
        /// Called every auto-send interval. A failed send stops the timer, so the error is reported
        /// once instead of every tick.
        /// </summary>
        private void AutoSendDataTimer_Tick(object sender, EventArgs e)
        {
            if (!SendData())       //如果发送数据操作失败
            {
                StopAutoSendDataTimer();       //关闭串口自动发送数据定时器
            }
        }
        #endregion

        #region== 接收串口数据 ====================================
        /// <summary>
        /// SerialPort raises this on a worker thread, not the UI thread. It reads everything
        /// waiting, passes the bytes to the link decoder first, then queues them for console
        /// display.
        /// </summary>
        private void SerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            SerialPort p = sender as SerialPort;

            if (p != null)
            {
                // With ReceivedBytesThreshold at 1 this can be a single byte. An n of 0 gives an
                // empty array, and nothing is added.
                int n = p.BytesToRead;         //BytesToRead - 指示接收到的串行字节数
                byte[] buf = new byte[n];      //申明字节数组大小

                p.Read(buf, 0, n);             //读取缓冲区数据

                // Decoding happens on this thread, apart from the console path below, so module
                // data keeps flowing whether or not the console is open.
                skylinkDecode.ParseChar(ref skylinkMsg, buf);      //获取数据

                // The lock keeps the clear-and-append step from interleaving with
                // ReceivedDataHandler's copy-and-flag step.
                lock (locker)
                {
                    //  1，清空缓存区数据
                    if (shouldClear)
                    {
                        //2，重新添加数据
                        receiveBuffer.Clear();
                        shouldClear = false;
                    }

                    // After a pending clear, only bytes that arrived since the last copy
                    // accumulate here.
                    receiveBuffer.AddRange(buf);           //添加数据
                }


                // At 64 or more queued bytes a display thread starts at once and the check timer
                // is stopped. Example: three events of 30 bytes each leave 30 queued, then 60 with
                // the timer restarted each time, then 90, which starts a thread.
                if (receiveBuffer.Count >= THRESH_VALUE)        //如果缓冲区的数量超过阈值
                {
                    // The thread receives the shared list itself, not a copy; ReceivedDataHandler
                    // makes its own copy under locker.
                    Thread th = new Thread(ReceivedDataHandler);    //申明新线程
                    th.Start(receiveBuffer);                        //开始线程(参数为缓冲区中的数据)
                    StopCheckTimer();                               //关闭串口检查定时器
                }
                else
                {
                    // Fewer bytes than the threshold wait for CheckTimer_Tick, which shows them
                    // after TIMEOUT unless more data arrives first.
                    StartCheckTimer();                              //启动串口检查定时器
                }
            }
        }

        #region== Action ================================
        //5,核实是否缓冲区有数据未进行处理
        private void CheckTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so the tick acts once for each quiet period.
            StopCheckTimer();                                //关闭检查定时器

            // Only a short buffer is handed off here, because a buffer at the threshold already
            // got its own thread from SerialPort_DataReceived.
            if (receiveBuffer.Count < THRESH_VALUE)         //检查缓冲区大小,首次执行，buf的长度应该是=0
            {
                //开启新线程
                Thread th = new Thread(ReceivedDataHandler);
                // This thread also receives the shared list. If another handler already copied
                // these bytes, shouldClear is already set and this one returns without showing
                // anything.
                th.Start(receiveBuffer);                    //以参数传递启动线程，线程执行数据处理
            }
        }

        ///接收数据的线程
        private void ReceivedDataHandler(object obj)
        {
            //3,处理数据
            var recvBuffer = new List<byte>();          //新建接收缓冲字节数组

            lock (locker)            //加锁操作
            {
                // The shouldClear check keeps bytes from appearing twice when the threshold path
                // and the check timer both start a handler for the same data.
                if (!shouldClear)
                {
                    // The copy is taken under the lock, so the slower text formatting and UI
                    // append below run without holding it.
                    recvBuffer.AddRange((List<byte>)obj);   //添加数据到缓冲队列中
                    // Tells the next DataReceived to empty the shared buffer before appending, so
                    // bytes already copied here are not shown again. An empty copy leaves it
                    // unset, so the buffer is left as it was.
                    if (recvBuffer.Count > 0)
                    {
                        shouldClear = true;                 //清空缓存区的标志位
                    }
                }
            }

            if (recvBuffer.Count == 0)                  //获取接收buf,长度=0，结束线程
            {
                return;
            }

            if (console_view != null)
            {
                // Invoke blocks this worker until the UI thread has appended the text, because the
                // text box can only be touched on its dispatcher's thread.
                console_view.console_textbox.Dispatcher.Invoke(new Action(delegate
                {
                    // Bytes received while the console is hidden or receive display is off are
                    // dropped, not kept for later.
                    if (console_view.IsVisible && console_view.is_show_receive_data)
                    {
                        // BytesToText formats the bytes by the console's receive mode and uses the
                        // port's encoding for text.
                        console_view.console_textbox.AppendText(Utilities.BytesToText(recvBuffer, console_view.receive_mode, serialPort.Encoding));
                        console_view.console_textbox.ScrollToEnd();        //添加文本至控制台
                        textBoxLength += recvBuffer.Count;                 //计数器+bytes长度
                    }
                }));
            }

            recvBuffer.Clear();         //清空buffer
        }
        #endregion
        #endregion

        #region== 串口操作函数 ======================================
        /// <summary>
        /// Converts the text already in the send box into the new mode so it matches. A mode equal
        /// to the current one, or any unknown string, changes nothing. Text that is not valid hex
        /// stays as typed and the error is shown as an alert. Assumes console_view exists.
        /// </summary>
        public void SetSendMode(string mode)
        {
            switch (mode)
            {
                case "char":
                    if (this.sendMode != SendMode.Character)
                    {
                        this.sendMode = SendMode.Character;

                        try
                        {
                            console_view.consoleSendTextBox.Text = Utilities.ToSpecifiedText(console_view.consoleSendTextBox.Text, SendMode.Character, serialPort.Encoding);
                        }
                        catch (Exception ex)
                        {
                            Alert(ex.Message);
                        }
                    }
                    break;
                case "hex":
                    // No try block surrounds this conversion, so an exception from ToSpecifiedText
                    // goes to the caller.
                    if (this.sendMode != SendMode.Hex)
                    {
                        this.sendMode = SendMode.Hex;

                        console_view.consoleSendTextBox.Text = Utilities.ToSpecifiedText(console_view.consoleSendTextBox.Text, SendMode.Hex, serialPort.Encoding);
                    }
                    break;
                default:
                    return;
            }
        }
        //串口操作初始化
        private void InitSerialPort()
        {
            //串口数据接收回调函数
            serialPort.DataReceived += SerialPort_DataReceived;

            //初始化核实串口数据定时器
            InitCheckTimer();
        }

        //查找端口
        private void FindPorts()
        {
            //使用搜索端口函数，并且以之命名端口号
            portsComboBox.ItemsSource = SerialPort.GetPortNames();

            // An empty port list disables the selector. The next scan that finds a port enables it
            // again.
            if (portsComboBox.Items.Count > 0)              //如果端口数量 > 0
            {
                if (firstFindPort)                     //如果首次查找端口
                {
                    portsComboBox.SelectedIndex = 0;        //选择端口下拉菜单的第一个
                    firstFindPort = false;                  //首次查找端口请求置零
                }
                portsComboBox.IsEnabled = true;             //端口下拉菜单可操作
            }
            else
            {
                portsComboBox.IsEnabled = false;
            }
        }

        //打开端口
        private bool OpenPort()
        {
            bool success = false;
            // The port name is the combo box text, so an empty box returns false before any port
            // setting is changed.
            if (GetSelectedPortName() == "")
            {
                return false;                        //如果未选择端口，返回
            }
            
            // Settings are read from the UI on every open, so a changed baud selection takes
            // effect at the next connect.
            ConfigurePort();                    //配置串口参数

            try
            {
                serialPort.Open();              //打开串口
                // Dropping anything already buffered right after opening keeps stale driver data
                // from reaching the decoder and the console.
                serialPort.DiscardInBuffer();
                serialPort.DiscardOutBuffer();
                Information(string.Format("成功打开端口{0}, 波特率{1}。", serialPort.PortName, serialPort.BaudRate.ToString()));
                success = true;
                // Marks the port as opened by the app; FindPort_Tick relies on this to notice an
                // unexpected close.
                portOpenFlag = true;
            }
            catch (Exception ex)
            {
                // On failure, for example a port that is busy or gone, the exception message is
                // shown and the flag keeps its value.
                Alert(ex.Message);
            }

            return success;
        }

        //关闭端口
        private bool ClosePort()
        {
            bool success = false;
            try
            {
                // Auto-send is stopped before Close so its timer cannot try to write to a closed
                // port.
                StopAutoSendDataTimer();
                serialPort.Close();
                Information(string.Format("成功关闭端口{0}。", serialPort.PortName));
                portOpenFlag = false;
                success = true;
            }
            catch
            {

            }
            // Returns false if Close threw; portOpenFlag then keeps its old value.
            return success;
        }

        //设置串口参数
        private void ConfigurePort()
        {
            //load configure from UI
            serialPort.PortName = GetSelectedPortName();
            // GetSelectedBaudRate falls back to 115200 when the box does not hold a number.
            serialPort.BaudRate = GetSelectedBaudRate();
            // Framing is fixed at eight data bits, no parity and one stop bit, whatever the UI
            // shows.
            serialPort.Parity = Parity.None;
            serialPort.DataBits = 8;
            serialPort.StopBits = StopBits.One;

            //set received bytes threshold
            serialPort.ReceivedBytesThreshold = 1;
        }

        //获取选择的端口号
        private string GetSelectedPortName()
        {
            // Uses Text rather than SelectedItem, so the value is the displayed port name and is
            // empty when nothing is selected.
            return portsComboBox.Text;          //获取端口下拉菜单选择端口的文本信息
        }

        //获取选择的波特率
        private int GetSelectedBaudRate()
        {
            int baudrate = 115200;              //默认波特率115200
            // Any text that is not a whole number, empty text included, gives 115200; "9600" gives
            // 9600.
            if (!int.TryParse(baudRateComboBox.Text, out baudrate))
                baudrate = 115200;
            
            //转换为Int类型，如果转换成功输出baudrate
            return baudrate;
        }

        //获取选择的校验位
        private Parity GetSelectedParity()
        {
            return Parity.None;
        }

        //获取选择的数据位 - 默认8bit
        private int GetSelectedDataBits()
        {
            int dataBits = 8;

            return dataBits;
        }

        //获取选择的停止位
        private StopBits GetSelectedStopBits()
        {
            return StopBits.None;
        }

        /// <summary>
        /// Shared by the console's send button and the auto-send timer. Empty text is refused with
        /// an alert and false.
        /// </summary>
        public bool SendData()
        {
            string text = console_view.consoleSendTextBox.Text;
            if (String.IsNullOrEmpty(text))
            {
                Alert("要发送的内容不能为空！");
                return false;
            }
            // With auto-send ticked, the write runs with reporting off, so periodic sends do not
            // each add a message line. Otherwise the one-argument overload performs the write.
            return console_view.autoSendCheckBox.IsChecked == true ? SerialPortWrite(text, false) : SerialPortWrite(text);
        }

        //发送数据
        public void AutoSendData()
        {
            if (!SendData())
                return;

            // The first send happens immediately, and the timer starts only if it succeeded. A
            // closed port or bad hex therefore never leaves a timer running.
            StartAutoSendDataTimer(GetAutoSendDataInterval());
            Information("串口自动发送数据中...");
        }

        //获取自动发送数据的时间间隔
        private int GetAutoSendDataInterval()
        {
            int interval = 1000;
            // Surrounding whitespace is trimmed first. Anything that is still not a whole number
            // gives 1000 ms; " 250 " gives 250.
            if (!int.TryParse(console_view.autoSendIntervalTextBox.Text.Trim(), out interval))
                interval = 1000;
            return interval;
        }

        //Write - Serial Port
        private bool SerialPortWrite(string textData)
        {
            SerialPortWrite(textData, false);
            return false;
        }

        //发送告警信息
        private void Alert(string message)
        {
            // Alerts and info lines have separate counters, so "[ALERT][3]" is the third alert
            // however many info lines came between.
            alertCnt++;                                                                         //信息计数器自增
            messageTextBox.AppendText("[ALERT][" + alertCnt.ToString() + "]");      //告警信息首部
            messageTextBox.AppendText(message + "\r");                              //告警详细信息
            messageTextBox.ScrollToEnd();                                                       //滚动至下行
        }

        //发送提示信息
        private void Information(string message)
        {
            // Like Alert, this touches messageTextBox, so callers off the UI thread must go
            // through the dispatcher, as serialWrite does.
            infoCnt++;
            messageTextBox.AppendText("[INFO][" + infoCnt.ToString() + "]");
            messageTextBox.AppendText(message + "\r");
            messageTextBox.ScrollToEnd();                                       //个人认为这一行很重要，接受和增加文本框内容，没这个就得手动滚动看数据了
        }

        //Send - Serial Port
        private bool SerialPortWrite(string textData, bool reportEnable)
        {
            //检查串口状态
            if (serialPort == null)
            {
                return false;
            }

            // Sending on a closed port shows an alert instead of letting Write throw.
            if (!serialPort.IsOpen)
            {
                Alert("串口未打开，无法发送数据。");
                return false;
            }

            //发送串口数据
            try
            {
                if (sendMode == SendMode.Character)
                {
                    // Character mode writes the string in the port's encoding, followed by
                    // appendContent.
                    serialPort.Write(textData + appendContent);
                }
                else if (sendMode == SendMode.Hex)
                {
                    // Tokens are split on spaces with empty ones dropped, so "AA  01 ff" gives the
                    // three bytes 0xAA, 0x01, 0xFF.
                    string[] temps = textData.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    List<byte> Bytes = new List<byte>();

                    foreach (var item in temps)
                    {
                        // A token that is not hex, or is larger than 0xFF, throws here before
                        // anything is written, so a bad line sends nothing.
                        Bytes.Add(Convert.ToByte(item, 16));
                    }

                    serialPort.Write(Bytes.ToArray(), 0, Bytes.Count);
                }

                if (reportEnable)
                {
                    Information(string.Format("成功发送：{0}。", textData));
                }
            }
            catch (Exception e)
            {
                // Parse and write errors are both caught, shown, and reported as failure to the
                // caller.
                Alert(e.Message);
                return false;
            }

            return true;
        }

        //初始化检查定时器
        private void InitCheckTimer()
        {
            // The interval is 300 ms. The timer is wired here but stays off until StartCheckTimer.
            checkTimer.Interval = new TimeSpan(0, 0, 0, 0, TIMEOUT); //超时时间TIMEOUT = 300;
            checkTimer.IsEnabled = false;
            checkTimer.Tick += CheckTimer_Tick;
        }

        //开启检查定时器
        private void StartCheckTimer()
        {
            checkTimer.IsEnabled = true;
            checkTimer.Start();
        }

        //停止检查定时器
        private void StopCheckTimer()
        {
            checkTimer.IsEnabled = false;
            checkTimer.Stop();
        }

        //信息声明-> Timer对象
        /*时钟计时器*/
        //初始化时钟计数
        private void InitClockTimer()
        {
            clockTimer.Interval = new TimeSpan(0, 0, 1);                //时间间隔 - 设置为 1s 一次
            clockTimer.IsEnabled = true;
            clockTimer.Tick += ClockTimer_Tick;
            clockTimer.Start();
        }

        /*数据发送计时器*/
        //初始化自动发送数据定时器
        private void InitAutoSendDataTimer()
        {
            // The interval is not set here; StartAutoSendDataTimer sets it from the console box on
            // each start.
            autoSendDataTimer.IsEnabled = false;
            autoSendDataTimer.Tick += AutoSendDataTimer_Tick;
        }

        //开启自动发送数据定时器
        private void StartAutoSendDataTimer(int interval)
        {
            autoSendDataTimer.IsEnabled = true;
            //设置自动发送间隔 - 毫秒
            autoSendDataTimer.Interval = TimeSpan.FromMilliseconds(interval);
            autoSendDataTimer.Start();
        }

        //关闭自动发送数据定时器
        private void StopAutoSendDataTimer()
        {
            autoSendDataTimer.IsEnabled = false;
            autoSendDataTimer.Stop();
        }

        //启动端口查找定时器
        private void InitFindPortTimer()
        {
            // Rescans once per second so ports that appear or vanish show up without a manual
            // refresh.
            findPortTimer.Interval = new TimeSpan(0, 0, 1);               //时间间隔1s
            findPortTimer.IsEnabled = true;
            findPortTimer.Tick += FindPort_Tick;
            findPortTimer.Start();
        }
        #endregion

        #region== Skylink 数据收发部分代码 ===================================
        /// <summary>
        /// Called from uartSend_ISR about every 10 ms. The if-else chain sends at most one message
        /// per call, in a fixed priority: heartbeat, radio parameter reads and writes, radio reset,
        /// RTK, then range sensor. Each flag is cleared before its send, so a request is used once
        /// even if the write fails. Other raised flags wait for later calls; three pending requests
        /// go out over about 30 ms.
        /// </summary>
        public void SkylinkSendLoop()
        {
            // 心跳包
            if(Skylink.G_HEARTBEAT.needSend)
            {
                Skylink.G_HEARTBEAT.needSend = false;

                // _seq++ passes the current value and then advances it, so consecutive frames
                // carry 0, 1, 2 and so on, wrapping after 255.
                SkylinkSendHeartbeat(_seq++);
            }
            else if (Skylink.G_RAIDO.needGetParam1)
            {
                Skylink.G_RAIDO.needGetParam1 = false;

                SkylinkSendRadioCMD(_seq++, (UInt16)Skylink.RADIO_CMD.GET_PARAM1);
            }
            else if (Skylink.G_RAIDO.needSetParam1)
            {
                Skylink.G_RAIDO.needSetParam1 = false;

                SkylinkSendRadioCMD(_seq++, (UInt16)Skylink.RADIO_CMD.SET_PARAM1);
            }
            else if (Skylink.G_RAIDO.needGetParam2)
            {
                Skylink.G_RAIDO.needGetParam2 = false;

                SkylinkSendRadioCMD(_seq++, (UInt16)Skylink.RADIO_CMD.GET_PARAM2);
            }
            else if (Skylink.G_RAIDO.needSetParam2)
            {
                Skylink.G_RAIDO.needSetParam2 = false;

                SkylinkSendRadioCMD(_seq++, (UInt16)Skylink.RADIO_CMD.SET_PARAM2);
            }
            else if (Skylink.G_RAIDO.needGetParam3)
            {
                Skylink.G_RAIDO.needGetParam3 = false;

                SkylinkSendRadioCMD(_seq++, (UInt16)Skylink.RADIO_CMD.GET_PARAM3);
            }
            else if (Skylink.G_RAIDO.needSetParam3)
            {
                Skylink.G_RAIDO.needSetParam3 = false;

                SkylinkSendRadioCMD(_seq++, (UInt16)Skylink.RADIO_CMD.SET_PARAM3);
            }
            else if (Skylink.G_RAIDO.needGetParam4)
            {
                Skylink.G_RAIDO.needGetParam4 = false;

                SkylinkSendRadioCMD(_seq++, (UInt16)Skylink.RADIO_CMD.GET_PARAM4);
            }
            else if (Skylink.G_RAIDO.needSetParam4)
            {
                Skylink.G_RAIDO.needSetParam4 = false;

                SkylinkSendRadioCMD(_seq++, (UInt16)Skylink.RADIO_CMD.SET_PARAM4);
            }
            else if (Skylink.G_RAIDO.needResetParam)
            {
                Skylink.G_RAIDO.needResetParam = false;

                SkylinkSendRadioCMD(_seq++, (UInt16)Skylink.RADIO_CMD.RESET_PARAM);
            }
            else if (Skylink.G_RTK.needGetParam1)
            {
                Skylink.G_RTK.needGetParam1 = false;

                SkylinkSendRtkCMD(_seq++, (UInt16)Skylink.RTK_CMD.GET_PARAM1);
            }
            else if (Skylink.G_RTK.needSetParam1)
            {
                Skylink.G_RTK.needSetParam1 = false;

                SkylinkSendRtkCMD(_seq++, (UInt16)Skylink.RTK_CMD.SET_PARAM1);
            }
            else if (Skylink.G_RANGE_SENSOR.needGetParam1)
            {
                Skylink.G_RANGE_SENSOR.needGetParam1 = false;

                SkylinkSendRangeSensorCMD(_seq++, (UInt16)Skylink.RANGE_SENSOR_CMD.GET_PARAM1);
            }
            else if (Skylink.G_RANGE_SENSOR.needSetParam1)
            {
                Skylink.G_RANGE_SENSOR.needSetParam1 = false;

                SkylinkSendRangeSensorCMD(_seq++, (UInt16)Skylink.RANGE_SENSOR_CMD.SET_PARAM1);
            }

            // At one call per 10 ms, the counter reaches a multiple of 50 about every 500 ms. The
            // request is raised only while heartbeats are enabled, and it goes out on the next
            // call because this call has already passed the heartbeat check.
            if(_cnt++ % 50 == 0)
            {
                if(Skylink.G_HEARTBEAT.isEnable == true)
                {
                    Skylink.G_HEARTBEAT.needSend = true;
                }
            }
        }

        /// <summary>
        /// Runs on the send thread, so errors reach Alert through Dispatcher.BeginInvoke. A closed
        /// port returns false with no message, which keeps the 10 ms loop silent while
        /// disconnected.
        /// </summary>
        private bool serialWrite(byte[] buffer, int offset, int count)
        {
            //检查串口状态
            if (serialPort == null)
            {
                return false;
            }

            //发送串口数据
            if (serialPort.IsOpen)
            {
                try
                {
                    serialPort.Write(buffer, offset, count);
                }
                catch (Exception e)
                {
                    Dispatcher.BeginInvoke(new Action(() => Alert(e.Message)));
                    return false;
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds a heartbeat payload and frames it with the given sequence number. unsafe is
        /// needed for sizeof on the struct, whose size is passed to Format as a single byte.
        /// </summary>
        private unsafe void SkylinkSendHeartbeat(byte seq)
        {
            List<byte> databuf = new List<byte>();
            Skylink.HEARTBEAT_t data = new Skylink.HEARTBEAT_t();

            data.hardware_ver = 0x01;
            // send_product_ver is 0 normally and the radio type while the radio window is open.
            data.product_ver = Skylink.G_HEARTBEAT.send_product_ver;
            data.software_ver_high = 0;
            data.software_ver_mid = 1;
            data.software_ver_low = 0;
            // Tick count in milliseconds since system start; it wraps at 2^32.
            data.time = GetTickCount();
        
            databuf = Skylink.SkylinkSend.Format(seq, (byte)Skylink.SkylinkMsgID.HEARTBEAT, data, (byte)sizeof(Skylink.HEARTBEAT_t));
            serialWrite(databuf.ToArray(), 0, databuf.Count);
        }

        /// <summary>
        /// Only the four SET commands fill parameters. GET and RESET go out with the struct's
        /// default zero parameters. Each SET copies the matching cached parameter group, and the
        /// higher-numbered groups carry more fields.
        /// </summary>
        private unsafe void SkylinkSendRadioCMD(byte seq, UInt16 cmd)
        {
            List<byte> databuf = new List<byte>();
            Skylink.CMD_t data = new Skylink.CMD_t();

            data.cmd = cmd;
            if(data.cmd == (UInt16)Skylink.RADIO_CMD.SET_PARAM1)
            {
                data.cmd_param1 = Skylink.G_RAIDO.param1.mode;
                data.cmd_param2 = Skylink.G_RAIDO.param1.air_rate;
                data.cmd_param3 = Skylink.G_RAIDO.param1.power;
                data.cmd_param4 = Skylink.G_RAIDO.param1.channel;
                // The 16-bit address is split low byte first across two parameters: 0x1234 gives
                // param5 = 0x34 and param6 = 0x12.
                data.cmd_param5 = (byte)(Skylink.G_RAIDO.param1.address);
                data.cmd_param6 = (byte)(Skylink.G_RAIDO.param1.address >> 8);
                data.cmd_param7 = Skylink.G_RAIDO.param1.baudrate;
                // Group 1 puts repeat_num in param8, where groups 2 to 4 put chan_mode.
                data.cmd_param8 = Skylink.G_RAIDO.param1.repeat_num;
            }
            else if(data.cmd == (UInt16)Skylink.RADIO_CMD.SET_PARAM2)
            {
                data.cmd_param1 = Skylink.G_RAIDO.param2.mode;
                data.cmd_param2 = Skylink.G_RAIDO.param2.air_rate;
                data.cmd_param3 = Skylink.G_RAIDO.param2.power;
                data.cmd_param4 = Skylink.G_RAIDO.param2.channel;
                data.cmd_param5 = (byte)(Skylink.G_RAIDO.param2.address);
                data.cmd_param6 = (byte)(Skylink.G_RAIDO.param2.address >> 8);
                data.cmd_param7 = Skylink.G_RAIDO.param2.baudrate;
                data.cmd_param8 = Skylink.G_RAIDO.param2.chan_mode;
                data.cmd_param9 = Skylink.G_RAIDO.param2.usb_baudrate;
            }
            else if(data.cmd == (UInt16)Skylink.RADIO_CMD.SET_PARAM3)
            {
                data.cmd_param1 = Skylink.G_RAIDO.param3.mode;
                data.cmd_param2 = Skylink.G_RAIDO.param3.air_rate;
                data.cmd_param3 = Skylink.G_RAIDO.param3.power;
                data.cmd_param4 = Skylink.G_RAIDO.param3.channel;
                data.cmd_param5 = (byte)(Skylink.G_RAIDO.param3.address);
                data.cmd_param6 = (byte)(Skylink.G_RAIDO.param3.address >> 8);
                data.cmd_param7 = Skylink.G_RAIDO.param3.baudrate;
                data.cmd_param8 = Skylink.G_RAIDO.param3.chan_mode;
                data.cmd_param9 = Skylink.G_RAIDO.param3.usb_baudrate;
                data.cmd_param10 = Skylink.G_RAIDO.param3.module_type;
            }
            else if(data.cmd == (UInt16)Skylink.RADIO_CMD.SET_PARAM4)
            {
                data.cmd_param1 = Skylink.G_RAIDO.param4.mode;
                data.cmd_param2 = Skylink.G_RAIDO.param4.air_rate;
                data.cmd_param3 = Skylink.G_RAIDO.param4.power;
                data.cmd_param4 = Skylink.G_RAIDO.param4.channel;
                data.cmd_param5 = (byte)(Skylink.G_RAIDO.param4.address);
                data.cmd_param6 = (byte)(Skylink.G_RAIDO.param4.address >> 8);
                data.cmd_param7 = Skylink.G_RAIDO.param4.baudrate;
                data.cmd_param8 = Skylink.G_RAIDO.param4.chan_mode;
                data.cmd_param9 = Skylink.G_RAIDO.param4.usb_baudrate;
                data.cmd_param10 = Skylink.G_RAIDO.param4.module_type;
                data.cmd_param11 = Skylink.G_RAIDO.param4.slave_number;
                data.cmd_param12 = Skylink.G_RAIDO.param4.slave_seq;
            }

            // The frame is built and written on the send thread; a failed write is reported only
            // through serialWrite.
            databuf = Skylink.SkylinkSend.Format(seq, (byte)Skylink.SkylinkMsgID.CMD, data, (byte)sizeof(Skylink.CMD_t));
            serialWrite(databuf.ToArray(), 0, databuf.Count);
        }

        /// <summary>
        /// Uses the same framing as the radio commands. Only SET_PARAM1 carries data: the channel,
        /// then the address split low byte then high byte.
        /// </summary>
        private unsafe void SkylinkSendRtkCMD(byte seq, UInt16 cmd)
        {
            List<byte> databuf = new List<byte>();
            Skylink.CMD_t data = new Skylink.CMD_t();

            data.cmd = cmd;
            if (data.cmd == (UInt16)Skylink.RTK_CMD.SET_PARAM1)
            {
                data.cmd_param1 = Skylink.G_RTK.param1.channel;
                data.cmd_param2 = (byte)(Skylink.G_RTK.param1.address);
                data.cmd_param3 = (byte)(Skylink.G_RTK.param1.address >> 8);
            }

            databuf = Skylink.SkylinkSend.Format(seq, (byte)Skylink.SkylinkMsgID.CMD, data, (byte)sizeof(Skylink.CMD_t));
            serialWrite(databuf.ToArray(), 0, databuf.Count);
        }

        /// <summary>
        /// Only SET_PARAM1 carries data. param2 is always 0, and flow_scale is split with the low
        /// byte in param4 and the high byte in param5; 300 gives 44 and 1.
        /// </summary>
        private unsafe void SkylinkSendRangeSensorCMD(byte seq, UInt16 cmd)
        {
            List<byte> databuf = new List<byte>();
            Skylink.CMD_t data = new Skylink.CMD_t();

            data.cmd = cmd;
            if (data.cmd == (UInt16)Skylink.RANGE_SENSOR_CMD.SET_PARAM1)
            {
                data.cmd_param1 = Skylink.G_RANGE_SENSOR.param1.protocol;
                data.cmd_param2 = 0;
                data.cmd_param3 = Skylink.G_RANGE_SENSOR.param1.orientation;
                data.cmd_param4 = (byte)(Skylink.G_RANGE_SENSOR.param1.flow_scale);
                data.cmd_param5 = (byte)(Skylink.G_RANGE_SENSOR.param1.flow_scale >> 8);
                data.cmd_param6 = Skylink.G_RANGE_SENSOR.param1.tof_id;
                data.cmd_param7 = Skylink.G_RANGE_SENSOR.param1.tof_freq;
                data.cmd_param8 = Skylink.G_RANGE_SENSOR.param1.rngfnd_orient;
                data.cmd_param9 = Skylink.G_RANGE_SENSOR.param1.interface_type;
                data.cmd_param10 = Skylink.G_RANGE_SENSOR.param1.inquire_mode;
                data.cmd_param11 = Skylink.G_RANGE_SENSOR.param1.mav_sys_id;
                data.cmd_param12 = Skylink.G_RANGE_SENSOR.param1.mav_comp_id;                
            }

            databuf = Skylink.SkylinkSend.Format(seq, (byte)Skylink.SkylinkMsgID.CMD, data, (byte)sizeof(Skylink.CMD_t));
            serialWrite(databuf.ToArray(), 0, databuf.Count);
        }

        #endregion
        
        #region== 传感器数据显示 ==============
        /// <summary>
        /// Writing the default width into the box before creating the viewport manager keeps the
        /// box and the chart in step at start-up.
        /// </summary>
        private void MainSciChartInit()
        {
            xAxisWidth.Text = sciChartSize.ToString();       
            sciChartSurface.ViewportManager = new ScrollingViewportManager(sciChartSize);
        }

        /// <summary>
        /// Non-numeric text is ignored and the chart keeps its current width. Numbers of 1 or less
        /// become 1, so "0" or "-5" give a one-point window while the box still shows what was
        /// typed.
        /// </summary>
        private void xAxisWidth_TextChanged(object sender, TextChangedEventArgs e)
        {
            int size;
            if (int.TryParse(xAxisWidth.Text, out size))
            {
                sciChartSize = size;

                if (sciChartSize <= 1)
                {
                    sciChartSize = 1;
                }

                // Every valid edit creates a new viewport manager to replace the old one.
                sciChartSurface.ViewportManager = new ScrollingViewportManager(sciChartSize);
            }
        }

        /// <summary>
        /// Called on every switch to the flow-sensor type. It makes new series and replaces the 10
        /// ms refresh timer, stopping the previous one. tof_status is read only once here to decide
        /// whether series 5 to 7 are attached.
        /// </summary>
        private void SciChart_OpticalFlow_Init()
        {
            // New series are made on each call, so switching back to this module type starts with
            // empty traces.
            var lineData1 = new XyDataSeries<double, double> { SeriesName = "光流速度x轴" };
            var lineData2 = new XyDataSeries<double, double> { SeriesName = "光流速度y轴" };
            var lineData3 = new XyDataSeries<double, double> { SeriesName = "光流质量" };
            var lineData4 = new XyDataSeries<double, double> { SeriesName = "光流状态" };
            var lineData5 = new XyDataSeries<double, double> { SeriesName = "TOF距离" };
            var lineData6 = new XyDataSeries<double, double> { SeriesName = "TOF强度" };
            var lineData7 = new XyDataSeries<double, double> { SeriesName = "TOF状态" };   

            MainSciChartLine1.DataSeries = lineData1;
            MainSciChartLine2.DataSeries = lineData2;
            MainSciChartLine3.DataSeries = lineData3;
            MainSciChartLine4.DataSeries = lineData4;
            // When tof_status is 255 at this moment, MainSciChartLine5 to 7 keep whatever series
            // they were last given.
            if(Skylink.G_OPTICALFLOW.data.tof_status != 255)
            {
                MainSciChartLine5.DataSeries = lineData5;
                MainSciChartLine6.DataSeries = lineData6;
                MainSciChartLine7.DataSeries = lineData7;
            }

            // The ?. covers the first call, when no timer exists yet. Stopping the old timer ends
            // its appends into the previous series, which its closure still holds.
            dataRefreshTimer?.Stop();
            // Send is the dispatcher's highest priority, so appends run ahead of other queued UI
            // work. The 10 ms period is much shorter than the 100 ms UI timer.
            dataRefreshTimer = new DispatcherTimer(DispatcherPriority.Send) { Interval = TimeSpan.FromMilliseconds(10) };
            dataRefreshTimer.Tick += (s, e) =>
            {
                // Only one point is appended per tick before the flag is cleared, so several
                // decoded updates between two ticks collapse into the latest one.
                if (Skylink.G_OPTICALFLOW.isUpdate)
                {
                    // SuspendUpdates batches the four appends so the chart redraws once for all of
                    // them.
                    using (lineData1.SuspendUpdates())  //锁定光流水平速度
                    using (lineData2.SuspendUpdates())  //锁定光流垂直速度
                    using (lineData3.SuspendUpdates())  //锁定光流变量
                    using (lineData4.SuspendUpdates())  //锁定光流状态
                    {
                        lineData1.Append(sampleIndex, Skylink.G_OPTICALFLOW.data.vel_x);      //添加光流水平速度
                        lineData2.Append(sampleIndex, Skylink.G_OPTICALFLOW.data.vel_y);      //添加光流垂直速度
                        lineData3.Append(sampleIndex, Skylink.G_OPTICALFLOW.data.var);//添加光流变量
                        lineData4.Append(sampleIndex, Skylink.G_OPTICALFLOW.data.status);//添加光流状态
                    }

                    // This check runs on every tick, so these series get points even when they
                    // were not attached at init.
                    if (Skylink.G_OPTICALFLOW.data.tof_status != 255)
                    {
                        using (lineData5.SuspendUpdates())  //锁定TOF距离
                        using (lineData6.SuspendUpdates())  //锁定TOF强度
                        using (lineData7.SuspendUpdates())  //锁定TOF状态
                        {
                            lineData5.Append(sampleIndex, Skylink.G_OPTICALFLOW.data.tof_distance);//添加TOF距离
                            lineData6.Append(sampleIndex, Skylink.G_OPTICALFLOW.data.tof_strength);//添加TOF强度
                            lineData7.Append(sampleIndex, Skylink.G_OPTICALFLOW.data.tof_status);//添加TOF状态
                        }
                    }

                    // sampleIndex is the shared x value for both sensor charts, so the x axis
                    // counts samples, not time.
                    sampleIndex++;
                    Skylink.G_OPTICALFLOW.isUpdate = false;
                }
            };
            dataRefreshTimer.Start();
        }
        /// <summary>
        /// Mirrors the flow chart setup for range modules. Three range series are always attached,
        /// and three flow series are attached only when flow_status is not 255 at this moment. It
        /// also stops and replaces the shared refresh timer.
        /// </summary>
        private void SciChart_RangeSensor_Init()
        {
            var lineData1 = new XyDataSeries<double, double> { SeriesName = "距离" };
            var lineData2 = new XyDataSeries<double, double> { SeriesName = "强度" };
            var lineData3 = new XyDataSeries<double, double> { SeriesName = "精度" };
            var lineData4 = new XyDataSeries<double, double> { SeriesName = "光流速度x轴" };
            var lineData5 = new XyDataSeries<double, double> { SeriesName = "光流速度y轴" };
            var lineData6 = new XyDataSeries<double, double> { SeriesName = "光流质量" };

            MainSciChartLine1.DataSeries = lineData1;
            MainSciChartLine2.DataSeries = lineData2;
            MainSciChartLine3.DataSeries = lineData3;
            if(Skylink.G_RANGE_SENSOR.data.flow_status != 255)
            {
                MainSciChartLine4.DataSeries = lineData4;
                MainSciChartLine5.DataSeries = lineData5;
                MainSciChartLine6.DataSeries = lineData6;
            }

            dataRefreshTimer?.Stop();
            dataRefreshTimer = new DispatcherTimer(DispatcherPriority.Send) { Interval = TimeSpan.FromMilliseconds(10) };
            dataRefreshTimer.Tick += (s, e) =>
            {
                if (Skylink.G_RANGE_SENSOR.isUpdate)
                {
                    using (lineData1.SuspendUpdates())  //锁定距离
                    using (lineData2.SuspendUpdates())  //锁定强度
                    using (lineData3.SuspendUpdates())  //锁定精度
                    {
                        lineData1.Append(sampleIndex, Skylink.G_RANGE_SENSOR.data.distance);
                        lineData2.Append(sampleIndex, Skylink.G_RANGE_SENSOR.data.strength);
                        lineData3.Append(sampleIndex, Skylink.G_RANGE_SENSOR.data.precision);
                    }

                    if (Skylink.G_RANGE_SENSOR.data.flow_status != 255)
                    {
                        using (lineData4.SuspendUpdates())  //锁定光流x轴
                        using (lineData5.SuspendUpdates())  //锁定光流y轴
                        using (lineData6.SuspendUpdates())  //锁定光流质量
                        {
                            lineData4.Append(sampleIndex, Skylink.G_RANGE_SENSOR.data.flow_vel_x);
                            lineData5.Append(sampleIndex, Skylink.G_RANGE_SENSOR.data.flow_vel_y);
                            lineData6.Append(sampleIndex, Skylink.G_RANGE_SENSOR.data.flow_var);
                        }
                    }

                    sampleIndex++;
                    // Cleared after appending, so the next tick waits for a freshly decoded
                    // sample.
                    Skylink.G_RANGE_SENSOR.isUpdate = false;
                }
            };
            dataRefreshTimer.Start();
        }

        /// <summary>
        /// Runs every 100 ms from uiUpdate_ISR. When a new heartbeat has been decoded, it consumes
        /// the flag and picks display text from the module type and then the id within that type.
        /// It fills the name and version boxes, and finally lets ProductDetect and
        /// ProductTypeDetect react. An unknown type or id shows UNKNOWN as the name and N/A for
        /// both versions.
        /// </summary>
        public void ModuleVersionUpdate()
        {
            if(Skylink.G_HEARTBEAT.isUpdate)
            {
                // Cleared before the UI work, so a heartbeat decoded during this update is handled
                // on the next tick instead of being lost.
                Skylink.G_HEARTBEAT.isUpdate = false;

                // The outer switch reads G_HEARTBEAT.product_type and each inner switch reads
                // data.product_ver, so one id value can name different models under different
                // types.
                switch (Skylink.G_HEARTBEAT.product_type)
                {
                    case (byte)Skylink.Message.MOD_TYPE_FLOW_SENSOR:
                        switch(Skylink.G_HEARTBEAT.data.product_ver)
                        {
                            case (byte)Skylink.PRODUCT_ID_OPTICALFLOW.FL01:
                                productNameText.Text = "FL01";
                                _product_type_str = "光流传感器";
                                _product_name_str = "FL01";
                                // The software version is the three bytes joined with dots; 1, 2,
                                // 3 gives "1.2.3".
                                softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                                // The hardware version byte is read as tens and units: 12 gives
                                // "1.2", and 105 gives "10.5".
                                hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "."
                                        + (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                                break;
                            case (byte)Skylink.PRODUCT_ID_OPTICALFLOW.FL02:
                                productNameText.Text = "FL02";
                                _product_type_str = "光流传感器";
                                _product_name_str = "FL02";
                                softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                                hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "."
                                        + (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                                break;
                            default:
                                // For an unknown id the version boxes stay N/A even though the
                                // heartbeat carried version bytes.
                                productNameText.Text = "N/A";
                                softwareVerText.Text = "N/A";
                                hardwareVerText.Text = "N/A";
                                // This overrides the "N/A" set just above.
                                productNameText.Text = "UNKNOWN";
                                _product_type_str = "UNKNOWN";
                                _product_name_str = "UNKNOWN";
                                break;

                        }
                        break;
                    case (byte)Skylink.Message.MOD_TYPE_RANGE_SENSOR:
                        switch (Skylink.G_HEARTBEAT.data.product_ver)
                        {
                            case (byte)Skylink.PRODUCT_ID_RANGE_SENSOR.MT_01:
                                productNameText.Text = "MT-01";
                                _product_type_str = "距离传感器";
                                _product_name_str = "MT-01";
                                softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                                hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "."
                                        + (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                                break;
                            case (byte)Skylink.PRODUCT_ID_RANGE_SENSOR.MTF_01:
                                productNameText.Text = "MTF-01";
                                _product_type_str = "光流测距一体传感器";
                                _product_name_str = "MTF-01";
                                softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                                hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "."
                                        + (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                                break;
                            case (byte)Skylink.PRODUCT_ID_RANGE_SENSOR.MTF_02:
                                productNameText.Text = "MTF-02";
                                _product_type_str = "光流测距一体传感器";
                                _product_name_str = "MTF-02";
                                softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                                hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "."
                                        + (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                                break;
                            case (byte)Skylink.PRODUCT_ID_RANGE_SENSOR.MT_15:
                                productNameText.Text = "MT-15";
                                _product_type_str = "激光测距传感器";
                                _product_name_str = "MT-15";
                                softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                                hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "."
                                        + (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                                break;
                            default:
                                productNameText.Text = "N/A";
                                softwareVerText.Text = "N/A";
                                hardwareVerText.Text = "N/A";
                                productNameText.Text = "UNKNOWN";
                                _product_type_str = "UNKNOWN";
                                _product_name_str = "UNKNOWN";
                                break;
                        }
                        break;
                    case (byte)Skylink.Message.MOD_TYPE_RADIO:
                        switch (Skylink.G_HEARTBEAT.data.product_ver)
                        {
                            case (byte)Skylink.Message.MOD_RADIO_VER_DEFAULT:
                                productNameText.Text = "RADIO-2.4G";
                                _product_type_str = "无线数传";
                                _product_name_str = "RADIO-2.4G";
                                softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                                hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "."
                                        + (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                                break;
                            case (byte)Skylink.Message.MOD_RADIO_VER_LR24:
                                productNameText.Text = "LR24";
                                _product_type_str = "2.4G数传电台";
                                _product_name_str = "LR24";
                                softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                                hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "."
                                        + (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                                break;
                            case (byte)Skylink.Message.MOD_RADIO_VER_LR24_F:
                                productNameText.Text = "LR24-F";
                                _product_type_str = "2.4G数传电台";
                                _product_name_str = "LR24-F";
                                softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                                hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "."
                                        + (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                                break;
                            case (byte)Skylink.Message.MOD_RADIO_VER_LR24_P:
                                productNameText.Text = "LR24-P";
                                _product_type_str = "2.4G数传电台";
                                _product_name_str = "LR24-P";
                                softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                                hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "."
                                        + (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                                break;
                            case (byte)Skylink.Message.MOD_RADIO_VER_LR24_P100:
                                productNameText.Text = "LR24-P";
                                _product_type_str = "2.4G数传电台";
                                _product_name_str = "LR24-P";
                                softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                                hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "."
                                        + (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                                break;
                            case (byte)Skylink.Message.MOD_RADIO_VER_LR900:
                                productNameText.Text = "LR900";
                                _product_type_str = "900M数传电台";
                                _product_name_str = "LR900";
                                softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                                hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "."
                                        + (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                                break;
                            case (byte)Skylink.Message.MOD_RADIO_VER_LR868_F:
                                productNameText.Text = "LR868-F";
                                _product_type_str = "868M数传电台";
                                _product_name_str = "LR868-F";
                                softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                                hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "."
                                        + (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                                break;
                            case (byte)Skylink.Message.MOD_RADIO_VER_TRS:
                                productNameText.Text = "TRS";
                                _product_type_str = "2.4G遥数一体链路系统";
                                _product_name_str = "TRS";
                                softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                                hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "."
                                        + (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                                break;
                            case (byte)Skylink.Message.MOD_RADIO_VER_MSTAR24_BASE:
                                productNameText.Text = "MSTAR24-BASE";
                                _product_type_str = "2.4G多通道数传基站";
                                _product_name_str = "MSTAR24-BASE";
                                softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                                hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "."
                                        + (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                                break;
                            case (byte)Skylink.Message.MOD_RADIO_VER_MSTAR24_RX_F:
                                productNameText.Text = "MSTAR24-RX-F";
                                _product_type_str = "2.4G多通道数传";
                                _product_name_str = "MSTAR24-RX-F";
                                softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                                hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "."
                                        + (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                                break;
                            default:
                                productNameText.Text = "N/A";
                                softwareVerText.Text = "N/A";
                                hardwareVerText.Text = "N/A";
                                productNameText.Text = "UNKNOWN";
                                _product_type_str = "UNKNOWN";
                                _product_name_str = "UNKNOWN";
                                break;
                        }
                        break;
                    case (byte)Skylink.Message.MOD_TYPE_RTK:
                        switch (Skylink.G_HEARTBEAT.data.product_ver)
                        {
                            case (byte)Skylink.PRODUCT_ID_RTK.F9P_BASE:
                                productNameText.Text = "RTK-F9P基站";
                                _product_type_str = "RTK";
                                _product_name_str = "F9P基站";
                                softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                                hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "."
                                        + (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                                break;
                            case (byte)Skylink.PRODUCT_ID_RTK.F9P_CLIENT:
                                productNameText.Text = "RTK-F9P移动站";
                                _product_type_str = "RTK";
                                _product_name_str = "F9P移动站";
                                softwareVerText.Text = Skylink.G_HEARTBEAT.data.software_ver_high.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_mid.ToString() + "."
                                        + Skylink.G_HEARTBEAT.data.software_ver_low.ToString();
                                hardwareVerText.Text = (Skylink.G_HEARTBEAT.data.hardware_ver / 10).ToString() + "."
                                        + (Skylink.G_HEARTBEAT.data.hardware_ver % 10).ToString();
                                break;
                            default:
                                productNameText.Text = "N/A";
                                softwareVerText.Text = "N/A";
                                hardwareVerText.Text = "N/A";
                                productNameText.Text = "UNKNOWN";
                                _product_type_str = "UNKNOWN";
                                _product_name_str = "UNKNOWN";
                                break;

                        }
                        break;
                    // A type outside the four handled here still reaches ProductTypeDetect, which
                    // records it without building a chart.
                    default:
                        productNameText.Text = "N/A";
                        softwareVerText.Text = "N/A";
                        hardwareVerText.Text = "N/A";
                        productNameText.Text = "UNKNOWN";
                        _product_type_str = "UNKNOWN";
                        _product_name_str = "UNKNOWN";
                        break;
                }
                //检测到新设备
                ProductDetect(Skylink.G_HEARTBEAT.product_type, Skylink.G_HEARTBEAT.data.product_ver);
                // Runs after ProductDetect, so a new module is announced before its chart and data
                // page are built.
                ProductTypeDetect(Skylink.G_HEARTBEAT.product_type);
            }
        }

        /// <summary>
        /// Charts and the data page are rebuilt only when the reported type changes. Types other
        /// than flow and range sensor still update _chart_product_type but leave the current chart
        /// and page in place.
        /// </summary>
        private void ProductTypeDetect(byte product_type)
        {
            // Comparing with the last type keeps the series and the 10 ms timer from being rebuilt
            // on every heartbeat, which would empty the traces each time.
            if(product_type != _chart_product_type)
            {
                _chart_product_type = product_type;

                if(_chart_product_type == (byte)Skylink.Message.MOD_TYPE_FLOW_SENSOR)
                {
                    SciChart_OpticalFlow_Init();
                    // The page object is kept, so a return to this type reuses it; it shows its
                    // last values until MainDataUpdate refreshes it.
                    if (opticalFlowView == null)
                        opticalFlowView = new SkyAssistant.Views.MainData.OpticalFlowView();
                    // dataFrame shows one page at a time, so MainDataUpdate finds at most one of
                    // the two views visible.
                    dataFrame.Navigate(opticalFlowView);
                }
                else if(_chart_product_type == (byte)Skylink.Message.MOD_TYPE_RANGE_SENSOR)
                {
                    SciChart_RangeSensor_Init();
                    if (rangeSensorView == null)
                        rangeSensorView = new SkyAssistant.Views.MainData.RangeSensorView();
                    dataFrame.Navigate(rangeSensorView);
                }
            }
        }
        /*
         * @brief  新模块接入检测
         */
        private void ProductDetect(byte product_type, byte product_id)
        {
            // The non-short-circuit | evaluates both comparisons; a new type or a new id alone
            // counts as a new module. The messages log the strings ModuleVersionUpdate set just
            // before, such as UNKNOWN for an unrecognised id.
            if(product_type != _product_type |
               product_id != _product_id)
            {
                _product_type = product_type;
                _product_id = product_id;

                //检测到新设备
                Information("检测到新模块接入！");
                Information("模块类型：" + _product_type_str);
                Information("模块型号：" + _product_name_str);
            }
        }

        /// <summary>
        /// Turns a decoded command acknowledgement into one info line, chosen by the replying
        /// module's type and the echoed command. Acks for other types or commands are consumed
        /// without a message.
        /// </summary>
        private void CMD_Ack_Update()
        {
            if(Skylink.G_CMD_ACK.isUpdate)
            {
                Skylink.G_CMD_ACK.isUpdate = false;

                switch(Skylink.G_CMD_ACK.product_type)
                {
                    case (byte)Skylink.Message.MOD_TYPE_RANGE_SENSOR:
                        if(Skylink.G_CMD_ACK.data.cmd == (UInt16)Skylink.RANGE_SENSOR_CMD.GET_PARAM1)
                        {
                            Information("读取RANGE_SENSOR设置成功！");
                        }
                        else if (Skylink.G_CMD_ACK.data.cmd == (UInt16)Skylink.RANGE_SENSOR_CMD.SET_PARAM1)
                        {
                            Information("修改RANGE_SENSOR设置成功！");
                        }
                        break;
                    case (byte)Skylink.Message.MOD_TYPE_RADIO:
                        if(Skylink.G_CMD_ACK.data.cmd == (UInt16)Skylink.RADIO_CMD.GET_PARAM1 ||
                            Skylink.G_CMD_ACK.data.cmd == (UInt16)Skylink.RADIO_CMD.GET_PARAM2 ||
                            Skylink.G_CMD_ACK.data.cmd == (UInt16)Skylink.RADIO_CMD.GET_PARAM3 ||
                            Skylink.G_CMD_ACK.data.cmd == (UInt16)Skylink.RADIO_CMD.GET_PARAM4)
                        {
                            Information("读取数传设置成功！");
                        }
                        else if (Skylink.G_CMD_ACK.data.cmd == (UInt16)Skylink.RADIO_CMD.SET_PARAM1 ||
                            Skylink.G_CMD_ACK.data.cmd == (UInt16)Skylink.RADIO_CMD.SET_PARAM2 ||
                            Skylink.G_CMD_ACK.data.cmd == (UInt16)Skylink.RADIO_CMD.SET_PARAM3 ||
                            Skylink.G_CMD_ACK.data.cmd == (UInt16)Skylink.RADIO_CMD.SET_PARAM4)
                        {
                            Information("修改数传设置成功，重启模块生效！");
                        }
                        else if(Skylink.G_CMD_ACK.data.cmd == (UInt16)Skylink.RADIO_CMD.RESET_PARAM)
                        {
                            Information("恢复默认参数成功，重启模块生效！");
                        }
                        break;
                    case (byte)Skylink.Message.MOD_TYPE_RTK:
                        if (Skylink.G_CMD_ACK.data.cmd == (UInt16)Skylink.RTK_CMD.GET_PARAM1)
                        {
                            Information("读取RTK设置成功！");
                        }
                        else if (Skylink.G_CMD_ACK.data.cmd == (UInt16)Skylink.RTK_CMD.SET_PARAM1)
                        {
                            Information("修改RTK设置成功！");
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Only the visible page is updated. The range view shows N/A for the flow values when
        /// flow_status is 255, and the flow view for the TOF values when tof_status is 255.
        /// </summary>
        private void MainDataUpdate()
        {
            // Which page is refreshed depends on visibility in the frame, not on
            // _chart_product_type.
            if (opticalFlowView != null && opticalFlowView.IsVisible)
            {
                opticalFlowView.opticalFlowDataXText.Text = Skylink.G_OPTICALFLOW.data.vel_x.ToString();
                opticalFlowView.opticalFlowDataYText.Text = Skylink.G_OPTICALFLOW.data.vel_y.ToString();
                opticalFlowView.opticalFlowVarText.Text = Skylink.G_OPTICALFLOW.data.var.ToString();
                opticalFlowView.opticalFlowStatusText.Text = Skylink.G_OPTICALFLOW.data.status.ToString();
                if(Skylink.G_OPTICALFLOW.data.tof_status != 255)
                {
                    opticalFlowView.tofDistanceText.Text = Skylink.G_OPTICALFLOW.data.tof_distance.ToString();
                    opticalFlowView.tofStrengthText.Text = Skylink.G_OPTICALFLOW.data.tof_strength.ToString();
                    opticalFlowView.tofStatusText.Text = Skylink.G_OPTICALFLOW.data.tof_status.ToString();
                }
                else
                {
                    // The same 255 test drives both this N/A display and the series attachment in
                    // the chart setup.
                    opticalFlowView.tofDistanceText.Text = "N/A";
                    opticalFlowView.tofStrengthText.Text = "N/A";
                    opticalFlowView.tofStatusText.Text = "N/A";
                }
            }
            else if (rangeSensorView != null && rangeSensorView.IsVisible)
            {
                rangeSensorView.rangeSensorDisText.Text = Skylink.G_RANGE_SENSOR.data.distance.ToString();
                rangeSensorView.rangeSensorStrengthText.Text = Skylink.G_RANGE_SENSOR.data.strength.ToString();
                rangeSensorView.rangeSensorPrecisionText.Text = Skylink.G_RANGE_SENSOR.data.precision.ToString();
                rangeSensorView.rangeSensorStatusText.Text = Skylink.G_RANGE_SENSOR.data.status.ToString();
                if(Skylink.G_RANGE_SENSOR.data.flow_status != 255)
                {
                    rangeSensorView.opticalFlowDataXText.Text = Skylink.G_RANGE_SENSOR.data.flow_vel_x.ToString();
                    rangeSensorView.opticalFlowDataYText.Text = Skylink.G_RANGE_SENSOR.data.flow_vel_y.ToString();
                    rangeSensorView.opticalFlowQualityText.Text = Skylink.G_RANGE_SENSOR.data.flow_var.ToString();
                    rangeSensorView.opticalFlowStatusText.Text = Skylink.G_RANGE_SENSOR.data.flow_status.ToString();
                }
                else
                {
                    rangeSensorView.opticalFlowDataXText.Text = "N/A";
                    rangeSensorView.opticalFlowDataYText.Text = "N/A";
                    rangeSensorView.opticalFlowQualityText.Text = "N/A";
                    rangeSensorView.opticalFlowStatusText.Text = "N/A";
                }
            }
        }

        #endregion

        #region== 系统控制 ===============

        //主窗口初始化
        public MainWindow()
        {
            // InitializeComponent must run first, because every later step touches named controls.
            InitializeComponent(); //初始化常用组件设置
            // The window handle that the style change needs exists only from SourceInitialized
            // onward, so the change is hooked here instead of being done in the constructor.
            SourceInitialized += Window_SourceInitialized;

            //重新设计Chrome  -> 颜色控制
            SkyAssistant.Themes.Effects.WindowAccentCompositor compositor = new SkyAssistant.Themes.Effects.WindowAccentCompositor(this);
            // Tints the window chrome with RGB(24, 160, 94) through the project's compositor.
            compositor.Composite(Color.FromRgb(24, 160, 94));

            MainSciChartInit();         //图表初始化

            InitAutoSendDataTimer();    //初始化串口自动发送数据定时器
            InitFindPortTimer();        //初始化串口搜索定时器
            // Hooks DataReceived and prepares the check timer. The port itself stays closed until
            // the connect button is pressed.
            InitSerialPort();           //初始化串口操作
            // The first scan runs now instead of waiting a second for findPortTimer, so a port is
            // already selected at start-up.
            FindPorts();                //搜索端口

            InitUiUpdateTimer();

            timerthread = new Thread(uartSend_ISR);
            // Resolution is raised before the thread starts, so its first 1 ms sleeps are already
            // fine-grained.
            timeBeginPeriod(1);
            timerthread.Start();

        }

        /// <summary>
        /// Paces SkylinkSendLoop on a dedicated thread. It sleeps in 1 ms steps until 10 ms have
        /// passed on the multimedia clock, takes a new reference time and sends. The loop never
        /// ends by itself; OnClosing aborts the thread.
        /// </summary>
        private void uartSend_ISR()
        {
            UInt32 start_time, cur_time;
            start_time = timeGetTime(); //开始时间
            while (true)
            {
                // Reset to 0 so the inner wait runs at least once each round.
                cur_time = 0;
                while(cur_time < 10) // 10ms发送一次数据
                {
                    // Unsigned subtraction stays correct across the clock's wrap: a start of
                    // 4294967290 and a current time of 4 give 10.
                    cur_time = timeGetTime() - start_time;
                    Thread.Sleep(1);
                }
              
                // The reference is taken just before the send, so the send's own duration counts
                // toward the next 10 ms wait.
                start_time = timeGetTime();
                SkylinkSendLoop();
            }
        }

        /// <summary>
        /// A 100 ms tick refreshes the shown module state ten times a second.
        /// </summary>
        private void InitUiUpdateTimer()
        {
            uiUpdateTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            uiUpdateTimer.IsEnabled = true;
            uiUpdateTimer.Tick += uiUpdate_ISR;
            uiUpdateTimer.Start();
        }

        /// <summary>
        /// Runs on the UI thread every 100 ms. It mirrors the console's heartbeat check box into
        /// the shared flag that SkylinkSendLoop reads, then refreshes module identity, readings and
        /// acks in that order. Without a console window the flag keeps its last value.
        /// </summary>
        void uiUpdate_ISR(object sender, EventArgs e)
        {
            if (console_view != null)
            {
                // Only an explicit false disables heartbeats. A null (indeterminate) state falls
                // to the else branch and enables them.
                if (console_view.heartbeatEnableCheckBox.IsChecked == false)
                {
                    Skylink.G_HEARTBEAT.isEnable = false;
                }
                else
                {
                    Skylink.G_HEARTBEAT.isEnable = true;
                }
            }

            ModuleVersionUpdate();
            MainDataUpdate();
            CMD_Ack_Update();
        }

        private void Window_SourceInitialized(object sender, EventArgs e)
        {
            // Get this window's handle         
            var hwnd = new WindowInteropHelper((Window)sender).Handle;
            // Change the window style to hide the maximize button         
            int extendedStyle = GetWindowLong(hwnd, GWL_STYLE);
            // Clears only the maximize-box bit and keeps every other style bit.
            SetWindowLong(hwnd, GWL_STYLE, extendedStyle & ~WS_MAXIMIZEBOX);
        }

        /// <summary>
        /// Holds the window at a width-to-height ratio of 1.670. When the width changed, the width
        /// is set from the new height, so a height of 600 gives a width of 1002. Otherwise the
        /// height is set from the width, so a width of 1002 gives a height of 600.
        /// </summary>
        protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
        {
            if (sizeInfo.WidthChanged)
                this.Width = sizeInfo.NewSize.Height * 1.670;
            else
                this.Height = sizeInfo.NewSize.Width / 1.670;
        }
        #endregion

        /// <summary>
        /// The console window is created once and reused. Its delegates are bound to SendData,
        /// AutoSendData and SetSendMode, which all read back its controls.
        /// </summary>
        private void console_button_Click(object sender, RoutedEventArgs e)
        {
            if (console_view == null)
            {
                console_view = new SkyAssistant.Views.Connect.Console();
                console_view.uartSendData = new SkyAssistant.Views.Connect.Console.UartSendData(SendData);
                console_view.uartAutoSendData = new SkyAssistant.Views.Connect.Console.UartAutoSendData(AutoSendData);
                console_view.setSendMode = new SkyAssistant.Views.Connect.Console.SetSendMode(SetSendMode);
            }

            console_view.Show();
            // Activate brings an already open console to the front.
            console_view.Activate(); // 激活窗口
        }

        private void setup_button_Click(object sender, RoutedEventArgs e)
        {
            setup_view_update();
        }

        /// <summary>
        /// While the radio window is open, heartbeats carry the radio type in product_ver. Closing
        /// the window resets that to 0 and clears the field, so the next click creates a fresh
        /// window.
        /// </summary>
        private void radio_button_Click(object sender, RoutedEventArgs e)
        {
            if (radio_view == null)
            {
                radio_view = new SkyAssistant.Views.Radio.Radio();
                radio_view.Closed += (radioSender, args) =>
                {
                    // 子窗口关闭时执行的操作
                    radio_view = null;
                    Skylink.G_HEARTBEAT.send_product_ver = 0;
                };
                radio_view.Show();
                Skylink.G_HEARTBEAT.send_product_ver = (byte)Skylink.Message.MOD_TYPE_RADIO;
            }
            else
            {
                radio_view.Activate();
            }
        }

        /// <summary>
        /// Opens the setup window that matches the last heartbeat's module type. With no heartbeat
        /// yet, or with any other type, the click does nothing.
        /// </summary>
        private void setup_view_update()
        {
            switch (Skylink.G_HEARTBEAT.product_type)
            {
                case (byte)Skylink.Message.MOD_TYPE_RANGE_SENSOR:
                    if (setup_range_sensor_view == null)
                    {
                        setup_range_sensor_view = new SkyAssistant.Views.Setup.Setup_RangeSensor();
                        setup_range_sensor_view.Closed += (radioSender, args) =>
                        {
                            // 子窗口关闭时执行的操作
                            setup_range_sensor_view = null; ;
                        };
                        setup_range_sensor_view.Show();
                        // Raises a parameter read, which the send thread picks up on a following
                        // call once no higher-priority request is pending.
                        Skylink.G_RANGE_SENSOR.needGetParam1 = true;
                    }
                    else
                    {
                        setup_range_sensor_view.Activate();
                    }
                    break;
                case (byte)Skylink.Message.MOD_TYPE_RTK:
                    if(setup_rtk_view == null)
                    {
                        setup_rtk_view = new SkyAssistant.Views.Setup.Setup_RTK();
                        setup_rtk_view.Closed += (radioSender, args) =>
                        {
                            // 子窗口关闭时执行的操作
                            setup_rtk_view = null;
                        };
                        // Opening the RTK window raises no read request.
                        setup_rtk_view.Show();
                    }
                    else
                    {
                        setup_rtk_view.Activate();
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Opens the module vendor's home page in the system's default browser through the shell.
        /// </summary>
        private void Homepage_Click(object sender, RoutedEventArgs e)
        {
            // 使用系统默认浏览器打开官网主页
            Process.Start("https://www.sensorvendor.example");
        }
        /// <summary>
        /// Same shell launch as Homepage_Click, for the online shop page.
        /// </summary>
        private void Shopping_Click(object sender, RoutedEventArgs e)
        {
            // 使用系统默认浏览器打开网店
            Process.Start("https://shop.sensorvendor.example");
        }

        /// <summary>
        /// The close is cancelled and the application shut down instead, after the send thread is
        /// stopped and timeBeginPeriod(1) is undone.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            // Without this abort, the foreground send thread would keep the process running after
            // Shutdown.
            timerthread.Abort();
            timeEndPeriod(1);
            Application.Current.Shutdown();
        }
    }
}
