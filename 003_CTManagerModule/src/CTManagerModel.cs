/*
 * Holds the bindable state of the device manager panel and can shut down the program's worker
 * threads. Every public property wraps a private field and raises PropertyChanged with its own
 * name on each set, even when the value does not change. Voltage_3_3, CommsType_RDY_Active_Low,
 * CommsSpeed_Medium and PullUp_Enabled start true, and Voltage_1_8, CommsType_RDY_Active_High,
 * CommsSpeed_Slow, CommsSpeed_Fast and PullUp_Disabled start false. Setting one of these does not
 * clear the others, so keeping a single choice among them is left to whoever sets them.
 * StopEntireGUI reaches into the static shared models of the bar, scope, XY, events, buttons and
 * logging modules, aborting their threads and emptying their displays.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Threading;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using HidSharp;
using BarModule;
using TempBackEnd;
using FontAwesome.WPF;
using ScopeModule.Views;
using TreeSettingsModule.Views;
using TreeSettingsModule;
using XYModule.Views;
using CTManagerModule.Views;
using EventsModule;
using ButtonsModule;
using OxyPlot;

namespace CTManagerModule
{
		public class CTManagerModel: INotifyPropertyChanged
		{

        private bool _startbutton;
        public event PropertyChangedEventHandler PropertyChanged;//Used for notifying the data bindings as to when commands from the textboxes are sent

        private bool _stopbutton;

        private bool _rescanbutton = true;

        private bool _poweronbutton;

        private bool _poweroffbutton;

        private bool _loggingbutton = true;

        private bool _devicelistactive = true;

        private bool _autostream = true;
        
        private bool _autostreamcheckbox = true;


        private bool _ctsetup;

    
        private bool _ctstreaming;

        private bool _voltage1_8;

        private bool _voltage1_8_enabled = true;

        private bool _voltage3_3 = true;

        private bool _commstype_rdy_active_low = true;

        private bool _commstype_rdy_active_high;

        private bool _commsspeed_slow;

        private bool _commsspeed_medium = true;

        private bool _commsspeed_fast;

        private bool _pullup_enabled = true;

        private bool _pullup_disabled;

        private bool _ctsettings_enabled;

        private bool _exporthbutton;

        private bool _importhbutton;

       /// <summary>
       /// Starts as an empty, non-null collection. Adding or removing entries raises the
       /// collection's own change events, while assigning a whole new collection through DeviceList
       /// raises PropertyChanged so bindings switch to it.
       /// </summary>
       private ObservableCollection<string> _devicelist = new ObservableCollection<string>();

        private string _selecteddevice;

        private string _deviceversion;

        /// <summary>
        /// Hidden stops the element being drawn but keeps its layout space, unlike Collapsed.
        /// </summary>
        private Visibility _versionvisible = Visibility.Hidden;

        /// <summary>
        /// Public so other code can create and store the worker thread here; nothing in this class
        /// starts it, and StopEntireGUI aborts it only when it is set.
        /// </summary>
        public Thread CT_thread;

        //This notifys the bindings as to when a value has changed
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means that a handler removed on another thread
            // between the null check and the call cannot leave a null to invoke.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }


        public bool StartButton
        {
            get {return _startbutton;}
            set {_startbutton = value; OnPropertyChanged("StartButton"); }
        }

        public bool StopButton
        {
            get { return _stopbutton;}
            set {_stopbutton = value; OnPropertyChanged("StopButton"); }
        }


        public bool RescanButton
        {
            get { return _rescanbutton; }
            set { _rescanbutton = value; OnPropertyChanged("RescanButton"); }
        }


        public bool PowerOnButton
        {
            get { return _poweronbutton; }
            set { _poweronbutton = value; OnPropertyChanged("PowerOnButton"); }
        }


        public bool PowerOffButton
        {
            get { return _poweroffbutton; }
            set { _poweroffbutton = value; OnPropertyChanged("PowerOffButton"); }
        }

        public bool LoggingButton
        {
            get { return _loggingbutton; }
            set { _loggingbutton = value; OnPropertyChanged("LoggingButton"); }
        }

        public bool DeviceListActive
        {
            get { return _devicelistactive; }
            set { _devicelistactive = value; OnPropertyChanged("DeviceListActive"); }
        }

        public bool AutoStream
        {
            get { return _autostream; }
            set { _autostream = value; OnPropertyChanged("AutoStream"); }
        }

        public bool AutoStreamCheckbox
        {
            get { return _autostreamcheckbox; }
            set { _autostreamcheckbox = value; OnPropertyChanged("AutoStreamCheckbox"); }
        }


    
        public bool CTSetup
        {
            get { return _ctsetup; }
            set { _ctsetup = value; OnPropertyChanged("CTSetup"); }
        }

       
        public bool CTStreaming
        {
            get {return _ctstreaming;}
            set {_ctstreaming = value; OnPropertyChanged("CTStreaming"); }
        }

        public bool Voltage_1_8
        {
            get { return _voltage1_8; }
            set { _voltage1_8 = value; OnPropertyChanged("Voltage_1_8"); }
        }

        public bool Voltage_1_8_Enabled
        {
            get { return _voltage1_8_enabled; }
            set { _voltage1_8_enabled = value; OnPropertyChanged("Voltage_1_8_Enabled"); }
        }


        public bool Voltage_3_3
        {
            get {return _voltage3_3;}
            set {_voltage3_3 = value; OnPropertyChanged("Voltage_3_3"); }
        }

        public bool CommsType_RDY_Active_Low
        {
            get { return _commstype_rdy_active_low; }
            set { _commstype_rdy_active_low = value; OnPropertyChanged("CommsType_RDY_Active_Low"); }
        }

        public bool CommsType_RDY_Active_High
        {
            get { return _commstype_rdy_active_high; }
            set { _commstype_rdy_active_high = value; OnPropertyChanged("CommsType_RDY_Active_High"); }
        }

        public bool CommsSpeed_Slow
        {
            get { return _commsspeed_slow; }
            set { _commsspeed_slow = value; OnPropertyChanged("CommsSpeed_Slow"); }
        }

        public bool CommsSpeed_Medium
        {
            get { return _commsspeed_medium; }
            set { _commsspeed_medium = value; OnPropertyChanged("CommsSpeed_Medium"); }
        }

        public bool CommsSpeed_Fast
        {
            get { return _commsspeed_fast; }
            set { _commsspeed_fast = value; OnPropertyChanged("CommsSpeed_Fast"); }
        }


        public bool PullUp_Enabled
        {
            get { return _pullup_enabled; }
            set { _pullup_enabled = value; OnPropertyChanged("PullUp_Enabled"); }
        }

        public bool PullUp_Disabled
        {
            get { return _pullup_disabled; }
            set { _pullup_disabled = value; OnPropertyChanged("PullUp_Disabled"); }
        }

        public bool CTSettings_Enabled
        {
            get { return _ctsettings_enabled; }
            set { _ctsettings_enabled = value; OnPropertyChanged("CTSettings_Enabled"); }
        }


        public bool ExportHButton
        {
            get { return _exporthbutton; }
            set { _exporthbutton = value; OnPropertyChanged("ExportHButton"); }
        }

        public bool ImportHButton
        {
            get { return _importhbutton; }
            set { _importhbutton = value; OnPropertyChanged("ImportHButton"); }
        }

        public ObservableCollection<string> DeviceList
        {
            get { return _devicelist; }
            set { _devicelist = value; OnPropertyChanged("DeviceList"); }
        }

        public string SelectedDevice
        {
            get { return _selecteddevice; }
            set { _selecteddevice = value; OnPropertyChanged("SelectedDevice"); }
        }

        public string DeviceVersion
        {
            get { return _deviceversion; }
            set { _deviceversion = value; OnPropertyChanged("DeviceVersion"); }
        }

        public Visibility VersionVisible
        {
            get {return _versionvisible;}
            set {_versionvisible = value;OnPropertyChanged("VersionVisible");}
        }


        private Type _typeoftool;
        /// <summary>
        /// Holds a Type for bindings or other modules; nothing in this class reads it.
        /// </summary>
        public Type TypeOfTool
        {
            get { return _typeoftool; }
            set { _typeoftool = value; OnPropertyChanged("TypeOfTool"); }
        }

        /// <summary>
        /// Stops all streaming and logging work and returns the displays to an empty state. The
        /// threads are aborted first, so that no worker is still adding points while the graphs, XY
        /// view, events and scope are cleared afterwards. Each thread reference is null-checked
        /// because a module that never started its thread leaves it null. The references are not
        /// reset to null after the abort.
        /// </summary>
        public void StopEntireGUI()
        {
            if (this.CT_thread != null)
            {
                this.CT_thread.Abort();
            }
            if (BarModel.barModel.bar_thread != null)
            {
                BarModel.barModel.bar_thread.Abort();
            }
            if (ScopeView.scopeModel.scope_thread != null)
            {
                ScopeView.scopeModel.scope_thread.Abort();
            }
            if (XYView.xyModel.xy_thread != null)
            {
                XYView.xyModel.xy_thread.Abort();
            }
            if (BarModel.barModel.bar_thread_touch_prox != null)
            {
                BarModel.barModel.bar_thread_touch_prox.Abort();
            }
            if (EventsModule.EventsModule.eventsViewModel.Events_thread != null)
            {
                EventsModule.EventsModule.eventsViewModel.Events_thread.Abort();
            }
            // Aborting this ends the consumer loop in Logging.HandleLogQueue; the next
            // StartLogging creates a fresh queue and thread.
            if (Logging.log.log_thread != null)
            {
                Logging.log.log_thread.Abort();
            }
            // Re-enables the log column checkboxes that StartLogging disabled, so a new session
            // can choose different columns.
            LoggingModel.loggingModel.LogSelectEnabled = true;

            BarModule.BarModel.barModel.ClearGraph();
            XYModule.Views.XYView.xyModel.ClearXY();
            EventsModule.EventsModule.eventsViewModel.ClearEventsModel();

            ButtonsModule.ButtonsModel.buttons.ResetButtonStates();

            // OxyPlot takes this SyncRoot while updating and rendering the model. Holding it keeps
            // a redraw from running over the series while the points are removed and the axis is
            // reset.
            lock (ScopeView.scopeModel.ScopePlotModel.SyncRoot)
            {
            ScopeView.scopeModel.removeAllPoints();
            ScopeView.scopeModel.counter = 0; //Reset the counter for new values that come in
            // The x axis goes back to 0..AmountofPoints so that the first new point, plotted at
            // counter 0, appears at the left edge.
            ScopeView.scopeModel.xaxis.Minimum = 0;
            ScopeView.scopeModel.xaxis.Maximum = ScopeView.scopeModel.AmountofPoints;
            }
            // This is requested after the lock is released. Passing true makes OxyPlot refresh its
            // data before redrawing, so the emptied series and reset axis show up.
            ScopeView.scopeModel.ScopePlotModel.InvalidatePlot(true);    

        }







        /// <summary>
        /// Shared instance that other code reaches through this field, created when the class is
        /// first used. StopEntireGUI relies on the other modules exposing their models in the same
        /// static way.
        /// </summary>
        public static CTManagerModel ctManModel = new CTManagerModel();



    }
}
