/*
 * Runs the mode selection window: it hides itself and opens the data acquisition or programmer
 * window, or the version window, through Prism interaction requests. When an acquisition or
 * programmer window closes, its callback saves settings to XML and passes the chosen mode to
 * CallNextRaise. On load it moves the settings paths into a folder named after the software,
 * restores display and device settings, and opens acquisition at once when started with a file.
 * The static paths change only in FaileDirectorySetting, so loading must come before any save.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;

using IT_480.Common;
using IT_480.Model;
using IT_480.Properties;

using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;

using System.Xml.Serialization;


namespace IT_480.ViewModel
{
    public class ModeSelectViewModel : ViewModelBase
    {
        private InteractionRequest<DataAcquisitionViewModel> showWindowRequestDataAcq;
        private InteractionRequest<ProgrammerViewModel> showWindowRequestDevice;
        private InteractionRequest<VersionViewModel> showWindowRequestVersion;
        
        private bool isWindowsVisble = false;
        public ICommand ShowWindowDataAcq { get; private set; }
        public ICommand ShowWindowDevice { get; private set; }
        public ICommand ShowWindowVersion { get; private set; }

        private ICommand closeCommand;

        /// <summary>
        /// Static, so every instance shares them. fileName and dispFileName first point straight
        /// into ApplicationData and are moved into the software's subfolder once the window loads.
        /// </summary>
        private static string appfolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        private static string progSetFileName = "\\ProgSet.xml";
        private static string fileName = appfolder + progSetFileName;
        private static string dispSetFileName = "\\DispSet.xml";
        private static string dispFileName = appfolder + dispSetFileName;

        private ProgrammerSettings programmerSettings;
        private DataAcqDisplaySettings dataAcqDisplaySettings;

        private XmlSerializer serializer = new XmlSerializer(typeof(ProgrammerSettings));

        /// <summary>
        /// Mode that a closed child window reports as NextMode. AppClose opens nothing and leaves
        /// this window hidden.
        /// </summary>
        public enum SelectMode
        {
            None,
            DataAcquisiton,
            Programmer,
            AppClose,
        }
        /// <summary>
        /// ShowWindowDataAcq and ShowWindowDevice hide this window before raising, so only the
        /// child shows. The version window opens while this one is still visible.
        /// </summary>
        public ModeSelectViewModel()
        {
            this.showWindowRequestDataAcq = new InteractionRequest<DataAcquisitionViewModel>();
            this.showWindowRequestDevice = new InteractionRequest<ProgrammerViewModel>();
            this.showWindowRequestVersion = new InteractionRequest<VersionViewModel>();

            this.IsWindowVisible = true;
            this.WindowLoaded += OnWindowLoaded;
            
            this.Title = OemSettingFile.SoftwareName;
            this.ShowWindowDataAcq = new DelegateCommand(()=>  { 
                this.IsWindowVisible = false;
                this.ShowWindowDataAcqRaise();
            });
            this.ShowWindowDevice = new DelegateCommand(()=> {
                this.IsWindowVisible = false;
                this.ShowWindowDeviceRaise();
            });
            this.ShowWindowVersion = new DelegateCommand(()=> 
            {
                this.ShowWindowVersionInfo();
            });

        }

        /// <summary>
        /// Built on first read. It can always run, and it shuts the application down only after the
        /// user answers Yes.
        /// </summary>
        public ICommand CloseCommand
        {
            get
            {
                if (closeCommand == null)
                {
                    closeCommand = new DelegateCommand(
                        () => {
                            if ((System.Windows.MessageBoxResult.Yes == base.MessageBoxConfirm(Resources.ExitConfirm))){
                                Application.Current.Shutdown();
                            }
                        },
                        () => true
                        );
                }
                return closeCommand;
            }
        }

        #region Binding
        public bool IsWindowVisible
        {
            get
            {
                return this.isWindowsVisble;
            }
            set
            {
                
                this.SetProperty(ref this.isWindowsVisble, value);
                base.ValidateProperty(value, "IsWindowVisible");
            }
        }
        #endregion

        #region Interaction Request
        public IInteractionRequest ShowWindowRequestDataAcq
        {
            get
            {
                return this.showWindowRequestDataAcq;
            }
        }

        public IInteractionRequest ShowWindowRequestDevice
        {
            get
            {
                return this.showWindowRequestDevice;
            }
        }

        public IInteractionRequest ShowWindowRequestVersion
        {
            get
            {
                return this.showWindowRequestVersion;
            }
        }
        #endregion
        #region Private Method
        /// <summary>
        /// The close callback does nothing, so this window stays as it was.
        /// </summary>
        private void ShowWindowVersionInfo()
        {

            this.showWindowRequestVersion.Raise(
                        new VersionViewModel(),
                        (n) =>
                        {
                            return;
                        });
        }

        /// <summary>
        /// On close, the display settings singleton is written to dispFileName and the device
        /// settings are saved. A failed save shows an error but doesn't stop the next window from
        /// opening.
        /// </summary>
        private void ShowWindowDataAcqRaise()
        {
            this.showWindowRequestDataAcq.Raise(
                        new DataAcquisitionViewModel(),
                        (n) =>
                        {
                            var result = false;
                            if (DataAcqDisplaySettings.Instance != null)
                            {
                                result = Utility.Serialize(dispFileName, DataAcqDisplaySettings.Instance);
                            }

                            if (!result)
                            {
                                base.MessageBoxError(ErrorManager.Error.FileSaveError);
                            }

                            SaveDeviceSetting();

                            this.CallNextRaise(n.NextMode);
                        });
        }


        /// <summary>
        /// SetData runs before serializing. The path is the same string LoadSettingFiles builds to
        /// read the device settings back.
        /// </summary>
        private void SaveDeviceSetting()
        {
            var result = false;

            if (DeviceSettings.Instance != null)
            {
                DeviceSettings.Instance.SetData();
                result = Utility.Serialize(appfolder + "\\" + OemSettingFile.SoftwareName + DeviceSettings.DeviceSetFileName, DeviceSettings.Instance);

            }

            if (!result)
            {
                base.MessageBoxError(ErrorManager.Error.FileSaveError);
            }
        }

        private void ShowWindowDeviceRaise()
        {
            // A load failure falls back to the shared instance and shows a load error. An empty
            // file, left by an earlier first run, counts as no file.
            if (File.Exists(fileName) && new FileInfo(fileName).Length > 0)
            {
                // XML ファイルを読み取って,デバイスのチャンネル設定を行う
                try
                {
                    programmerSettings = (ProgrammerSettings) Utility.DeSerialize(fileName, typeof(ProgrammerSettings));
                }
                catch
                {
                }

                if (programmerSettings == null)
                {
                    base.MessageBoxError(ErrorManager.Error.LoadFileError);
                    programmerSettings = ProgrammerSettings.Instance;
                }
            }
            else
            {
                //空のファイルを作成
                File.Create(fileName).Close();
                // With no usable file, an empty one is created and the shared instance is used.
                // That instance is serialized into the file when the programmer window closes.
                programmerSettings = ProgrammerSettings.Instance;
            }


            // The programmer view model gets the object held in programmerSettings. The close
            // callback writes that same object back to fileName before moving to the next mode.
            this.showWindowRequestDevice.Raise(
                        new ProgrammerViewModel() { ProgrammerSettings = this.programmerSettings },
                        (n) =>
                        {
                            var resut = false;
                            if (programmerSettings != null)
                            {
                                resut = Utility.Serialize(fileName, programmerSettings);
                            }

                            if (!resut)
                            {
                                base.MessageBoxError(ErrorManager.Error.FileSaveError);
                            }

                            this.CallNextRaise(n.NextMode);
                        });
        }

        /// <summary>
        /// Lets one child window open another without this window reappearing; for example, closing
        /// acquisition with Programmer opens the programmer window directly. None or an unknown
        /// value shows this window again.
        /// </summary>
        private void CallNextRaise(SelectMode nextMode)
        {
            switch (nextMode)
            {
                case SelectMode.DataAcquisiton:
                    this.ShowWindowDataAcqRaise();
                    break;
                case SelectMode.Programmer:
                    this.ShowWindowDeviceRaise();
                    break;
                case SelectMode.AppClose:
                    break;
                case SelectMode.None:
                default:
                    this.IsWindowVisible = true;
                    break;
            }
        }

        /// <summary>
        /// Creates ApplicationData\SoftwareName if it is missing and moves both settings paths into
        /// it. A second call gives the same paths, since they are built from appfolder and not from
        /// their current values.
        /// </summary>
        private void FaileDirectorySetting()
        {
            //フォルダが無い場合はフォルダを作成
            var folderName = appfolder + "\\" + OemSettingFile.SoftwareName;
            if (!Directory.Exists(folderName))
            {
                Directory.CreateDirectory(folderName);
            }

            fileName = folderName + progSetFileName;
            dispFileName = folderName + dispSetFileName;
        }

        /// <summary>
        /// Settings are loaded first. When App.OpenFilePath is set, the selection step is skipped
        /// and acquisition opens at once.
        /// </summary>
        private void OnWindowLoaded(object sender, EventArgs e)
        {
            this.LoadSettingFiles();

            if(!string.IsNullOrEmpty(App.OpenFilePath))
            {
                this.IsWindowVisible = false;
                this.ShowWindowDataAcqRaise();
            }
        }

        /// <summary>
        /// The loaded display settings, or the shared instance when none load, are forced to
        /// Celsius and then copied into DataAcqDisplaySettings.Instance. That instance is the
        /// object ShowWindowDataAcqRaise later saves.
        /// </summary>
        private void LoadSettingFiles()
        {
            this.FaileDirectorySetting();

            // An empty file, left by an earlier first run, counts as no file.
            if (File.Exists(dispFileName) && new FileInfo(dispFileName).Length > 0)
            {
                // XML ファイルを読み取って,インポートの表示に必要な設定を行う
                try
                {
                    dataAcqDisplaySettings = (DataAcqDisplaySettings)Utility.DeSerialize(dispFileName, typeof(DataAcqDisplaySettings));
                }
                catch
                {
                }

                if (dataAcqDisplaySettings == null)
                {
                    base.MessageBoxError(ErrorManager.Error.LoadFileError);
                    dataAcqDisplaySettings = DataAcqDisplaySettings.Instance;
                }
            }
            else
            {
                //空のファイルを作成
                File.Create(dispFileName).Close();
                dataAcqDisplaySettings = DataAcqDisplaySettings.Instance;
            }

            //華氏設定から起動時に摂氏設定に戻しておく
            dataAcqDisplaySettings.Disp.Unit = DisplaySettings.TempUnitMode.Celsius;

            // When loading failed, dataAcqDisplaySettings already is the shared instance, so this
            // copies it onto itself.
            dataAcqDisplaySettings.CopyData(DataAcqDisplaySettings.Instance);

            // The devices of the last run come back on the ports SaveDeviceSetting stored.
            var deviceFileName = appfolder + "\\" + OemSettingFile.SoftwareName + DeviceSettings.DeviceSetFileName;
            // Only an InvalidOperationException while reading the device file shows an error; any
            // other exception leaves this method. This file is checked only for existence, not for
            // being empty.
            if (File.Exists(deviceFileName))
            {
                try
                {
                    ((DeviceSettings)Utility.DeSerialize(deviceFileName, typeof(DeviceSettings))).CopyData();
                }
                catch (InvalidOperationException)
                {
                    base.MessageBoxError(ErrorManager.Error.LoadFileError);
                }
            }
        }
        #endregion
    }
}
