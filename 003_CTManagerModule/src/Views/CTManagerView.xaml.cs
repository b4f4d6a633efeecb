/*
 * Drives one connected touch tool from a WPF control: it finds HID devices, wraps the chosen one
 * as DeviceWrapper key 1, powers and configures the chip, starts streaming, and fans incoming
 * reports out to the bar, scope, XY, events and logging models. Three background threads cooperate
 * through shared fields. One polls for USB changes and rebuilds the selectable list when
 * deviceListUpToDate is cleared, one waits for TempBackEnd's CTConnected flag to drop and then
 * resets the UI, and one consumes the device's read queue. The expected order is select a device,
 * then LoadCT through Power On or Start, then StartStreaming, with Stop or Power Off reversing it.
 * Header files can also be exported from values read back from the chip, or imported into the
 * settings tree.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using HidSharp;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Threading;
using System.Threading.Tasks;
using CTManagerModule.Views;
using BarModule;
using ButtonsModule;
using ScopeModule;
using ScopeModule.Views;
using EventsModule;
using XYModule;
using XYModule.Views;
using Microsoft.Win32;
using System.IO;
using System.Windows.Media.Animation;
using TempBackEnd;
using TreeSettingsModule;
using TreeSettingsModule.Views;
using LoggingModel = CTManagerModule.LoggingModel;
using LoggingView = CTManagerModule.Views.LoggingView;
using System.Collections;

namespace CTManagerModule.Views
{
    public partial class CTManagerView : UserControl
    {

        public static Type TypeOfTool = typeof(CT210);
     

        //For Data Log Function
        public static LoggingView LoggingUC = new LoggingView { DataContext = LoggingModel.loggingModel };
        /// <summary>
        /// A single static window hosts LoggingUC for the life of the application; Window_Closing
        /// cancels closing and hides it, so LogButton_Click can show the same instance again.
        /// </summary>
        public static System.Windows.Window window = new System.Windows.Window
        {
            Title = "Logging",
            Content = LoggingUC,
            Width = 300,
            Height = 400
        };

        /// <summary>
        /// Runs ListenForDeviceDC for the current selection; DeviceList_SelectionChanged aborts and
        /// replaces it on each new selection.
        /// </summary>
        private Thread CheckforDC_thread;
        private Thread CheckforConnect_thread;
        /// <summary>
        /// Runs ListenForDeviceChange; started when the device list control loads.
        /// </summary>
        private Thread CheckforDeviceChange_thread;

        private System.Collections.Concurrent.BlockingCollection<int[]> scope_queue = new System.Collections.Concurrent.BlockingCollection<int[]>();

        public CTManagerView()
        {
            InitializeComponent();
            // Bindings go to the shared static model, so state that other code sets through
            // ctManModel shows up in this view.
            DataContext = CTManagerModel.ctManModel;
        }
        /// <summary>
        /// Shows the settings dialog, then loads the chip only when needed, starts streaming and
        /// reads the settings back. In AutoStream mode LoadCT runs on every Start because Stop
        /// powers the tool off. In manual mode it runs only if Power On has not already set
        /// CTSetup.
        /// </summary>
        private async void StartButton_Click(object sender, RoutedEventArgs e)
        {

            //settings popup 
            TreeSettingsModel.SettingsPopUp.ShowDialog();

            if (CTManagerModel.ctManModel.AutoStream || !CTManagerModel.ctManModel.CTSetup)
            {
                await LoadCT();
            }

            // The 200 ms gap separates LoadCT's last write from the stream setup command sent at
            // the start of StartStreaming.
            await Task.Delay(200);

            await StartStreaming();

            // LoadCT swaps these icons the other way when it begins, and they are restored here
            // once streaming is running.
            LoaderIcon.Visibility = Visibility.Hidden;
            StartIcon.Visibility = Visibility.Visible;

            await Task.Delay(250);

            // Once streaming has started, the settings are read back from the chip, which keeps a
            // copy as the baseline for later comparison.
            await TreeSettingsView.settings.ReadTreeFromChip();

        }
        /// <summary>
        /// Stops the stream, aborts every consumer thread that StartStreaming started, clears the
        /// displayed data, then restores the buttons for a fresh Start.
        /// </summary>
        public void StopButton_Click(object sender, RoutedEventArgs e)
        {

            DeviceWrapper dev = DeviceDictionary.GetDevDict(1);
            dev.StopStreaming();

            // In AutoStream mode stopping also powers the tool off and clears CTSetup, which makes
            // the next StartButton_Click run LoadCT again.
            if(CTManagerModel.ctManModel.AutoStream)
            {
                dev.PowerOff();
                CTManagerModel.ctManModel.CTSettings_Enabled = false;
                CTManagerModel.ctManModel.CTSetup = false;
                CTManagerModel.ctManModel.ExportHButton = false;
                CTManagerModel.ctManModel.ImportHButton = false;
            }
            
            CTManagerModel.ctManModel.CTStreaming = false;
            dev.isstreaming = false;

            // Each module's worker is aborted so nothing keeps reading its queue after the stream
            // ends; the log thread is aborted only if it was ever created.
            CTManagerModel.ctManModel.CT_thread.Abort();
            BarModel.barModel.bar_thread.Abort();
            ScopeView.scopeModel.scope_thread.Abort();
            XYView.xyModel.xy_thread.Abort();
            BarModel.barModel.bar_thread_touch_prox.Abort();
            EventsModule.EventsModule.eventsViewModel.Events_thread.Abort();

            if (Logging.log.log_thread != null)
                Logging.log.log_thread.Abort();
            // Logging column choices are unlocked again now that no rows are being produced.
            LoggingModel.loggingModel.LogSelectEnabled = true;

            BarModel.barModel.ClearGraph();
            XYView.xyModel.ClearXY();
            EventsModule.EventsModule.eventsViewModel.ClearEventsModel();
            ButtonsModel.buttons.ResetButtonStates();

            // The scope returns to an empty plot whose x axis spans 0 to AmountofPoints, so a new
            // stream draws from the left edge; InvalidatePlot(true) redraws it with the cleared
            // data.
            ScopeView.scopeModel.removeAllPoints();
            ScopeView.scopeModel.counter = 0;
            ScopeView.scopeModel.xaxis.Minimum = 0;
            ScopeView.scopeModel.xaxis.Maximum = ScopeView.scopeModel.AmountofPoints;
            ScopeView.scopeModel.ScopePlotModel.InvalidatePlot(true);

            // Start is offered again and the device list, rescan and AutoStream checkbox are
            // unlocked, undoing what StartStreaming disabled.
            CTManagerModel.ctManModel.StartButton = true;
            CTManagerModel.ctManModel.StopButton = false;
            CTManagerModel.ctManModel.DeviceListActive = true;
            CTManagerModel.ctManModel.RescanButton = true;
            CTManagerModel.ctManModel.AutoStreamCheckbox = true;
        }

      

        /// <summary>
        /// Manual power-up runs the full LoadCT sequence and swaps the power buttons. Start is
        /// enabled here only when AutoStream is off.
        /// </summary>
        private async void PowerOnButton_Click_1(object sender, RoutedEventArgs e)
        {
            await LoadCT();
            CTManagerModel.ctManModel.PowerOnButton = false;
            CTManagerModel.ctManModel.PowerOffButton = true;
            if (!CTManagerModel.ctManModel.AutoStream)
                CTManagerModel.ctManModel.StartButton = true;

        }

        /// <summary>
        /// Stops streaming before cutting power, disables the chip-dependent buttons, stops the
        /// other GUI modules through StopEntireGUI, then swaps the power buttons. In AutoStream
        /// mode Start is re-enabled, because StartButton_Click then powers the tool up again
        /// through LoadCT.
        /// </summary>
        private void PowerOffButton_Click(object sender, RoutedEventArgs e)
        {
            DeviceWrapper dev = DeviceDictionary.GetDevDict(1);

            dev.StopStreaming();
            CTManagerModel.ctManModel.CTStreaming = false;

            dev.PowerOff();
            CTManagerModel.ctManModel.ExportHButton = false;
            CTManagerModel.ctManModel.ImportHButton = false;
            CTManagerModel.ctManModel.CTSettings_Enabled = false;
            
            CTManagerModel.ctManModel.StopEntireGUI();

            CTManagerModel.ctManModel.PowerOnButton = true;
            CTManagerModel.ctManModel.PowerOffButton = false;

            if (CTManagerModel.ctManModel.AutoStream)
                CTManagerModel.ctManModel.StartButton = true;

        }

        /// <summary>
        /// Sends the stream setup, starts a background reader over the tool's read queue, then
        /// starts every display module and, if chosen, logging. The CTStreaming flag set near the
        /// end is what ListenForDeviceChange checks before it rebuilds the device list.
        /// </summary>
        public async Task StartStreaming()
        {

            DeviceWrapper CT = DeviceDictionary.GetDevDict(1);

            // The command bytes and the int array are passed unchanged to LongStreamSetupByAddr,
            // which defines their layout.
            byte[] StreamSetup = new byte[] { 0x05, 0x01, 0x03 };
            int[] StreamArr = new int[] { 29, 3, 4 }; 

            CT.LongStreamSetupByAddr(StreamSetup, StreamArr);

            await Task.Delay(150);

            // The reader is a background thread, so it does not keep the process alive on exit. It
            // picks the queue by the wrapper's TypeOfTool string, and for any other value the
            // thread ends at once and nothing is read.
            CTManagerModel.ctManModel.CT_thread = new Thread(() =>
            {
                Thread.CurrentThread.IsBackground = true;
                
               
                    if (CT.TypeOfTool == "CT210")
                    {
                    HandleQueue(CT.ct210.read_queue);
                    }
                    else if (CT.TypeOfTool == "DS100")
                    {
                    HandleQueue(CT.ds100.read_queue);
                    }
                


            });
           

            CTManagerModel.ctManModel.CT_thread.Start();

            CT.isstreaming = true;
            // write_enabled and update_enabled are set again here, as in LoadCT, because
            // StartButton_Click can reach this point without LoadCT when CTSetup is already true.
            TreeSettingsView.settings.write_enabled = true;
            TreeSettingsView.settings.update_enabled = true;
            ScopeView.scopeModel.StartScope();
            BarModel.barModel.StartBarGraph();
            XYView.xyModel.StartXY();
            EventsModule.EventsModule.eventsViewModel.StartListeningEvents();

            // Logging starts with the stream only when the logging view asked for it; HandleQueue
            // still buffers rows whenever islogging is set.
            if (LoggingModel.loggingModel.startloggingwithstreaming)
            {
                Logging.log.StartLogging();
                LoggingUC.StopLoggingButton.IsEnabled = true;

            }
               

            // Start, device list and rescan are locked while streaming; StopButton_Click undoes
            // each of these.
            CTManagerModel.ctManModel.StartButton = false;
            CTManagerModel.ctManModel.StopButton = true;
            CTManagerModel.ctManModel.DeviceListActive = false;
            CTManagerModel.ctManModel.RescanButton = false;
            CTManagerModel.ctManModel.CTStreaming = true;
            CT.isstreaming = true;

          

            // In AutoStream mode the checkbox is locked so the mode cannot change mid-stream;
            // StopButton_Click re-enables it.
            if (CTManagerModel.ctManModel.AutoStream)
            {
                CTManagerModel.ctManModel.AutoStreamCheckbox = false;
            }

        }

        /// <summary>
        /// Leaves only the device list and rescan active; used after a disconnect, when no device
        /// is ready for Start or Power On.
        /// </summary>
        public void ResetButtons()
        {
            CTManagerModel.ctManModel.StartButton = false;
            CTManagerModel.ctManModel.StopButton = false;
            CTManagerModel.ctManModel.PowerOnButton = false;
            CTManagerModel.ctManModel.DeviceListActive = true;
            CTManagerModel.ctManModel.RescanButton = true;

          


        }
      



        /// <summary>
        /// Consumes the read queue, decoding two report kinds that both have byte 1 = 0x0F and
        /// differ in byte 3. Reports with byte 3 = 0x00 only update the latest channel counts and
        /// flags. Reports with byte 3 = 0x01 update XY and prox/touch, then push one snapshot of
        /// everything to the bar, scope, XY, events and logging queues. A 0x01 report that comes
        /// before any 0x00 report therefore sends zero channel values.
        /// </summary>
        public async void HandleQueue(BlockingCollection<byte[]> read_queue)
        {

           
                // The wrapper is looked up once; its life_indicator is checked after every report
                // and stops this reader when it turns false.
                DeviceWrapper dev = DeviceDictionary.GetDevDict(1);

            // Latest decoded values live outside the loop so each 0x01 report can be combined with
            // the most recent 0x00 report.
            int channel0 = 0;
            int channel1 = 0;
            int channel2 = 0;
            int channel3 = 0;
            int channel4 = 0;
            int channel5 = 0;
            int channel6 = 0;
            int refchannel0 = 0;
            int refchannel1 = 0;
            int refchannel2 = 0;
            int refchannel3 = 0;
            int refchannel4 = 0;
            int refchannel5 = 0;
            int refchannel6 = 0;
            int px = 0;
            int py = 0;
            int prox = 0;
            int touch = 0;
            byte systemFlags = 0;
            byte eventFlags = 0;
            byte trackpadFlags = 0;

            int datapointstore = 0; //stores amount of data points;

         
            // Timestamp written to log rows; it is reset on each 0x00 report.
            DateTime PrevTime = DateTime.Now;

            // GetConsumingEnumerable blocks while the queue is empty and ends only when the
            // collection is marked complete for adding, so this loop holds its thread for the
            // whole stream.
            foreach (byte[] data in read_queue.GetConsumingEnumerable())
            {
               

                // A channel report is read from bytes 4 to 35, so the packet must be at least 36
                // bytes long.
                if (data[1] == 0x0F && data[3] == 0x00)
                {
                    

                   

                    // The timestamp is set 100 ms after the moment this report is handled, and
                    // every log row until the next 0x00 report carries it.
                    PrevTime = DateTime.Now.AddMilliseconds(100);

                  


                    datapointstore = datapointstore + 1;

                    //Update Channels
                    channel0 = data[4] + (data[5] << 8);
                    // Each value is a little-endian 16-bit pair, low byte first and high byte
                    // shifted left by 8. For example bytes 0x34 then 0x12 give 0x34 + 0x1200 =
                    // 4660, and results range from 0 to 65535.
                    channel1 = data[6] + (data[7] << 8);
                    channel2 = data[8] + (data[9] << 8);
                    channel3 = data[10] + (data[11] << 8);
                    channel4 = data[12] + (data[13] << 8);
                    channel5 = data[14] + (data[15] << 8);
                    channel6 = data[16] + (data[17] << 8);
                    // Bytes 18 to 31 hold seven reference values in the same order and layout as
                    // channels 0 to 6.
                    refchannel0 = data[18] + (data[19] << 8);
                    refchannel1 = data[20] + (data[21] << 8);
                    refchannel2 = data[22] + (data[23] << 8);
                    refchannel3 = data[24] + (data[25] << 8);
                    refchannel4 = data[26] + (data[27] << 8);
                    refchannel5 = data[28] + (data[29] << 8);
                    refchannel6 = data[30] + (data[31] << 8);

                    // Byte 32 is skipped; bytes 33 to 35 are kept whole as the three flag bytes.
                    systemFlags = data[33];
                    eventFlags = data[34];
                    trackpadFlags = data[35];
                    
                }

                // In an XY/prox report, px, py, prox and touch are each a single unsigned byte, 0
                // to 255.
                if (data[1] == 0x0F && data[3] == 0x01)
                {
                    //Update XY
                    px = data[4];
                    py = data[5];

                    //Update Prox/Touch Channels
                    prox = data[6];
                    touch = data[7];
               
                    
                }

                // Fan-out happens once per 0x01 report, so the output rate follows those reports
                // and not the channel reports.
                if (data[1] == 0x0F && data[3] == 0x01) //check for streaming data
                {


                    BarModel.barModel.prox_touch_channels.Add(new byte[] { (byte)prox, (byte)touch });

                    // Fourteen values go out in a fixed order, seven channels then seven
                    // references, and the bar and scope models each get their own array.
                    BarModel.barModel.channels.Add(new int[] { channel0, channel1, channel2, channel3, channel4, channel5, channel6, refchannel0, refchannel1, refchannel2, refchannel3, refchannel4, refchannel5, refchannel6 });

                    ScopeView.scopeModel.channels.Add(new int[] { channel0, channel1, channel2, channel3, channel4, channel5, channel6, refchannel0, refchannel1, refchannel2, refchannel3, refchannel4, refchannel5, refchannel6 });

                    //buffer write into LoggingModel
                    if (LoggingModel.loggingModel.islogging || LoggingModel.loggingModel.startloggingwithstreaming)
                    {
                        // A row is built whenever logging is on or set to start with streaming.
                        // The timestamp comes first, then each selected column in a fixed order,
                        // with the flags read afresh at every report.
                        List<string> logdata = new List<string>();

                        // The format puts a comma between the date and the time and ends with
                        // three millisecond digits.
                        logdata.Add(PrevTime.ToString("yyyy.MM.dd,HH:mm:ss.fff"));
                      
                        if (LoggingModel.loggingModel.LogCH0ACF)
                            logdata.Add(channel0.ToString());

                        if (LoggingModel.loggingModel.LogCH1ACF)
                            logdata.Add(channel1.ToString());

                        if (LoggingModel.loggingModel.LogCH2ACF)
                            logdata.Add(channel2.ToString());

                        if (LoggingModel.loggingModel.LogCH3ACF)
                            logdata.Add(channel3.ToString());

                        if (LoggingModel.loggingModel.LogCH4ACF)
                            logdata.Add(channel4.ToString());

                        if (LoggingModel.loggingModel.LogCH5ACF)
                            logdata.Add(channel5.ToString());

                        if (LoggingModel.loggingModel.LogCH6ACF)
                            logdata.Add(channel6.ToString());

                        if (LoggingModel.loggingModel.LogCH0LTA)
                            logdata.Add(refchannel0.ToString());

                        if (LoggingModel.loggingModel.LogCH1LTA)
                            logdata.Add(refchannel1.ToString());

                        if (LoggingModel.loggingModel.LogCH2LTA)
                            logdata.Add(refchannel2.ToString());

                        if (LoggingModel.loggingModel.LogCH3LTA)
                            logdata.Add(refchannel3.ToString());

                        if (LoggingModel.loggingModel.LogCH4LTA)
                            logdata.Add(refchannel4.ToString());
                        
                        if (LoggingModel.loggingModel.LogCH5LTA)
                            logdata.Add(refchannel5.ToString());

                        if (LoggingModel.loggingModel.LogCH6LTA)
                            logdata.Add(refchannel6.ToString());
                        
                        if (LoggingModel.loggingModel.LogXY)
                        {
                            logdata.Add(px.ToString());
                            logdata.Add(py.ToString());
                        }
                          
                        // Flags are logged as uppercase hexadecimal without padding, so 10 becomes
                        // "A" and 0 stays "0".
                        if (LoggingModel.loggingModel.LogSystemFlags)
                            logdata.Add(systemFlags.ToString("X"));
                        
                        if (LoggingModel.loggingModel.LogEvents)
                            logdata.Add(eventFlags.ToString("X"));
                        
                        if (LoggingModel.loggingModel.LogTrackpadFlags)
                            logdata.Add(trackpadFlags.ToString("X"));
                        
                        // prox and touch came from single bytes, so the cast to byte keeps their
                        // value before hex formatting.
                        if (LoggingModel.loggingModel.LogProx0)
                            logdata.Add(((byte)prox).ToString("X"));
                        
                        if (LoggingModel.loggingModel.LogTouch)
                            logdata.Add(((byte)touch).ToString("X"));
                        
                        // The finished row is queued on Logging.log.log_msgs for the logging side
                        // to take.
                        Logging.log.log_msgs.Add(logdata.ToArray());
                    }



                    // XY gets the pair (px, py), and the events model gets the three flag bytes
                    // from the last channel report.
                    XYView.xyModel.XYValues.Add(new int[] { px, py });

                    EventsModule.EventsModule.eventsViewModel.events_queue.Add(new byte[] { systemFlags, eventFlags, trackpadFlags });

                  
                }
                // This is checked after every report of any kind; once life_indicator is false the
                // reader aborts its own thread, which ends this loop.
                if (!dev.life_indicator)
                {
                    CTManagerModel.ctManModel.CT_thread.Abort();
                }
            }


        }


        /// <summary>
        /// Text of the last list entry that was matched to a device; ListenForDeviceChange
        /// reselects it after rebuilding the list.
        /// </summary>
        private string PrevSelectedDevice { get;  set; }


        /// <summary>
        /// Matches the chosen list entry to a live HID device by serial number and wraps it as
        /// DeviceWrapper key 1, with a tool type taken from the product name. It then blinks the
        /// LED and starts the disconnect watcher. Start is disabled while this runs and enabled
        /// only at the end.
        /// </summary>
        private void DeviceList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            CTManagerModel.ctManModel.StartButton = false;

            bool foundvalidCT210 = false;
               

            if (DeviceList.SelectedItem != null) {

                // Cleared first, so a failed match leaves no device from an earlier selection.
                TempBackEnd.TempBackEnd.Instance.ConnectedDevice = null;
                // Rescans until no device with vendor 0x2150 reports an empty product name or
                // serial, so the match below compares complete serials; the loop keeps spinning
                // while any such device is present.
                while (!foundvalidCT210)
                {

                    List<HidDevice> ListofDevices = new List<HidDevice>();

                    var deviceList = new HidDeviceLoader().GetDevices();

                    foundvalidCT210 = true;

                    foreach (HidDevice dev in deviceList)
                    {
                        if (dev.VendorID == 0x2150)
                        {
                            // An empty name or serial marks the scan as incomplete and forces
                            // another full rescan.
                            if (dev.ProductName == "" || dev.SerialNumber == "")
                            {
                                foundvalidCT210 = false;
                            }
                            else
                            {


                                // List entries read "name  :  serial"; splitting at ':' and
                                // removing spaces leaves the serial, so "ToolA  :  123" gives
                                // "123".
                                if (dev.SerialNumber == DeviceList.SelectedItem.ToString().Split(':')[1].Replace(" ", String.Empty))
                                {
                                    TempBackEnd.TempBackEnd.Instance.ConnectedDevice = dev;
                                    PrevSelectedDevice = DeviceList.SelectedItem.ToString();
                                   
                                }

                            }

                        }

                    }

                }

                // Any USB listen thread in the back end is aborted before wrapping, whether or not
                // a device matched.
                if (TempBackEnd.TempBackEnd.Instance.USBListenThread != null)
                {
                    TempBackEnd.TempBackEnd.Instance.USBListenThread.Abort();
                }


                // No device matched the selected serial (it was unplugged), so nothing is connected.
                if (TempBackEnd.TempBackEnd.Instance.ConnectedDevice == null)
                    return;
                // The tool type is chosen by a substring of the product name. A name containing
                // neither string creates no new wrapper, so key 1 keeps whatever it held before.
                if (TempBackEnd.TempBackEnd.Instance.ConnectedDevice.ProductName.ToString().Contains("CT210"))
                {
                   var CT = new DeviceWrapper()
                    {
                        TypeOfTool = "CT210"
                    };

                

                    CT.InitializeModel(TempBackEnd.TempBackEnd.Instance.ConnectedDevice);

                    // Key 1 is the only key read in this view, so registering here makes this
                    // device the target of every later command.
                    DeviceDictionary.SetDevDict(1, CT);


                }
                else if (TempBackEnd.TempBackEnd.Instance.ConnectedDevice.ProductName.ToString().Contains("DS100"))
                {
                    var CT = new DeviceWrapper()
                    {
                        TypeOfTool = "DS100"
                    };



                    CT.InitializeModel(TempBackEnd.TempBackEnd.Instance.ConnectedDevice);

                    DeviceDictionary.SetDevDict(1, CT);
                }
                

                
                    // ToggleLed is started without awaiting, so the blinking continues while the
                    // rest of this method runs.
                    ToggleLed();
                

                // A true CTConnected is what keeps ListenForDeviceDC polling.
                TempBackEnd.TempBackEnd.Instance.CTConnected = true;

                //Disconnect Unexpected thread - detect Disconnect
                if (CheckforDC_thread != null)
                {
                    // Only one watcher runs at a time: the previous one is aborted before a new
                    // one starts for this device.
                    CheckforDC_thread.Abort();
                }

                // The watcher is a background thread, so it does not hold the application open.
                CheckforDC_thread = new Thread(() =>
                {
                    Thread.CurrentThread.IsBackground = true;
                    ListenForDeviceDC();


                });
                CheckforDC_thread.Start();

               

                CTManagerModel.ctManModel.StartButton = true;
            }
           

        }

        /// <summary>
        /// Polls every 2 s until CTConnected is cleared elsewhere, then resets the UI and clears
        /// deviceListUpToDate so the device list is rebuilt on the next scan.
        /// </summary>
        public async void ListenForDeviceDC()
        {
           
         
            //loop
            do
            {
                // A drop of the flag is noticed between 0 and 2 s after it happens.
                await Task.Delay(2000);


            } while (TempBackEnd.TempBackEnd.Instance.CTConnected == true); // true

            // CTStreaming is cleared first because ListenForDeviceChange rebuilds the list only
            // when nothing is streaming.
            CTManagerModel.ctManModel.CTStreaming = false;
            CTManagerModel.ctManModel.StopEntireGUI();
            ResetButtons();
            deviceListUpToDate = false;

            // DeviceList is bound to the UI, and the watcher was started on its own thread, so the
            // clear goes through the dispatcher.
            Application.Current.Dispatcher.Invoke(() =>
            {
                CTManagerModel.ctManModel.DeviceList.Clear();
            });

            CTManagerModel.ctManModel.SelectedDevice = null;

        }




        /// <summary>
        /// Every 500 ms the device list is rebuilt when it is marked stale and nothing is
        /// streaming. Otherwise the devices are compared with the last snapshot, and
        /// deviceListUpToDate is cleared when the set has changed.
        /// </summary>
        public async void ListenForDeviceChange()
        {
            // Never returns; it lives as long as its background thread.
            while (true)
            {
                await Task.Delay(500);
                bool selected_device_found = false;

                if (!deviceListUpToDate && !CTManagerModel.ctManModel.CTStreaming)
                {
                    // The list is unlocked, cleared and refilled from a fresh back-end scan;
                    // PrevDevices keeps that scan as the snapshot that later passes compare
                    // against.
                    CTManagerModel.ctManModel.DeviceListActive = true;
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        CTManagerModel.ctManModel.DeviceList.Clear();

                    });

                    CTManagerModel.ctManModel.SelectedDevice = null;


                    TempBackEnd.TempBackEnd.Instance.ListOfDevices.Clear();

                    TempBackEnd.TempBackEnd.Instance.GetListofDevices();

                    PrevDevices.Clear();
                    PrevDevices.AddRange(TempBackEnd.TempBackEnd.Instance.ListOfDevices);

                    foreach (var dev in TempBackEnd.TempBackEnd.Instance.ListOfDevices)
                    {
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            // An entry is the text between the first and second '-' of the product
                            // name with spaces removed, then "  :  " and the serial;
                            // DeviceList_SelectionChanged parses the serial back out of this
                            // format. For example "Kit - Tool A" with serial 123 gives "ToolA  :
                            // 123".
                            CTManagerModel.ctManModel.DeviceList.Add((dev.ProductName.Split('-')[1]).Replace(" ", String.Empty) + "  :  " + dev.SerialNumber);
                        });
                    }

                    // The previous selection is restored if it is still listed; otherwise the
                    // first entry is picked, and an empty list leaves SelectedDevice null.
                    foreach (string str in CTManagerModel.ctManModel.DeviceList)
                    {
                        if (str == PrevSelectedDevice)
                        {
                            CTManagerModel.ctManModel.SelectedDevice = str;
                            selected_device_found = true;
                        }
                    }

                    if (!selected_device_found && CTManagerModel.ctManModel.DeviceList.Count > 0)
                        CTManagerModel.ctManModel.SelectedDevice = CTManagerModel.ctManModel.DeviceList[0];



                    // Marked up to date, so later passes only compare scans until a change or a
                    // disconnect clears the flag.
                    deviceListUpToDate = true;

                }
                else
                {
                    // Every other pass rescans and compares with the snapshot. While streaming
                    // this branch also runs, so a changed set only marks the list stale, and the
                    // rebuild waits until the stream stops.
                    TempBackEnd.TempBackEnd.Instance.ListOfDevices.Clear();

                    TempBackEnd.TempBackEnd.Instance.GetListofDevices();

                    if (!CompareLists(TempBackEnd.TempBackEnd.Instance.ListOfDevices, PrevDevices))
                    {
                        deviceListUpToDate = false;
                    }
                   
                }
            }

        }
        /// <summary>
        /// Returns true when both lists hold the same distinct devices, in any order. Except is a
        /// set difference using HidDevice's default equality, so duplicates do not count: [a, a]
        /// and [a] compare equal, while [a] and [a, b] do not.
        /// </summary>
        public bool CompareLists(List<HidDevice> list1, List<HidDevice> list2)
        {
            List<HidDevice> onlyInFirst = list1.Except(list2).ToList();
            List<HidDevice> onlyInSecond = list2.Except(list1).ToList();

            return !onlyInFirst.Any() && !onlyInSecond.Any();
        }




        /// <summary>
        /// Shows the loader icon, then resets and configures the tool from the model's flags in a
        /// fixed order: stop streaming, power off, IC type, comms, DUT and level-shifter voltages,
        /// I2C, event mode, an IO pin, power on, then a version read. Waits of 100 to 200 ms
        /// separate the steps. It ends by enabling the chip buttons, setting CTSetup and, for
        /// either preset option, writing a header's settings to the chip.
        /// </summary>
        public async Task LoadCT()
        {
            StartIcon.Visibility = Visibility.Hidden;
            LoaderIcon.Visibility = Visibility.Visible;

            //Voltage
            double Voltage = CT210_constants.VOLTAGE_CONSTANTS.Voltage_3v3;
            // Voltage defaults to 3.3 and is overridden by whichever flag is set; if both are set,
            // the 3.3 check runs last and wins.
            if (CTManagerModel.ctManModel.Voltage_1_8)
            {
                Voltage = CT210_constants.VOLTAGE_CONSTANTS.Voltage_1v8;
            }

            if (CTManagerModel.ctManModel.Voltage_3_3)
            {
                Voltage = CT210_constants.VOLTAGE_CONSTANTS.Voltage_3v3;
            }

            //Comms
            CT210_constants.COMMS_SPEED CommsSpeed = CT210_constants.COMMS_SPEED.CommsSpeed_Medium;

            // Speed follows the same scheme: Medium by default, with the later checks winning, so
            // Fast beats Medium and Medium beats Slow when several are set.
            if (CTManagerModel.ctManModel.CommsSpeed_Slow)
            {
                CommsSpeed = CT210_constants.COMMS_SPEED.CommsSpeed_Slow;
            }

            if (CTManagerModel.ctManModel.CommsSpeed_Medium)
            {
                CommsSpeed = CT210_constants.COMMS_SPEED.CommsSpeed_Medium;
            }

            if (CTManagerModel.ctManModel.CommsSpeed_Fast)
            {
                CommsSpeed = CT210_constants.COMMS_SPEED.CommsSpeed_Fast;
            }

            //I2C 
            CT210_constants.I2C_PULLUP PullUp = CT210_constants.I2C_PULLUP.I2CPullUps_Enabled;

            // Pull-ups default to enabled; Disabled is checked last, so it wins if both flags are
            // set.
            if (CTManagerModel.ctManModel.PullUp_Enabled)
            {
                PullUp = CT210_constants.I2C_PULLUP.I2CPullUps_Enabled;
            }

            if (CTManagerModel.ctManModel.PullUp_Disabled)
            {
                PullUp = CT210_constants.I2C_PULLUP.I2CPullUps_Disabled;
            }

            DeviceWrapper CT = DeviceDictionary.GetDevDict(1);

            // The tool is stopped and powered off before any setting changes, so a reload while
            // running starts from an off state.
            CT.StopStreaming();

            await Task.Delay(100);

            CT.PowerOff();

            await Task.Delay(100);
            // IC type, comms, voltages and I2C setup are all sent while the target is unpowered,
            // before PowerOn.
            CT.SetICType(CT210_constants.IC_TYPE.ICType_IQS266);

            CT.SetupComms(CT210_constants.COMMS_TYPE.CommsType_I2C, CommsSpeed);
            CT.SetDUTVoltage(Voltage);
            CT.SetLSVoltage();
            // I2C settings - RDY pin enabled, no stop condition, 0x44 address, port 0, 8-bit address
            CT.ConfigI2C(CT210_constants.I2C_TYPE.I2CType_Ready_Active_Low, PullUp, CT210_constants.I2C_ADDRESS.I2CAddress_IQS266, CT210_constants.I2C_RDYPIN.I2CRdyPin_Pin6, CT210_constants.I2C_STOP.I2CStop_NoStop, CT210_constants.I2C_POLL.I2CPolling_Disabled, CT210_constants.I2C_FASTLEVELSHIFTERS.I2CFastLevelshifters_Disabled, CT210_constants.I2C_PORTNUM.I2CPortNum_2, CT210_constants.I2C_ADDRSIZE.I2CAddrSize_8bit);

            await Task.Delay(100);
            CT.EventMode(2, 240, 2000, 60);
            await Task.Delay(100);
            //Setup UI
            CT.WriteIO(CT210_constants.IO_NR.IONr1, CT210_constants.IO_STATE.IOState_HIGH);

            await Task.Delay(100);

            // Settings become available as soon as the target is powered.
            CT.PowerOn();
            CTManagerModel.ctManModel.CTSettings_Enabled = true;

            // After 200 ms of power the version is read over I2C and shown.
            await Task.Delay(200);
            //deviceVersion
            CheckDeviceVersion();

            await Task.Delay(100);
            // Header import and export, tree writes and the chip command buttons are enabled only
            // once the chip is configured and powered.
            CTManagerModel.ctManModel.ExportHButton = true;
            CTManagerModel.ctManModel.ImportHButton = true;

            TreeSettingsView.settings.write_enabled = true;
            TreeSettingsView.settings.update_enabled = true;

            ButtonsModel.buttons.AckResetEnabled = true;
            ButtonsModel.buttons.RedoATIEnabled = true;
            ButtonsModel.buttons.SoftResetEnabled = true;
            ButtonsModel.buttons.DoReseedEnabled = true;

         

            // CTSetup tells StartButton_Click that, in manual mode, a later Start may skip this
            // method.
            CTManagerModel.ctManModel.CTSetup = true;

            // A preset header is loaded, then RedoATI is forced on, the eight flags are packed
            // into ProxSettings0 and all the settings are written as Write to Chip writes them.
            if (TreeSettingsView.settings.Option1Enabled)
            {
                // The two presets differ in the header file they load, and only Option 1 waits 100
                // ms before writing.
                string filename = "IQS266 AZP837A01_init_1V03.h";

                await TreeSettingsView.settings.ReadHFile(filename);
                TreeSettingsView.settings.RedoATI = true;

                // After ConvertToByte, BitArray index 0 is the lowest bit, so ForceHalt lands in
                // bit 0 and AutoATI in bit 7; with only RedoATI set, index 4 gives 0x10.
                BitArray arr = new BitArray(new bool[] { TreeSettingsView.settings.ForceHalt, TreeSettingsView.settings.IncreaseStability, TreeSettingsView.settings.DebugATI, TreeSettingsView.settings.DoReseed, TreeSettingsView.settings.RedoATI, TreeSettingsView.settings.ATIBand_large, TreeSettingsView.settings.PartialATI, TreeSettingsView.settings.AutoATI });

                TreeSettingsView.settings.ProxSettings0 = ConvertToByte(arr);

                await Task.Delay(100);
                // After the write, 250 ms pass before the tree is read back from the chip.
                TreeSettingsView.WriteSettingsToChip(CT);

                await Task.Delay(250);

                await TreeSettingsView.settings.ReadTreeFromChip();
            }
            else if (TreeSettingsView.settings.Option2Enabled)
            {

                // Option 2 turns off the 1.8 V choice in the UI.
                CTManagerModel.ctManModel.Voltage_1_8_Enabled = false;

                string filename = "IQS266 AZP839A03_init_1v01.h";

                await TreeSettingsView.settings.ReadHFile(filename);
                TreeSettingsView.settings.RedoATI = true;

                // Same packing as Option 1; RedoATI is forced true just above, so bit 4 of
                // ProxSettings0 is set in what is written.
                BitArray arr = new BitArray(new bool[] { TreeSettingsView.settings.ForceHalt, TreeSettingsView.settings.IncreaseStability, TreeSettingsView.settings.DebugATI, TreeSettingsView.settings.DoReseed, TreeSettingsView.settings.RedoATI, TreeSettingsView.settings.ATIBand_large, TreeSettingsView.settings.PartialATI, TreeSettingsView.settings.AutoATI });

                TreeSettingsView.settings.ProxSettings0 = ConvertToByte(arr);

                TreeSettingsView.WriteSettingsToChip(CT);

                await Task.Delay(250);

                await TreeSettingsView.settings.ReadTreeFromChip();
            }


        }


        ////deviceVersion
        private void CheckDeviceVersion()
        {
            // Reads two bytes from register 0x00 and shows the returned buffer's bytes at
            // positions 4 and 5 as "a : b", so 12 and 3 give "12 : 3"; the version label is made
            // visible at once.
            DeviceWrapper dev = DeviceDictionary.GetDevDict(1);
            byte[] InfoResponseArr = new byte[36];
            InfoResponseArr = dev.I2CRead_8bitAddr(0x00, 2);
            CTManagerModel.ctManModel.DeviceVersion = InfoResponseArr[4] + " : " + InfoResponseArr[5];
            CTManagerModel.ctManModel.VersionVisible = Visibility.Visible;

        }
        /// <summary>
        /// Packs exactly eight bits into one byte, with index 0 going to the least significant bit;
        /// any other count throws ArgumentException. For example {true, false, true, false, false,
        /// false, false, false} gives 0x05.
        /// </summary>
        private byte ConvertToByte(BitArray bits)
        {
            if (bits.Count != 8)
            {
                throw new ArgumentException("bits");
            }
            byte[] bytes = new byte[1];
            bits.CopyTo(bytes, 0);
            return bytes[0];
        }

        

        /// <summary>
        /// Waits 1 s, reads the settings tree from the chip, then enables Start and swaps the
        /// loader icon for the start icon.
        /// </summary>
        public async Task UpdateTreeInitial()
        {
            await Task.Delay(1000);
            await TreeSettingsView.settings.ReadTreeFromChip();
            await Task.Delay(100);
            CTManagerModel.ctManModel.StartButton = true;
            LoaderIcon.Visibility = Visibility.Hidden;
            StartIcon.Visibility = Visibility.Visible;
        }


        /// <summary>
        /// Blinks the LED white three times, 200 ms on and 200 ms off, and ends off; the five waits
        /// add up to about 1 s.
        /// </summary>
        public async Task ToggleLed()
        {
            DeviceWrapper dev = DeviceDictionary.GetDevDict(1);

            dev.setLed(CT210_constants.LED_COLOURS.LED_WHITE);

            await Task.Delay(200);

            dev.setLed(CT210_constants.LED_COLOURS.LED_OFF);

            await Task.Delay(200);

            dev.setLed(CT210_constants.LED_COLOURS.LED_WHITE);

            await Task.Delay(200);

            dev.setLed(CT210_constants.LED_COLOURS.LED_OFF);

            await Task.Delay(200);

            dev.setLed(CT210_constants.LED_COLOURS.LED_WHITE);

            await Task.Delay(200);

            dev.setLed(CT210_constants.LED_COLOURS.LED_OFF);
        }
        

        /// <summary>
        /// Starts the device-change poller once the list control loads; deviceListUpToDate is
        /// cleared first so the first pass fills the list.
        /// </summary>
        private void DeviceList_Loaded(object sender, RoutedEventArgs e)
        {
            CheckforDeviceChange_thread = new Thread(() =>
            {
                Thread.CurrentThread.IsBackground = true;
                deviceListUpToDate = false;
                ListenForDeviceChange();

            });
            CheckforDeviceChange_thread.Start();
        }
        /// <summary>
        /// Shared between the poller and the disconnect watcher: false means the list must be
        /// rebuilt at the next pass where nothing is streaming.
        /// </summary>
        public bool deviceListUpToDate = false;
        /// <summary>
        /// Snapshot of the scan that built the list, compared with each new scan.
        /// </summary>
        public List<HidDevice> PrevDevices = new List<HidDevice>();

        /// <summary>
        /// Handlers are added on each click before the window is shown modally; they keep the
        /// shared window hidden instead of closed.
        /// </summary>
        private void LogButton_Click(object sender, RoutedEventArgs e)
        {

            window.Closing += Window_Closing;
            window.Deactivated += Window_Deactivated;

            window.ShowDialog();

        }
        /// <summary>
        /// Losing focus hides the log window.
        /// </summary>
        private void Window_Deactivated(object sender, System.EventArgs e)
        {
            window.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Closing is cancelled and the window hidden, because a closed WPF window cannot be shown
        /// again and this one is static.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
            window.Hide();
        }

        /// <summary>
        /// Sets the visible buttons for the new AutoStream value. Manual mode exposes the power
        /// button that matches the stream state. AutoStream mode exposes Start or Stop and hides
        /// both power buttons, since Start and Stop then handle power through LoadCT and
        /// StopButton_Click.
        /// </summary>
        private void StreamingCheckbox_Click(object sender, RoutedEventArgs e)
        {
            if (!CTManagerModel.ctManModel.AutoStream)
            {
                if (CTManagerModel.ctManModel.CTStreaming)
                {
                    CTManagerModel.ctManModel.PowerOffButton = true;
                }
                else
                {
                    CTManagerModel.ctManModel.PowerOnButton = true;
                }
            }
            else
            {
                if (CTManagerModel.ctManModel.CTStreaming)
                {
                    CTManagerModel.ctManModel.StopButton = true;
                }
                else
                {
                    CTManagerModel.ctManModel.StartButton = true;
                }

                CTManagerModel.ctManModel.PowerOffButton = false;
                CTManagerModel.ctManModel.PowerOnButton = false;
             
            }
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
        /// Runs the storyboard named by the key on the panel, then shows the opposite button; the
        /// key's text decides which, so a key containing "Show" reveals the hide button.
        /// </summary>
        private void ShowHideMenu(string Storyboard, Button btnHide, Button btnShow, StackPanel pnl)
        {

            ((Storyboard)this.Resources[Storyboard]).Begin(pnl);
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
        /// Applies the chosen DUT voltage straight to the tool; if both flags are set, 3.3 V is
        /// sent last.
        /// </summary>
        private async void CTSettings_Click(object sender, RoutedEventArgs e)
        {
            DeviceWrapper dev = DeviceDictionary.GetDevDict(1);
            if (CTManagerModel.ctManModel.Voltage_1_8)
            {
                dev.SetDUTVoltage(CT210_constants.VOLTAGE_CONSTANTS.Voltage_1v8);
            }
            if(CTManagerModel.ctManModel.Voltage_3_3)
            {
                dev.SetDUTVoltage(CT210_constants.VOLTAGE_CONSTANTS.Voltage_3v3);
            }
        }
        /// <summary>
        /// Asks for a target .h file, starting in a Resources folder under the user's documents,
        /// and writes it only when the dialog returns true.
        /// </summary>
        private void ExportHButton_Click(object sender, RoutedEventArgs e)
        {

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.FileName = "IQS266_init";
            sfd.DefaultExt = ".h";
            sfd.Filter = "Header files (.h)|*.h";
            var myDocs = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            sfd.InitialDirectory = myDocs + "\\Obvevo\\Resources";
            if (sfd.ShowDialog() == true)
            {
                string filename = sfd.FileName;

                GenerateHFile(filename);
            }
        }

        /// <summary>
        /// Reads the settings tree from the chip first, so the header holds the chip's current
        /// values. It then truncates the file and appends a comment block, an include guard and one
        /// #define per setting, grouped by register range.
        /// </summary>
        public async void GenerateHFile(string filename)
        {

            DeviceDictionary.GetDevDict(1);

            await TreeSettingsView.settings.ReadTreeFromChip();

            // Writing an empty string truncates any existing file, so the appends below start from
            // nothing.
            File.WriteAllText(filename, String.Empty);

            File.AppendAllText(filename, "/*" + "\n" + "* This file contains all the necessary settings for the IQS266 and this file can" + "\n" + "* be changed from the GUI or edited here" + "\n" + "* File:   IQS266_init.h" + "\n" + "* Author: Obvevo" + "\n" + "*/ ");
            File.AppendAllText(filename, Environment.NewLine);
            File.AppendAllText(filename, "\n#ifndef IQS266_INIT_H\n#define IQS266_INIT_H");
            File.AppendAllText(filename, Environment.NewLine);

            //prox settings

            File.AppendAllText(filename, "\n/* Change the Prox Settings */\n" + "/* Memory Map Position 0x80 - 0x81 */");
            // Names are padded to 50 characters, counting the leading newline, so the values line
            // up in one column; X2 gives two uppercase hex digits, so 10 becomes 0x0A.
            File.AppendAllText(filename, "\n#define PXS_SETTINGS_0".PadRight(50) + "0x" + TreeSettingsView.settings.ProxSettings0.ToString("X2"));
            File.AppendAllText(filename, "\n#define PXS_SETTINGS_1".PadRight(50) + "0x" + TreeSettingsView.settings.ProxSettings1.ToString("X2"));
            File.AppendAllText(filename, "\n#define PXS_SETTINGS_2".PadRight(50) + "0x" + TreeSettingsView.settings.ProxSettings2.ToString("X2"));
            File.AppendAllText(filename, "\n#define PXS_SETTINGS_3".PadRight(50) + "0x" + TreeSettingsView.settings.ProxSettings3.ToString("X2"));

            File.AppendAllText(filename, Environment.NewLine);

            //prox events mask

            File.AppendAllText(filename, "\n/* Change the Event Mask and Timeout Periods */\n" + "/* Memory Map Position 0x82 - 0x83 */");
            File.AppendAllText(filename, "\n#define EVENT_MASK".PadRight(50) + "0x" + TreeSettingsView.settings.EventMask.ToString("X2"));
            File.AppendAllText(filename, "\n#define ZOOM_TIMEOUT".PadRight(50) + "0x" + TreeSettingsView.settings.ZoomTimeoutByte.ToString("X2"));
            File.AppendAllText(filename, "\n#define HALT_TIMEOUT".PadRight(50) + "0x" + TreeSettingsView.settings.HaltTimeoutByte.ToString("X2"));
            File.AppendAllText(filename, "\n#define RDY_TIMEOUT".PadRight(50) + "0x" + TreeSettingsView.settings.RDYTimeoutByte.ToString("X2"));
            File.AppendAllText(filename, Environment.NewLine);
            //report rates
            File.AppendAllText(filename, "\n/* Change the Report Rates */\n" + "/* Memory Map Position 0x84 */");
            File.AppendAllText(filename, "\n#define NM_PERIOD".PadRight(50) + "0x" + TreeSettingsView.settings.NormalModePeriodByte.ToString("X2"));
            File.AppendAllText(filename, "\n#define LP_PERIOD".PadRight(50) + "0x" + TreeSettingsView.settings.LowPowerPeriodByte.ToString("X2"));
            File.AppendAllText(filename, Environment.NewLine);
            //Thresholds

            File.AppendAllText(filename, "\n/* Change the Thresholds */\n" + "/* Memory Map Position 0x85 - 0x88 */");
            File.AppendAllText(filename, "\n#define PROX_THR_CH0".PadRight(50) + "0x" + TreeSettingsView.settings.ProxThresholdCh0Byte.ToString("X2"));
            File.AppendAllText(filename, "\n#define TOUCH_THR_CH0".PadRight(50) + "0x" + TreeSettingsView.settings.TouchThresholdCh0Byte.ToString("X2"));
            File.AppendAllText(filename, "\n#define TOUCH_THR_CH1".PadRight(50) + "0x" + TreeSettingsView.settings.TouchThresholdCh1Byte.ToString("X2"));
            File.AppendAllText(filename, "\n#define TOUCH_THR_CH2".PadRight(50) + "0x" + TreeSettingsView.settings.TouchThresholdCh2Byte.ToString("X2"));
            File.AppendAllText(filename, "\n#define TOUCH_THR_CH3".PadRight(50) + "0x" + TreeSettingsView.settings.TouchThresholdCh3Byte.ToString("X2"));
            File.AppendAllText(filename, "\n#define TOUCH_THR_CH4".PadRight(50) + "0x" + TreeSettingsView.settings.TouchThresholdCh4Byte.ToString("X2"));
            File.AppendAllText(filename, "\n#define TOUCH_THR_CH5".PadRight(50) + "0x" + TreeSettingsView.settings.TouchThresholdCh5Byte.ToString("X2"));
            File.AppendAllText(filename, "\n#define TOUCH_THR_CH6".PadRight(50) + "0x" + TreeSettingsView.settings.TouchThresholdCh6Byte.ToString("X2"));
            File.AppendAllText(filename, Environment.NewLine);
            //Active Channels
            File.AppendAllText(filename, "\n/* Change the Channel Settings */\n" + "/* Memory Map Position 0x89 - 0x8A */");
            File.AppendAllText(filename, "\n#define ATI_TARGET_CH1_6".PadRight(50) + "0x" + TreeSettingsView.settings.ATITargetCH1_6Byte.ToString("X2"));
            File.AppendAllText(filename, "\n#define ATI_TARGET_CH0".PadRight(50) + "0x" + TreeSettingsView.settings.ATITargetCH0Byte.ToString("X2"));
            File.AppendAllText(filename, "\n#define BASE_VALUE_CH1_6_CH0".PadRight(50) + "0x" + TreeSettingsView.settings.BaseValueByte.ToString("X2"));
            File.AppendAllText(filename, "\n#define ACTIVE_CHANNELS".PadRight(50) + "0x" + TreeSettingsView.settings.ActiveChannels.ToString("X2"));
            File.AppendAllText(filename, Environment.NewLine);
            //Gesture settings tap
            File.AppendAllText(filename, "\n/* Change the Tap Gesture Settings */\n" + "/* Memory Map Position 0x8B */");
            File.AppendAllText(filename, "\n#define TAP_TIMER_LIMIT".PadRight(50) + "0x" + TreeSettingsView.settings.TapTimerLimitByte.ToString("X2"));
            File.AppendAllText(filename, "\n#define TAP_THRESHOLD".PadRight(50) + "0x" + TreeSettingsView.settings.TapThresholdByte.ToString("X2"));
            File.AppendAllText(filename, Environment.NewLine);
            //Gesture settings swipe
            File.AppendAllText(filename, "\n/* Change the Swipe Gesture Settings */\n" + "/* Memory Map Position 0x8C */");
            File.AppendAllText(filename, "\n#define SWIPE_TIMER_LIMIT".PadRight(50) + "0x" + TreeSettingsView.settings.SwipeTimerLimitByte.ToString("X2"));
            File.AppendAllText(filename, "\n#define SWIPE_THRESHOLD".PadRight(50) + "0x" + TreeSettingsView.settings.SwipeThresholdByte.ToString("X2"));
            File.AppendAllText(filename, Environment.NewLine);
            //Sens and comp
            File.AppendAllText(filename, "\n/* Change the Multiplication & Compensation Settings */\n" + "/* Memory Map Position 0x8D - 0x93 */");
            // Multiplier and compensation bytes alternate for each channel, 0 to 6.
            File.AppendAllText(filename, "\n#define SENS_&_COMP_0".PadRight(50) + "0x" + TreeSettingsView.settings.Ch0MultByte.ToString("X2"));
            File.AppendAllText(filename, "\n#define COMPENSATION_0".PadRight(50) + "0x" + TreeSettingsView.settings.Ch0CompensationByte.ToString("X2"));
            File.AppendAllText(filename, "\n#define SENS_&_COMP_1".PadRight(50) + "0x" + TreeSettingsView.settings.Ch1MultByte.ToString("X2"));
            File.AppendAllText(filename, "\n#define COMPENSATION_1".PadRight(50) + "0x" + TreeSettingsView.settings.Ch1CompensationByte.ToString("X2"));
            File.AppendAllText(filename, "\n#define SENS_&_COMP_2".PadRight(50) + "0x" + TreeSettingsView.settings.Ch2MultByte.ToString("X2"));
            File.AppendAllText(filename, "\n#define COMPENSATION_2".PadRight(50) + "0x" + TreeSettingsView.settings.Ch2CompensationByte.ToString("X2"));
            File.AppendAllText(filename, "\n#define SENS_&_COMP_3".PadRight(50) + "0x" + TreeSettingsView.settings.Ch3MultByte.ToString("X2"));
            File.AppendAllText(filename, "\n#define COMPENSATION_3".PadRight(50) + "0x" + TreeSettingsView.settings.Ch3CompensationByte.ToString("X2"));
            File.AppendAllText(filename, "\n#define SENS_&_COMP_4".PadRight(50) + "0x" + TreeSettingsView.settings.Ch4MultByte.ToString("X2"));
            File.AppendAllText(filename, "\n#define COMPENSATION_4".PadRight(50) + "0x" + TreeSettingsView.settings.Ch4CompensationByte.ToString("X2"));
            File.AppendAllText(filename, "\n#define SENS_&_COMP_5".PadRight(50) + "0x" + TreeSettingsView.settings.Ch5MultByte.ToString("X2"));
            File.AppendAllText(filename, "\n#define COMPENSATION_5".PadRight(50) + "0x" + TreeSettingsView.settings.Ch5CompensationByte.ToString("X2"));
            File.AppendAllText(filename, "\n#define SENS_&_COMP_6".PadRight(50) + "0x" + TreeSettingsView.settings.Ch6MultByte.ToString("X2"));
            File.AppendAllText(filename, "\n#define COMPENSATION_6".PadRight(50) + "0x" + TreeSettingsView.settings.Ch6CompensationByte.ToString("X2"));

            File.AppendAllText(filename, Environment.NewLine);
            // Closes the include guard opened at the top.
            File.AppendAllText(filename, "\n#endif\t/* IQS266_INIT_H */");

        }

        /// <summary>
        /// Picks any file, starting in the same Resources folder as export, and passes its path to
        /// ReadHFile; filename stays null if the dialog does not return true.
        /// </summary>
        private async void ImportHButton_Click(object sender, RoutedEventArgs e)
        {

            string filename = null;

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "All Files (*.*)|*.*";
            ofd.FilterIndex = 1;

            var myDocs = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            ofd.InitialDirectory = myDocs + "\\Obvevo\\Resources";

            if (ofd.ShowDialog() == true)
            {
                filename = ofd.FileName;
            }

            await TreeSettingsView.settings.ReadHFile(filename);
        }

    }
}
