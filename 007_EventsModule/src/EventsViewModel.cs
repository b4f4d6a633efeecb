using System.Collections.Concurrent;
using System.ComponentModel;
using System.Threading;

namespace EventsModule
{
    /// <summary>
    /// The event lamps. Each stream item in events_queue is {system flags, events, trackpad flags};
    /// bits 0 to 6 of the events byte light Prox, Touch, Trackpad, ATI, Tap, Swipe and LP. The
    /// colours are names the view's rectangles take as their fill.
    /// </summary>
    public class EventsViewModel : INotifyPropertyChanged
    {
        public const string LampOn = "#E8544E";
        public const string LampOff = "LightGray";

        public BlockingCollection<byte[]> events_queue = new BlockingCollection<byte[]>();
        public Thread Events_thread;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(propertyName));
        }

        private string _proxcolor = LampOff;
        public string ProxColor { get { return _proxcolor; } set { _proxcolor = value; OnPropertyChanged("ProxColor"); } }

        private string _touchcolor = LampOff;
        public string TouchColor { get { return _touchcolor; } set { _touchcolor = value; OnPropertyChanged("TouchColor"); } }

        private string _trackpadcolor = LampOff;
        public string TrackpadColor { get { return _trackpadcolor; } set { _trackpadcolor = value; OnPropertyChanged("TrackpadColor"); } }

        private string _aticolor = LampOff;
        public string ATIColor { get { return _aticolor; } set { _aticolor = value; OnPropertyChanged("ATIColor"); } }

        private string _tapcolor = LampOff;
        public string TapColor { get { return _tapcolor; } set { _tapcolor = value; OnPropertyChanged("TapColor"); } }

        private string _swipecolor = LampOff;
        public string SwipeColor { get { return _swipecolor; } set { _swipecolor = value; OnPropertyChanged("SwipeColor"); } }

        private string _lpcolor = LampOff;
        public string LPColor { get { return _lpcolor; } set { _lpcolor = value; OnPropertyChanged("LPColor"); } }

        /// <summary>
        /// Starts a background thread that lights the lamps from each queued item until the thread
        /// is aborted or the queue is completed.
        /// </summary>
        public void StartListeningEvents()
        {
            Events_thread = new Thread(() => HandleQueue(events_queue));
            Events_thread.IsBackground = true;
            Events_thread.Start();
        }

        public void HandleQueue(BlockingCollection<byte[]> queue)
        {
            foreach (byte[] flags in queue.GetConsumingEnumerable())
            {
                ShowEvents(flags[1]);
            }
        }

        private void ShowEvents(byte events)
        {
            ProxColor = Lamp(events, 0);
            TouchColor = Lamp(events, 1);
            TrackpadColor = Lamp(events, 2);
            ATIColor = Lamp(events, 3);
            TapColor = Lamp(events, 4);
            SwipeColor = Lamp(events, 5);
            LPColor = Lamp(events, 6);
        }

        private static string Lamp(byte events, int bit)
        {
            return ((events >> bit) & 1) == 1 ? LampOn : LampOff;
        }

        /// <summary>
        /// Puts every lamp out.
        /// </summary>
        public void ClearEventsModel()
        {
            ShowEvents(0);
        }
    }
}
