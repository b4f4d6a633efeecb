/*
 * Backs the logging checkboxes with bindable boolean properties, each of which raises
 * PropertyChanged on every set. Logging.StartLogging reads the LogCH, LogXY, LogSystemFlags,
 * LogEvents, LogTrackpadFlags, LogProx0 and LogTouch flags once per session to decide which header
 * columns to write. LogSelectEnabled is set false by StartLogging and set true again by
 * CTManagerModel.StopEntireGUI. Other code reaches this state through the static loggingModel
 * instance.
 */
using EventsModule;
using System.Linq;
using BarModule;
using Microsoft.Win32;
using ScopeModule;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using HidSharp;
using ScopeModule.Views;
using TempBackEnd;
using XYModule;
using TreeSettingsModule.Views;
using XYModule.Views;
using CTManagerModule;
using ButtonsModule;
using TreeSettingsModule;
using System.Collections.Concurrent;

namespace CTManagerModule
{
    /// <summary>
    /// Checkbox states that choose which columns StartLogging writes. Every column starts selected.
    /// The header is built once per session, and the column boxes are disabled (LogSelectEnabled)
    /// while it runs, so the rows keep matching it.
    /// </summary>
    class LoggingModel : INotifyPropertyChanged
    {
        #region ObservableProperties

        public event PropertyChangedEventHandler PropertyChanged;//Used for notifying the data bindings as to when commands from the textboxes are sent

        //This notifys the bindings as to when a value has changed
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The local copy guards against the last handler being removed on another thread
            // between the null check and the call.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Plain auto-properties: unlike the rest of this class they raise no PropertyChanged, so a
        /// binding on them does not see changes made from code.
        /// </summary>
        public bool startloggingwithstreaming { get; set; }
        public bool islogging { get; set; }


        /// <summary>
        /// Adds the column CH0. The other ACF flags add CH1 to CH6 in channel order, whatever order
        /// they are switched in.
        /// </summary>
        public bool LogCH0ACF
        {
            get { return _logch0acf; }
            set { _logch0acf = value; OnPropertyChanged("LogCH0ACF"); }
        }

        private bool _logch0acf = true;


        public bool LogCH1ACF
        {
            get { return _logch1acf; }
            set { _logch1acf = value; OnPropertyChanged("LogCH1ACF"); }
        }

        private bool _logch1acf = true;

        public bool LogCH2ACF
        {
            get { return _logch2acf; }
            set { _logch2acf = value; OnPropertyChanged("LogCH2ACF"); }
        }

        private bool _logch2acf = true;

        public bool LogCH3ACF
        {
            get { return _logch3acf; }
            set { _logch3acf = value; OnPropertyChanged("LogCH3ACF"); }
        }

        private bool _logch3acf = true;

        public bool LogCH4ACF
        {
            get { return _logch4acf; }
            set { _logch4acf = value; OnPropertyChanged("LogCH4ACF"); }
        }

        private bool _logch4acf = true;

        public bool LogCH5ACF
        {
            get { return _logch5acf; }
            set { _logch5acf = value; OnPropertyChanged("LogCH5ACF"); }
        }

        private bool _logch5acf = true;

        public bool LogCH6ACF
        {
            get { return _logch6acf; }
            set { _logch6acf = value; OnPropertyChanged("LogCH6ACF"); }
        }

        private bool _logch6acf = true;

        /// <summary>
        /// Adds CH0_LTA. All LTA columns come after all ACF columns, so with all fourteen on, CH6
        /// is column nine and CH0_LTA is column ten, counting Date and Time.
        /// </summary>
        public bool LogCH0LTA
        {
            get { return _logch0lta; }
            set { _logch0lta = value; OnPropertyChanged("LogCH0LTA"); }
        }

        private bool _logch0lta = true;

        public bool LogCH1LTA
        {
            get { return _logch1lta; }
            set { _logch1lta = value; OnPropertyChanged("LogCH1LTA"); }
        }

        private bool _logch1lta = true;

        public bool LogCH2LTA
        {
            get { return _logch2lta; }
            set { _logch2lta = value; OnPropertyChanged("LogCH2LTA"); }
        }

        private bool _logch2lta = true;

        public bool LogCH3LTA
        {
            get { return _logch3lta; }
            set { _logch3lta = value; OnPropertyChanged("LogCH3LTA"); }
        }

        private bool _logch3lta = true;

        public bool LogCH4LTA
        {
            get { return _logch4lta; }
            set { _logch4lta = value; OnPropertyChanged("LogCH4LTA"); }
        }

        private bool _logch4lta = true;

        public bool LogCH5LTA
        {
            get { return _logch5lta; }
            set { _logch5lta = value; OnPropertyChanged("LogCH5LTA"); }
        }

        private bool _logch5lta = true;

        public bool LogCH6LTA
        {
            get { return _logch6lta; }
            set { _logch6lta = value; OnPropertyChanged("LogCH6LTA"); }
        }

        private bool _logch6lta = true;

        /// <summary>
        /// The only flag that adds two header columns, X Value and Y Value.
        /// </summary>
        public bool LogXY
        {
            get { return _logxy; }
            set { _logxy = value; OnPropertyChanged("LogXY"); }
        }

        private bool _logxy = true;

        /// <summary>
        /// This column and the ones for the four flags after it carry a (hex) suffix in the header.
        /// </summary>
        public bool LogSystemFlags
        {
            get { return _logsystemflags; }
            set { _logsystemflags = value; OnPropertyChanged("LogSystemFlags"); }
        }

        private bool _logsystemflags = true;

        public bool LogEvents
        {
            get { return _logevents; }
            set { _logevents = value; OnPropertyChanged("LogEvents"); }
        }

        private bool _logevents = true;

        public bool LogTrackpadFlags
        {
            get { return _logtrackpadflags; }
            set { _logtrackpadflags = value; OnPropertyChanged("LogTrackpadFlags"); }
        }

        private bool _logtrackpadflags = true;

        /// <summary>
        /// Its header name is ProxChannel0(hex).
        /// </summary>
        public bool LogProx0
        {
            get { return _logprox0; }
            set { _logprox0 = value; OnPropertyChanged("LogProx0"); }
        }

        private bool _logprox0 = true;

        /// <summary>
        /// Its header name ends with a space, Touch Channels(hex) followed by a space, before the
        /// trailing comma.
        /// </summary>
        public bool LogTouch
        {
            get { return _logtouch; }
            set { _logtouch = value; OnPropertyChanged("LogTouch"); }
        }

        private bool _logtouch = true;

        /// <summary>
        /// False while a logging session runs; the ACF and LTA column boxes are enabled by it.
        /// </summary>
        public bool LogSelectEnabled
        {
            get { return _logselectenabled; }
            set { _logselectenabled = value; OnPropertyChanged("LogSelectEnabled"); }
        }

        private bool _logselectenabled = true;

        #endregion



        /// <summary>
        /// Every flag starts true, so a session started without changes writes 23 columns: Date and
        /// Time, seven ACF, seven LTA, X and Y, and five hex columns.
        /// </summary>
        public static LoggingModel loggingModel = new LoggingModel();

    }
}
