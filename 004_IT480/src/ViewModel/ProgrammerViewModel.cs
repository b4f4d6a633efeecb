/*
 * Drives the programmer window. Once the window has loaded, Connect opens the devices and selects
 * the first one. The SelectedDevice setter points the shared IT480Setting at that device and reads
 * its values into six string entries. Each entry setter validates its text and copies the overall
 * error state into HasViewError, which gates WriteCommand. Write parses the entries into a
 * DevInfo, sends it through the same setting object, reports the first refused item in SetOrder
 * order, then reads the device again. A one-second timer polls the temperature and passes it on to
 * an open automatic-adjustment window. ProgrammerSettings must be assigned before the file
 * commands run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Input;
using IT_480.Common;
using IT_480.Common.Actions;
using IT_480.Model;
using IT_480.Properties;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

namespace IT_480.ViewModel
{
    /// <summary>
    /// The programmer mode: picks one of the connected devices, reads its settings, writes the
    /// edited ones in SetOrder, keeps them in a settings file, shows the live temperature and opens
    /// the monitor, current-output test and automatic-adjustment windows.
    /// </summary>
    public class ProgrammerViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Entries are formatted in ShowSettings and parsed in EditedSettings with this culture, so
        /// the decimal separator is '.' whatever the user's locale.
        /// </summary>
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;
        /// <summary>
        /// The save and open dialogs share this filter, so only .xml files are offered.
        /// </summary>
        private const string FileFilter = "XML (*.xml)|*.xml";

        /// <summary>
        /// This one object reads, writes and polls the temperature, and it is lent to the
        /// current-test and automatic-adjustment windows. ChangeDevice retargets it whenever a
        /// device is selected.
        /// </summary>
        private readonly IT480Setting setting = new IT480Setting();
        private readonly InteractionRequest<SaveFileDialogConfirmation> saveFileRequest = new InteractionRequest<SaveFileDialogConfirmation>();
        private readonly InteractionRequest<OpenFileDialogConfirmation> openFileRequest = new InteractionRequest<OpenFileDialogConfirmation>();
        private readonly InteractionRequest<MonitorViewModel> monitorRequest = new InteractionRequest<MonitorViewModel>();
        private readonly InteractionRequest<CurrentTestViewModel> currentTestRequest = new InteractionRequest<CurrentTestViewModel>();
        private readonly InteractionRequest<AutoAdjustmentViewModel> autoAdjustmentRequest = new InteractionRequest<AutoAdjustmentViewModel>();
        /// <summary>
        /// The timer ticks every 1000 ms and has no SynchronizingObject, so ReadTemperature runs on
        /// a thread-pool thread. Connect starts it, ShowMonitor stops it, Dispose stops and
        /// disposes it, and the automatic-adjustment window also receives it.
        /// </summary>
        private readonly System.Timers.Timer temperatureTimer = new System.Timers.Timer(1000);
        private ObservableCollection<DeviceManager.DeviceChannel> deviceList = new ObservableCollection<DeviceManager.DeviceChannel>();
        private DeviceManager.DeviceChannel selectedDevice;
        /// <summary>
        /// This is non-null only while the automatic-adjustment window is open, and only then are
        /// temperature readings forwarded to it.
        /// </summary>
        private AutoAdjustmentViewModel autoAdjustment;
        private double? temperature;
        private string editName = string.Empty;
        private string editId = string.Empty;
        private string editAvg = string.Empty;
        private string editEmi = string.Empty;
        private string editZero = string.Empty;
        private string editFs = string.Empty;
        private bool hasViewError;
        /// <summary>
        /// The command is created on first access through WriteCommand, so the SelectedDevice and
        /// HasViewError setters can raise its CanExecuteChanged without a null check.
        /// </summary>
        private DelegateCommand writeCommand;

        /// <summary>The settings are written in this order; each gets its own result.</summary>
        public enum SetOrder
        {
            /// <summary>
            /// Write scans the results in this declaration order, so an error for NAME is reported
            /// before one for any later item.
            /// </summary>
            NAME,
            ID,
            AVG,
            EMI,
            ZERO,
            FS,
        }

        /// <summary>
        /// No device is opened here; connection waits for WindowLoaded. Read, current test and
        /// automatic adjustment need a selected device, while save, load and monitor are always
        /// enabled.
        /// </summary>
        public ProgrammerViewModel()
        {
            this.Title = OemSettingFile.SoftwareName;
            this.WindowLoaded += this.OnWindowLoaded;
            // This handler runs on the timer's thread, not on the UI thread.
            this.temperatureTimer.Elapsed += (s, e) => this.ReadTemperature();
            this.ReadCommand = new DelegateCommand(() => this.Read(), () => this.SelectedDevice != null);
            this.SaveFileCommand = new DelegateCommand(this.SaveFile);
            this.LoadFileCommand = new DelegateCommand(this.LoadFile);
            this.MonitorCommand = new DelegateCommand(this.ShowMonitor);
            this.CurrentTestCommand = new DelegateCommand(this.ShowCurrentTest, () => this.SelectedDevice != null);
            this.AutoAdjustmentCommand = new DelegateCommand(this.ShowAutoAdjustment, () => this.SelectedDevice != null);
            this.ChangeModeCommand = new DelegateCommand<ModeSelectViewModel.SelectMode>(mode =>
            {
                this.NextMode = mode;
                this.WindowClose = true;
            });
        }

        /// <summary>The mode the start window opens when this window closes.</summary>
        public ModeSelectViewModel.SelectMode NextMode { get; set; }

        /// <summary>The settings of this mode (folder of the settings files, automatic adjustment temperatures).</summary>
        public ProgrammerSettings ProgrammerSettings { get; set; }

        public ObservableCollection<DeviceManager.DeviceChannel> DeviceList
        {
            get { return this.deviceList; }
            private set { this.SetProperty(ref this.deviceList, value); }
        }

        /// <summary>Picking a device reads its settings.</summary>
        public DeviceManager.DeviceChannel SelectedDevice
        {
            get
            {
                return this.selectedDevice;
            }

            set
            {
                // The new device is stored before Read, because the zero and full-scale setters
                // call ScaleLimits, which reads SelectedDevice; the loaded values are therefore
                // checked against the new device's analog limits.
                this.SetProperty(ref this.selectedDevice, value);
                // With null, for example after Connect finds no devices, the setting object and
                // the entries keep their previous state and only the commands are disabled.
                if (value != null)
                {
                    this.setting.ChangeDevice(value.Device);
                    this.Read();
                }

                this.ReadCommand.RaiseCanExecuteChanged();
                this.WriteCommand.RaiseCanExecuteChanged();
                this.CurrentTestCommand.RaiseCanExecuteChanged();
                this.AutoAdjustmentCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>The live temperature of the selected device in °C; null when it has none.</summary>
        public double? Temperature
        {
            get { return this.temperature; }
            private set { this.SetProperty(ref this.temperature, value); }
        }

        /// <summary>
        /// Unlike Id, the name may be empty (there is no Required attribute), but it still must
        /// pass the comma check.
        /// </summary>
        [CustomValidation(typeof(CustomValidation), "ValidateInvalidComma", ErrorMessageResourceName = "ErrorInputComma", ErrorMessageResourceType = typeof(Resources))]
        public string EditName
        {
            get { return this.editName; }
            set { this.SetEdit(ref this.editName, value, "EditName", null); }
        }

        [Required(ErrorMessageResourceName = "ErrMessage_13", ErrorMessageResourceType = typeof(Resources))]
        [CustomValidation(typeof(CustomValidation), "ValidateInvalidComma", ErrorMessageResourceName = "ErrorInputComma", ErrorMessageResourceType = typeof(Resources))]
        public string EditId
        {
            get { return this.editId; }
            set { this.SetEdit(ref this.editId, value, "EditId", null); }
        }

        [Required(ErrorMessageResourceName = "ErrMessage_13", ErrorMessageResourceType = typeof(Resources))]
        [CustomValidation(typeof(CustomValidation), "ValidateValueIntType")]
        public string EditAvg
        {
            get { return this.editAvg; }
            // Averaging must parse as an integer of at least 0, and no upper limit is passed.
            set { this.SetEdit(ref this.editAvg, value, "EditAvg", new Dictionary<object, object> { { "min", 0 } }); }
        }

        [Required(ErrorMessageResourceName = "ErrMessage_13", ErrorMessageResourceType = typeof(Resources))]
        [CustomValidation(typeof(CustomValidation), "ValidateValueDoubleType")]
        public string EditEmi
        {
            get { return this.editEmi; }
            // Emissivity must lie in 0.1 to 1.999 with at most three decimals, matching the
            // "0.000" format used in ShowSettings.
            set { this.SetEdit(ref this.editEmi, value, "EditEmi", new Dictionary<object, object> { { "min", 0.1 }, { "max", 1.999 }, { "precision", 3 } }); }
        }

        [Required(ErrorMessageResourceName = "ErrMessage_13", ErrorMessageResourceType = typeof(Resources))]
        [CustomValidation(typeof(CustomValidation), "ValidateValueDoubleType")]
        public string EditZero
        {
            get { return this.editZero; }
            // The limits are rebuilt on every set from the current device; with no device
            // selected, only the one-decimal precision applies.
            set { this.SetEdit(ref this.editZero, value, "EditZero", this.ScaleLimits()); }
        }

        [Required(ErrorMessageResourceName = "ErrMessage_13", ErrorMessageResourceType = typeof(Resources))]
        [CustomValidation(typeof(CustomValidation), "ValidateValueDoubleType")]
        public string EditFs
        {
            get { return this.editFs; }
            set { this.SetEdit(ref this.editFs, value, "EditFs", this.ScaleLimits()); }
        }

        /// <summary>Set while an entry is refused; writing waits until all are valid.</summary>
        public bool HasViewError
        {
            get
            {
                return this.hasViewError;
            }

            private set
            {
                this.SetProperty(ref this.hasViewError, value);
                // Any change in the error state re-evaluates whether Write is allowed.
                this.WriteCommand.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand ReadCommand { get; private set; }

        public DelegateCommand WriteCommand
        {
            get
            {
                if (this.writeCommand == null)
                {
                    this.writeCommand = new DelegateCommand(this.Write, () => this.SelectedDevice != null && !this.HasViewError);
                }

                return this.writeCommand;
            }
        }

        public ICommand SaveFileCommand { get; private set; }

        public ICommand LoadFileCommand { get; private set; }

        public ICommand MonitorCommand { get; private set; }

        public DelegateCommand CurrentTestCommand { get; private set; }

        public DelegateCommand AutoAdjustmentCommand { get; private set; }

        /// <summary>Closes this window and asks the start window for the mode given as parameter.</summary>
        public ICommand ChangeModeCommand { get; private set; }

        public IInteractionRequest SaveFileRequest
        {
            get { return this.saveFileRequest; }
        }

        public IInteractionRequest OpenFileRequest
        {
            get { return this.openFileRequest; }
        }

        public IInteractionRequest MonitorRequest
        {
            get { return this.monitorRequest; }
        }

        public IInteractionRequest CurrentTestRequest
        {
            get { return this.currentTestRequest; }
        }

        public IInteractionRequest AutoAdjustmentRequest
        {
            get { return this.autoAdjustmentRequest; }
        }

        /// <summary>
        /// Polling is stopped before each listed device's port is closed; ports are opened again
        /// only by Connect.
        /// </summary>
        public void Dispose()
        {
            this.temperatureTimer.Stop();
            this.temperatureTimer.Dispose();
            foreach (DeviceManager.DeviceChannel channel in this.DeviceList)
            {
                channel.Device.Close();
            }
        }

        private void OnWindowLoaded(object sender, EventArgs e)
        {
            this.Connect();
        }

        /// <summary>Lists the valid devices, opened, and picks the first.</summary>
        private void Connect()
        {
            // If ConnectedDevices.Open fails, the list is empty, SelectedDevice becomes null and
            // the device commands are disabled. The timer still starts, but ReadTemperature does
            // nothing without a selection. A new collection replaces the old one on every call.
            this.DeviceList = new ObservableCollection<DeviceManager.DeviceChannel>(
                ConnectedDevices.Open(this) ? Manager.DeviceManager.ValidDevices : new List<DeviceManager.DeviceChannel>());
            // Going through the property triggers ChangeDevice and a read of the first device.
            this.SelectedDevice = this.DeviceList.FirstOrDefault();
            this.temperatureTimer.Start();
        }

        private void Read()
        {
            DevInfo read = null;
            // Reload fills read through the ref argument. On failure the entries keep what they
            // showed before.
            if (!this.setting.Reload(ref read))
            {
                this.MessageBoxError(ErrorManager.Error.DeviceReadError);
                return;
            }

            this.ShowSettings(read);
        }

        private void ShowSettings(DevInfo info)
        {
            // Each assignment passes through SetEdit, so values from the device or a file are
            // validated too. For example, Emi 0.95 shows as "0.950" and Zero -20 as "-20.0".
            this.EditName = info.Name;
            this.EditId = info.Id;
            this.EditAvg = info.Avg.ToString(Invariant);
            this.EditEmi = info.Emi.ToString("0.000", Invariant);
            this.EditZero = info.Zero.ToString("0.0", Invariant);
            this.EditFs = info.Fs.ToString("0.0", Invariant);
        }

        /// <summary>Writes the edited settings; the first refused one is reported, then the device's values are read back.</summary>
        private void Write()
        {
            // Parsing relies on the entries having passed validation, which WriteCommand's
            // CanExecute requires through HasViewError.
            var edited = this.EditedSettings();
            var errors = new Dictionary<SetOrder, ErrorManager.Error>();
            // The loop below indexes every SetOrder value, so Update must put a result for each of
            // them into errors.
            this.setting.Update(edited, ref errors);
            foreach (SetOrder order in Enum.GetValues(typeof(SetOrder)))
            {
                // Only the first refused item is shown; later errors are skipped by the break.
                if (errors[order] != ErrorManager.Error.NoError)
                {
                    this.MessageBoxError(errors[order]);
                    break;
                }
            }

            // The device is read back even after errors, so the entries show what it actually
            // holds.
            this.Read();
        }

        private DevInfo EditedSettings()
        {
            // Model cannot be edited; it is taken from the selected device, or left empty when
            // there is none.
            return new DevInfo
            {
                Name = this.EditName,
                Id = this.EditId,
                Model = this.SelectedDevice == null ? string.Empty : this.SelectedDevice.Device.DevInfo.Model,
                Avg = int.Parse(this.EditAvg, Invariant),
                Emi = Utility.ToDoubleInvariant(this.EditEmi),
                Zero = Utility.ToDoubleInvariant(this.EditZero),
                Fs = Utility.ToDoubleInvariant(this.EditFs),
            };
        }

        private void SetEdit(ref string field, string value, string propertyName, IDictionary<object, object> limits)
        {
            // The value is stored first, then validated against the limits, then the overall state
            // is copied.
            this.SetProperty(ref field, value, propertyName);
            this.ValidateProperty(value, propertyName, limits);
            // HasErrors covers every property, so one bad entry keeps Write disabled while another
            // entry is being edited.
            this.HasViewError = this.HasErrors;
        }

        /// <summary>The analog scale limits of the selected device, for zero and full scale.</summary>
        private IDictionary<object, object> ScaleLimits()
        {
            // A precision of 1 matches the "0.0" format used for zero and full scale in
            // ShowSettings.
            var limits = new Dictionary<object, object> { { "precision", 1 } };
            if (this.SelectedDevice != null)
            {
                limits.Add("min", this.SelectedDevice.Device.AnalogLowerLimit);
                limits.Add("max", this.SelectedDevice.Device.AnalogUpperLimit);
            }

            return limits;
        }

        private void ReadTemperature()
        {
            // SelectedDevice is copied into a local because this runs on the timer thread and the
            // selection can change between the check and the use.
            DeviceManager.DeviceChannel channel = this.SelectedDevice;
            if (channel != null)
            {
                // Data becomes Temperature (null when the device reports none) and is then copied
                // to an open adjustment window.
                this.Temperature = this.setting.GetCurrentTemp(channel.Device).Result.Data;
                if (this.autoAdjustment != null)
                {
                    this.autoAdjustment.Temperature = this.Temperature;
                }
            }
        }

        /// <summary>Saves the edited settings to a file of its own, named by the user.</summary>
        private void SaveFile()
        {
            // The dialog suggests the name entry as the file name and opens in the last folder
            // used.
            var request = new SaveFileDialogConfirmation { Filter = FileFilter, InitialDirectory = this.ProgrammerSettings.FileDirectory, FileName = this.EditName };
            this.saveFileRequest.Raise(request, c =>
            {
                if (!c.Confirmed)
                {
                    return;
                }

                // The program name is the chosen file name without its extension; the current
                // display unit and the software version are stored alongside it.
                var file = new ProgrammerDeviceSettings
                {
                    ProgramName = Path.GetFileNameWithoutExtension(c.FileName),
                    Unit = DisplaySettings.Instance.Unit,
                    Version = Utility.GetSoftwareVersion(),
                };
                // The file stores the entries as they are edited, not values read back from the
                // device.
                file.SetDevice(this.EditedSettings(), file);
                // The folder is remembered even if saving then fails.
                this.ProgrammerSettings.FileDirectory = Path.GetDirectoryName(c.FileName);
                if (!Utility.Serialize(c.FileName, file))
                {
                    this.MessageBoxError(ErrorManager.Error.FileSaveError);
                }
            });
        }

        /// <summary>Loads a settings file into the entries; Write sends them to the device.</summary>
        private void LoadFile()
        {
            var request = new OpenFileDialogConfirmation { Filter = FileFilter, InitialDirectory = this.ProgrammerSettings.FileDirectory };
            this.openFileRequest.Raise(request, c =>
            {
                if (!c.Confirmed)
                {
                    return;
                }

                this.ProgrammerSettings.FileDirectory = Path.GetDirectoryName(c.FileName);
                ProgrammerDeviceSettings file;
                try
                {
                    // Only InvalidOperationException becomes an error message; any other exception
                    // from loading propagates.
                    file = (ProgrammerDeviceSettings)Utility.DeSerialize(c.FileName, typeof(ProgrammerDeviceSettings));
                }
                catch (InvalidOperationException)
                {
                    this.MessageBoxError(ErrorManager.Error.SettingFileReadError);
                    return;
                }

                // The file only fills the entries, which are validated through their setters; the
                // device is unchanged until Write.
                this.ShowSettings(file.DevInfo);
            });
        }

        /// <summary>The monitor reads every device and closes the ports when it closes, so they are opened again after it.</summary>
        private void ShowMonitor()
        {
            // Polling stops while the monitor uses the ports. The callback's Connect reopens them,
            // restarts the timer and selects the first device again, so an earlier selection of
            // another device is not kept.
            this.temperatureTimer.Stop();
            this.monitorRequest.Raise(new MonitorViewModel(), m => this.Connect());
        }

        private void ShowCurrentTest()
        {
            // The test window shares this setting object and targets the device selected when it
            // opens.
            var test = new CurrentTestViewModel { Setting = this.setting, TargetDevice = this.SelectedDevice.Device };
            this.currentTestRequest.Raise(test, t => { });
        }

        /// <summary>The adjustment changes the emissivity, so the settings are read again after it.</summary>
        private void ShowAutoAdjustment()
        {
            // Storing the view model lets ReadTemperature forward readings to it. It also receives
            // the timer and this view model.
            this.autoAdjustment = new AutoAdjustmentViewModel
            {
                ProgrammerVM = this,
                Setting = this.setting,
                TargetDevice = this.SelectedDevice.Device,
                AppliSettings = this.ProgrammerSettings,
                GetTimer = this.temperatureTimer,
            };
            this.autoAdjustmentRequest.Raise(this.autoAdjustment, a =>
            {
                // The field is cleared before Read so forwarding stops, and the entries then show
                // the emissivity the adjustment left on the device.
                this.autoAdjustment = null;
                this.Read();
            });
        }
    }
}
