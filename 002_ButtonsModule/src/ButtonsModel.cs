/*
 * Holds the enabled state of four command buttons and the colour of the acknowledge-reset button
 * as bindable properties, so bound controls refresh when they change. A single static instance,
 * buttons, is shared: the view binds to it, and other code can switch its flags. ResetButtonStates
 * puts that shared instance back to its starting state, with everything disabled and grey.
 */
using System.ComponentModel;
using System.Windows.Media;

namespace ButtonsModule
{
    public class ButtonsModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // The event is read into a local once, so a handler removed between the null check and
            // the call cannot cause a null reference.
            var handler = PropertyChanged;
            handler?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private bool _redoatienabled = false;
        public bool RedoATIEnabled
        {
            get
            {
                return _redoatienabled;
            }
            set
            {
                // Every assignment raises the notification, even when the value is unchanged.
                _redoatienabled = value;
                OnPropertyChanged("RedoATIEnabled");
            }
        }

        private bool _doreseedenabled = false;

        public bool DoReseedEnabled
        {
            get => _doreseedenabled;
            set
            {
                _doreseedenabled = value;
                OnPropertyChanged("DoReseedEnabled");
            }
        }

        private bool _softresetenabled = false;

        public bool SoftResetEnabled
        {
            get => _softresetenabled;
            set
            {
                _softresetenabled = value;
                OnPropertyChanged("SoftResetEnabled");
            }
        }

        private bool _ackresetenabled = false;
        public bool AckResetEnabled
        {
            get => _ackresetenabled;
            set
            {
                _ackresetenabled = value;
                OnPropertyChanged("AckResetEnabled");
            }
        }

        private Brush _ackresetcolor = Brushes.Gray;
        public Brush AckResetColor
        {
            get => _ackresetcolor;
            set
            {
                _ackresetcolor = value;
                OnPropertyChanged("AckResetColor");
            }
        }

        public static ButtonsModel buttons = new ButtonsModel();

        /// <summary>
        /// This writes to the static buttons instance rather than this, so calling it on any
        /// instance resets the object the view is bound to.
        /// </summary>
        public void ResetButtonStates()
        {
            buttons.AckResetEnabled = false;
            buttons.AckResetColor = Brushes.Gray;
            buttons.DoReseedEnabled = false;
            buttons.SoftResetEnabled = false;
            buttons.RedoATIEnabled = false;
        }


    }
}
