/*
 * Records samples on a System.Timers.Timer thread and draws them on the UI thread. All shared
 * record state is read and written under sampleLock, and every view update is queued through the
 * dispatcher captured at construction. The record itself lives in Manager.DataManager.Current. The
 * getters, the table, the graph series and the cursors all read from it, and RefreshView copies it
 * into the bound properties. Commands that must not run during a recording are collected in
 * stoppedOnly and are asked again whenever running starts or stops.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Threading;
using IT_480.Common;
using IT_480.Common.Actions;
using IT_480.Model;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Interactivity.InteractionRequest;
using SciChart.Charting.Model.DataSeries;
using SciChart.Data.Model;
using ICommand = System.Windows.Input.ICommand;

namespace IT_480.ViewModel
{
    /// <summary>
    /// The data acquisition window: records the temperatures of all enabled devices at the sampling
    /// rate into the DataManager, with the table, the graph and the A/B cursor statistics; saves
    /// and opens .itb files (and saves each record when auto-save is on), exports CSV/XLSX, prints,
    /// keeps the PC awake while recording and opens the settings dialogs.
    /// </summary>
    public class DataAcquisitionViewModel : ViewModelBase, IDisposable
    {
        /// <summary>Start of the record shown: the graph's elapsed-time labels count from it.</summary>
        public static DateTime startTime;

        /// <summary>
        /// The number of table rows and graph series. Channel keys 1 to 8 map to index key - 1.
        /// </summary>
        private const int ChannelCount = 8;
        private const string DataFileFilter = "(*.itb)|*.itb";
        private const string ExportFilter = "CSV (*.csv)|*.csv|Excel (*.xlsx)|*.xlsx";

        /// <summary>
        /// Captured in the constructor, so this object must be built on the UI thread. Timer-thread
        /// code posts RefreshView and RefreshCommands through it.
        /// </summary>
        private readonly Dispatcher dispatcher = Dispatcher.CurrentDispatcher;
        /// <summary>
        /// Used only to read each device's current temperature while sampling.
        /// </summary>
        private readonly IT480Setting setting = new IT480Setting();
        private readonly FileManager fileManager = new FileManager();
        /// <summary>
        /// Guards recording, result, sampleCount, the IsRunning changes and the reads of
        /// DataManager between the timer thread and the UI thread.
        /// </summary>
        private readonly object sampleLock = new object();
        private readonly InteractionRequest<OpenFileDialogConfirmation> openFileRequest = new InteractionRequest<OpenFileDialogConfirmation>();
        private readonly InteractionRequest<SaveFileDialogConfirmation> saveFileRequest = new InteractionRequest<SaveFileDialogConfirmation>();
        private readonly InteractionRequest<ExportFileDialogConfirmation> exportFileRequest = new InteractionRequest<ExportFileDialogConfirmation>();
        private readonly InteractionRequest<Notification> chartImageRequest = new InteractionRequest<Notification>();
        private readonly InteractionRequest<PrintArgs> printRequest = new InteractionRequest<PrintArgs>();
        private readonly InteractionRequest<PrintArgs> printPreviewRequest = new InteractionRequest<PrintArgs>();
        private readonly InteractionRequest<DataAcquisitionSettingViewModel> acquisitionSettingRequest = new InteractionRequest<DataAcquisitionSettingViewModel>();
        private readonly InteractionRequest<GraphSettingViewModel> graphSettingRequest = new InteractionRequest<GraphSettingViewModel>();
        private readonly InteractionRequest<CursorSettingViewModel> cursorSettingRequest = new InteractionRequest<CursorSettingViewModel>();
        private readonly InteractionRequest<DisplaySettingViewModel> displaySettingRequest = new InteractionRequest<DisplaySettingViewModel>();
        private readonly InteractionRequest<AutoSaveSettingViewModel> autoSaveSettingRequest = new InteractionRequest<AutoSaveSettingViewModel>();
        private readonly InteractionRequest<DeviceSelectViewModel> deviceSelectRequest = new InteractionRequest<DeviceSelectViewModel>();
        /// <summary>
        /// Filled by WhenStopped; RefreshCommands walks this list.
        /// </summary>
        private readonly List<DelegateCommand> stoppedOnly = new List<DelegateCommand>();
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread. A new timer is made at
        /// each Start and disposed in Stop.
        /// </summary>
        private System.Timers.Timer timer;
        /// <summary>
        /// The record handed to DataManager at Start. Its LatestDateTime moves forward with each
        /// sample.
        /// </summary>
        private ResultData result;
        /// <summary>
        /// The devices fixed at Start. Every sample reads them, and Stop closes them.
        /// </summary>
        private List<DeviceManager.DeviceChannel> recording = new List<DeviceManager.DeviceChannel>();
        /// <summary>
        /// The sample total after which TakeSample stops the record by itself.
        /// </summary>
        private int sampleCount;
        private bool isRunning;

        public DataAcquisitionViewModel()
        {
            this.Title = OemSettingFile.SoftwareName;
            this.Info = new DataInformation();
            this.CursorA = new Cursor();
            this.CursorB = new Cursor();
            // Starts with one empty series for each channel. RefreshView appends to them later.
            this.GraphData = Enumerable.Range(0, ChannelCount).Select(i => new XyDataSeries<DateTime, double>()).ToArray();
            // The table rows and the opening of a file named on the command line wait for the
            // window to load.
            this.WindowLoaded += this.OnWindowLoaded;

            // The commands built through WhenStopped are disabled while recording. The graph,
            // cursor, display and auto-save settings built further down stay usable during a
            // record.
            this.StartCommand = this.WhenStopped(this.Start);
            // The opposite test: Stop is enabled only while a record runs.
            this.StopCommand = new DelegateCommand(this.Stop, () => this.IsRunning);
            this.OpenCommand = this.WhenStopped(this.Open);
            this.SaveCommand = this.WhenStopped(this.Save);
            this.ExportCommand = this.WhenStopped(this.Export);
            this.PrintCommand = this.WhenStopped(() => this.Print(this.printRequest, null));
            // The preview goes to a fixed file name in the temp folder; Print deletes any old copy
            // first.
            this.PrintPreviewCommand = this.WhenStopped(() => this.Print(this.printPreviewRequest, Path.Combine(Path.GetTempPath(), OemSettingFile.SoftwareName + "Print.xps")));
            // The callbacks are empty, so nothing here reacts when these dialogs close.
            this.AcquisitionSettingCommand = this.WhenStopped(() => this.acquisitionSettingRequest.Raise(new DataAcquisitionSettingViewModel(), n => { }));
            this.DeviceSelectCommand = this.WhenStopped(() => this.deviceSelectRequest.Raise(new DeviceSelectViewModel(), n => { }));
            // The dialog receives this view model as AcqVM, which gives it access to the public
            // Update methods below.
            this.GraphSettingCommand = new DelegateCommand(() => this.graphSettingRequest.Raise(new GraphSettingViewModel { AcqVM = this }, n => { }));
            this.CursorSettingCommand = new DelegateCommand(() => this.cursorSettingRequest.Raise(new CursorSettingViewModel { AcqVM = this }, n => { }));
            this.DisplaySettingCommand = new DelegateCommand(() => this.displaySettingRequest.Raise(new DisplaySettingViewModel { AcqVM = this }, n => { }));
            this.AutoSaveSettingCommand = new DelegateCommand(() => this.autoSaveSettingRequest.Raise(new AutoSaveSettingViewModel { AcqVM = this }, n => { }));
            this.ChangeModeCommand = new DelegateCommand<ModeSelectViewModel.SelectMode>(mode =>
            {
                // NextMode is set before WindowClose, so the start window can read it once this
                // window has closed.
                this.NextMode = mode;
                this.WindowClose = true;
            });
        }

        /// <summary>The mode the start window opens when this window closes.</summary>
        public ModeSelectViewModel.SelectMode NextMode { get; set; }

        public bool IsRunning
        {
            get { return this.isRunning; }
            private set { this.SetProperty(ref this.isRunning, value); }
        }

        public DateTime OldestTime
        {
            // These getters read the shared record at each call; RefreshView copies them into
            // Info.
            get { return Manager.DataManager.Current.ResData.OldestDateTime; }
        }

        public DateTime LatestTime
        {
            get { return Manager.DataManager.Current.ResData.LatestDateTime; }
        }

        /// <summary>Seconds between the samples of the record shown.</summary>
        public int SamplingRate
        {
            get { return Manager.DataManager.Current.ResData.SamplingRate; }
        }

        public int DataCount
        {
            get { return Manager.DataManager.Current.ResData.DataCount; }
        }

        /// <summary>File name, times, count and cursor times of the record shown.</summary>
        public DataInformation Info { get; private set; }

        /// <summary>One row a channel: its colour and graph switch, device, latest value, statistics and cursor values.</summary>
        public ObservableCollection<TableData> TableList { get; private set; }

        /// <summary>The graph's points, one data series a channel, in the display unit (NaN where a sample is missing).</summary>
        public XyDataSeries<DateTime, double>[] GraphData { get; private set; }

        /// <summary>The time span the graph shows.</summary>
        public DateRange XVisibleRange { get; private set; }

        /// <summary>The temperatures the graph shows; null lets it fit the data.</summary>
        public DoubleRange YVisibleRange { get; private set; }

        /// <summary>Where the cursors stand on the graph: time, and the first channel's value there.</summary>
        public Cursor CursorA { get; private set; }

        public Cursor CursorB { get; private set; }

        public bool IsCursorAVisible
        {
            get { return Cursors.Instance.ExsistCursorA; }
        }

        public bool IsCursorBVisible
        {
            get { return Cursors.Instance.ExsistCursorB; }
        }

        /// <summary>Colours, lines and display options of the graph.</summary>
        public GraphSettings Graph
        {
            get { return GraphSettings.Instance; }
        }

        public DelegateCommand StartCommand { get; private set; }

        public DelegateCommand StopCommand { get; private set; }

        public ICommand OpenCommand { get; private set; }

        public ICommand SaveCommand { get; private set; }

        public ICommand ExportCommand { get; private set; }

        public ICommand PrintCommand { get; private set; }

        public ICommand PrintPreviewCommand { get; private set; }

        public ICommand AcquisitionSettingCommand { get; private set; }

        public ICommand DeviceSelectCommand { get; private set; }

        public ICommand GraphSettingCommand { get; private set; }

        public ICommand CursorSettingCommand { get; private set; }

        public ICommand DisplaySettingCommand { get; private set; }

        public ICommand AutoSaveSettingCommand { get; private set; }

        /// <summary>Closes this window and asks the start window for the mode given as parameter.</summary>
        public ICommand ChangeModeCommand { get; private set; }

        public IInteractionRequest OpenFileRequest
        {
            get { return this.openFileRequest; }
        }

        public IInteractionRequest SaveFileRequest
        {
            get { return this.saveFileRequest; }
        }

        public IInteractionRequest ExportFileRequest
        {
            get { return this.exportFileRequest; }
        }

        /// <summary>Asks the view to save the graph as a picture at the path in Content, for the printed report.</summary>
        public IInteractionRequest ChartImageRequest
        {
            get { return this.chartImageRequest; }
        }

        public IInteractionRequest PrintRequest
        {
            get { return this.printRequest; }
        }

        public IInteractionRequest PrintPreviewRequest
        {
            get { return this.printPreviewRequest; }
        }

        public IInteractionRequest AcquisitionSettingRequest
        {
            get { return this.acquisitionSettingRequest; }
        }

        public IInteractionRequest GraphSettingRequest
        {
            get { return this.graphSettingRequest; }
        }

        public IInteractionRequest CursorSettingRequest
        {
            get { return this.cursorSettingRequest; }
        }

        public IInteractionRequest DisplaySettingRequest
        {
            get { return this.displaySettingRequest; }
        }

        public IInteractionRequest AutoSaveSettingRequest
        {
            get { return this.autoSaveSettingRequest; }
        }

        public IInteractionRequest DeviceSelectRequest
        {
            get { return this.deviceSelectRequest; }
        }

        /// <summary>The temperature unit changed: the table and the graph show the values again.</summary>
        public void UpdateDisplaySettings()
        {
            // RefreshView appends only samples past each series' point count. Emptying the series
            // here makes it convert and add every sample again in the current unit, instead of
            // keeping points in the old unit.
            foreach (XyDataSeries<DateTime, double> points in this.GraphData)
            {
                points.Clear();
            }

            this.RefreshView();
        }

        /// <summary>The cursor settings changed: the cursors move and their statistics follow.</summary>
        public void UpdateCursorSettings()
        {
            // The lock is held because the timer thread also calls ApplyCursors after each sample.
            lock (this.sampleLock)
            {
                this.ApplyCursors();
            }

            this.RefreshView();
        }

        /// <summary>The graph settings changed: the range, colours and cursors on the graph side follow.</summary>
        public void UpdateGraphSettings()
        {
            // The X range setting can move the cursors that are placed by graph side, so they are
            // recomputed before Graph is announced.
            this.UpdateCursorSettings();
            this.OnPropertyChanged("Graph");
        }

        /// <summary>Stops a recording (saving it when auto-save is on) and clears the data when the window closes.</summary>
        public void Dispose()
        {
            // Stop returns at once when nothing runs. Clearing the data comes after it, so an
            // auto-save still writes the finished record.
            this.Stop();
            Manager.DataManager.CloseDataAcqView();
        }

        private DelegateCommand WhenStopped(Action execute)
        {
            // Registering the command lets RefreshCommands update every stopped-only command in
            // one pass.
            var command = new DelegateCommand(execute, () => !this.IsRunning);
            this.stoppedOnly.Add(command);
            return command;
        }

        private void OnWindowLoaded(object sender, EventArgs e)
        {
            // Each row takes its colour and visibility from the graph settings of its channel.
            this.TableList = new ObservableCollection<TableData>(Enumerable.Range(0, ChannelCount).Select(this.CreateRow));
            this.OnPropertyChanged("TableList");
            if (!string.IsNullOrEmpty(App.OpenFilePath))
            {
                string path = App.OpenFilePath;
                // The path is cleared before opening, so a later acquisition window does not open
                // the same file again.
                App.OpenFilePath = null;
                this.OpenFile(path);
            }

            this.RefreshView();
        }

        private TableData CreateRow(int channel)
        {
            var row = new TableData(channel);
            GraphChannel graph = GraphSettings.Instance.Channel.Setting[channel];
            row.Setting.ColorNum = graph.ColorInfo;
            row.Setting.DataIsChecked = graph.Visible;
            // The handler runs on any Setting property change, not only on DataIsChecked, and it
            // passes the row's current check state to that channel's graph visibility.
            row.Setting.PropertyChanged += (s, e) => GraphSettings.Instance.UpdateVisiblityFromDataTable(channel, row.Setting.DataIsChecked);
            return row;
        }

        /// <summary>Starts a record of all enabled devices with the acquisition settings.</summary>
        private void Start()
        {
            // ConnectedDevices.Open may scan and show messages itself. When it returns false,
            // nothing is started and the commands keep their state.
            if (!ConnectedDevices.Open(this))
            {
                return;
            }

            DataAcquisitionSettings settings = DataAcquisitionSettings.Instance;
            lock (this.sampleLock)
            {
                this.recording = Manager.DeviceManager.ValidDevices;
                // startTime is static: the graph labels count from it, and AutoSave builds the
                // file name from it.
                startTime = DateTime.Now;
                this.result = new ResultData { OldestDateTime = startTime, LatestDateTime = startTime, SamplingRate = settings.SamplingRate };
                foreach (DeviceManager.DeviceChannel channel in this.recording)
                {
                    this.result.DevInfoList.Add(channel.Ch, channel.Device.DevInfo);
                }

                // One sample at the start and one each SamplingRate seconds until SamplingTime has passed.
                this.sampleCount = (settings.SamplingTime / settings.SamplingRate) + 1;
                Manager.DataManager.StartAcquisition(this.result);
                // IsRunning is set inside the lock, so a timer tick cannot see a half-built
                // record.
                this.IsRunning = true;
            }

            // Continuous together with SystemRequired and DisplayRequired keeps the PC and the
            // screen awake until Stop resets the state.
            KeepAwake(ExecutionState.Mode.Continuous | ExecutionState.Mode.SystemRequired | ExecutionState.Mode.DisplayRequired);
            // Queued so that the graph series are emptied and redrawn for the new record after
            // this command returns.
            this.dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(this.UpdateDisplaySettings));
            this.RefreshCommands();
            // Elapsed takes milliseconds: a SamplingRate of 5 seconds gives 5000.
            this.timer = new System.Timers.Timer(settings.SamplingRate * 1000.0);
            this.timer.Elapsed += (s, e) => this.TakeSample();
            this.timer.Start();
            // The first sample is taken at once rather than one interval later. Timer ticks and
            // this task both take sampleLock, so samples never overlap.
            System.Threading.Tasks.Task.Run(() => this.TakeSample());
        }

        /// <summary>Reads every recorded device once (G.T) and adds the sample to the record.</summary>
        private void TakeSample()
        {
            lock (this.sampleLock)
            {
                // A tick that was waiting on the lock while Stop ran finds IsRunning false here
                // and adds nothing.
                if (!this.IsRunning)
                {
                    return;
                }

                DateTime now = DateTime.Now;
                var sample = new TempData { Date = now };
                foreach (DeviceManager.DeviceChannel channel in this.recording)
                {
                    // .Result blocks this thread, while it still holds the lock, until the device
                    // answers. Devices are read one after another, so a slow device delays the
                    // whole sample.
                    IT480Setting.TempDataSet reading = this.setting.GetCurrentTemp(channel.Device).Result;
                    // A reading without a value is stored as NaN, together with the mapped error.
                    sample.Value.Add(channel.Ch, new ChannelData.DataSet(now, reading.Data ?? double.NaN, ToDataError(reading)));
                }

                this.result.LatestDateTime = now;
                // The cursors are placed again after each sample, so their statistics include it.
                Manager.DataManager.AddResultData(now, sample, this.result);
                this.ApplyCursors();
                if (this.DataCount >= this.sampleCount)
                {
                    // Stop takes sampleLock again on the same thread. Monitor locks are reentrant,
                    // so this does not deadlock.
                    this.Stop();
                }
            }

            // The view is redrawn on the UI thread because it touches bound collections and
            // series.
            this.dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(this.RefreshView));
        }

        /// <summary>Under and over range keep their value with a mark; a reading without a value is missing data.</summary>
        private static ChannelData.DataError ToDataError(IT480Setting.TempDataSet reading)
        {
            switch (reading.Error)
            {
                case ErrorManager.Error.NoError:
                    return ChannelData.DataError.NoError;
                case ErrorManager.Error.DeviceUnderError:
                case ErrorManager.Error.DeviceOverError:
                    return ChannelData.DataError.RangeOver;
                default:
                    return ChannelData.DataError.NoData;
            }
        }

        /// <summary>Ends the record, closes the devices and saves the record when auto-save is on.</summary>
        private void Stop()
        {
            lock (this.sampleLock)
            {
                // A second call returns here, as when Dispose follows a record that has already
                // stopped by itself.
                if (!this.IsRunning)
                {
                    return;
                }

                // A tick already waiting on the lock still enters TakeSample, but finds IsRunning
                // false there.
                this.timer.Stop();
                this.timer.Dispose();
                foreach (DeviceManager.DeviceChannel channel in this.recording)
                {
                    channel.Device.Close();
                }

                // Passing Continuous alone clears the system and display requirements set at
                // Start.
                KeepAwake(ExecutionState.Mode.Continuous);
                if (AutosaveSettings.Instance.ChkSaveAutomatically)
                {
                    // The save runs inside the lock and before IsRunning turns false, so no new
                    // sample can enter the file while it is written.
                    this.AutoSave();
                }

                this.IsRunning = false;
            }

            // Queued because Stop can run on the timer thread when the sample count is reached.
            this.dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(this.RefreshCommands));
        }

        private void AutoSave()
        {
            AutosaveSettings autoSave = AutosaveSettings.Instance;
            // The name comes from the record's start time. The file number moves on only after a
            // successful save.
            string path = autoSave.CreateFileName(startTime.ToString("yyyyMMddHHmmss"));
            if (this.SaveFile(path))
            {
                autoSave.IncrementFileNumber();
            }
            else
            {
                // Queued to the UI thread, since an auto-save can happen on the timer thread.
                this.dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => this.MessageBoxError(ErrorManager.Error.FileSaveError)));
            }
        }

        private bool SaveFile(string path)
        {
            // The name is set on the record before the write, so it is part of the saved file and
            // shows in Info afterwards.
            Manager.DataManager.Current.SetFileName(Path.GetFileNameWithoutExtension(path));
            return FileManager.SaveToBinaryFile(Manager.DataManager.Current, path);
        }

        /// <summary>Without Windows (tests under Mono) there is no SetThreadExecutionState, and nothing to keep awake.</summary>
        private static void KeepAwake(ExecutionState.Mode mode)
        {
            try
            {
                // Only TypeLoadException is caught; any other failure still propagates.
                ExecutionState.SetThreadExecutionState(mode);
            }
            catch (TypeLoadException)
            {
            }
        }

        private void Open()
        {
            // The dialog opens in the folder last used by hand, and a confirmed choice stores the
            // new folder.
            var request = new OpenFileDialogConfirmation { Filter = DataFileFilter, InitialDirectory = AutosaveSettings.Instance.ManualFileDialog };
            this.openFileRequest.Raise(request, c =>
            {
                if (c.Confirmed)
                {
                    AutosaveSettings.Instance.ManualFileDialog = Path.GetDirectoryName(c.FileName);
                    this.OpenFile(c.FileName);
                }
            });
        }

        private void OpenFile(string path)
        {
            CurrentData data = null;
            try
            {
                // A file that loads as another type gives null through "as" and takes the error
                // path below. Only IO and access errors are caught here.
                data = FileManager.LoadFromBinaryFile(path) as CurrentData;
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }

            if (data == null)
            {
                this.MessageBoxError(ErrorManager.Error.LoadFileError);
                return;
            }

            lock (this.sampleLock)
            {
                // The loaded file replaces the current record, and the graph labels then count
                // from its first sample.
                Manager.DataManager.RoadBinaryData(data);
                startTime = this.OldestTime;
                this.ApplyCursors();
            }

            // Queued so that the graph series are emptied and rebuilt from the loaded samples.
            this.dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(this.UpdateDisplaySettings));
        }

        private void Save()
        {
            var request = new SaveFileDialogConfirmation { Filter = DataFileFilter, InitialDirectory = AutosaveSettings.Instance.ManualFileDialog, FileName = Manager.DataManager.Current.FileName };
            this.saveFileRequest.Raise(request, c =>
            {
                if (c.Confirmed)
                {
                    AutosaveSettings.Instance.ManualFileDialog = Path.GetDirectoryName(c.FileName);
                    if (!this.SaveFile(c.FileName))
                    {
                        this.MessageBoxError(ErrorManager.Error.FileSaveError);
                    }

                    // RefreshView runs even after a failed save, so the file name set by SaveFile
                    // is shown either way.
                    this.RefreshView();
                }
            });
        }

        private void Export()
        {
            var request = new ExportFileDialogConfirmation { Filter = ExportFilter, InitialDirectory = AutosaveSettings.Instance.ExportFileDialog, FileName = Manager.DataManager.Current.FileName };
            this.exportFileRequest.Raise(request, c =>
            {
                if (c.Confirmed)
                {
                    AutosaveSettings.Instance.ExportFileDialog = Path.GetDirectoryName(c.FileName);
                    // The export receives only ResData, the samples and their device information.
                    if (!this.fileManager.SaveDataFile(c.FileName, Manager.DataManager.Current.ResData))
                    {
                        this.MessageBoxError(ErrorManager.Error.FileSaveError);
                    }
                }
            });
        }

        /// <summary>Saves the graph's picture for the report, then prints the report (or previews it through an XPS file).</summary>
        private void Print(InteractionRequest<PrintArgs> request, string xpsPath)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Printer.ChartFilePath));
            // Raising this request lets the view write the graph picture (SaveImageAction writes
            // it to the path in Content) before the report that uses it is built. The line above
            // creates the picture's folder first.
            this.chartImageRequest.Raise(new Notification { Content = Printer.ChartFilePath });
            // Removes the old preview file before the new one is written. Plain printing passes
            // null and skips this step.
            if (xpsPath != null && File.Exists(xpsPath))
            {
                File.Delete(xpsPath);
            }

            request.Raise(new PrintArgs(CreateReport(), xpsPath, null));
        }

        private static UserControl CreateReport()
        {
            return new View.PrintReport();
        }

        /// <summary>Places the cursors as the cursor settings say; their statistics follow in CurrentData.</summary>
        private void ApplyCursors()
        {
            CursorSettings settings = CursorSettings.Instance;
            Cursors cursors = Cursors.Instance;
            int count = this.DataCount;
            // A cursor is shown only when its setting does not hide it and the record has at least
            // one sample.
            cursors.ExsistCursorA = !settings.AHide && count > 0;
            cursors.ExsistCursorB = !settings.BHide && count > 0;
            if (count == 0)
            {
                // With no samples, no index is computed, since count - 1 would be -1. Only the
                // hidden state is passed on.
                Manager.DataManager.UpdateCursorHide();
                return;
            }

            cursors.CursorA = this.CursorIndex(settings.AFix, settings.AFixedTimeCount, settings.APositionSelect, settings.APositionGraphBase, settings.APositionTimeBase, count);
            cursors.CursorB = this.CursorIndex(settings.BFix, settings.BFixedTimeCount, settings.BPositionSelect, settings.BPositionGraphBase, settings.BPositionTimeBase, count);
        }

        private int CursorIndex(bool fix, int fixedCount, CursorSettings.SelectType select, CursorSettings.GraphBase graphSide, CursorSettings.TimeBase time, int count)
        {
            if (fix)
            {
                // A fixed cursor is clamped to the last sample: with fixedCount 50 and 20 samples,
                // it stands at index 19.
                return Math.Min(fixedCount, count - 1);
            }

            if (select == CursorSettings.SelectType.TimeBase)
            {
                // The time base puts the cursor on the first or on the latest sample.
                return time == CursorSettings.TimeBase.FirstSamplingTime ? 0 : count - 1;
            }

            int first, last;
            this.VisibleIndexes(out first, out last);
            // The graph base puts the cursor on the left or right edge of the range the graph
            // shows.
            return graphSide == CursorSettings.GraphBase.LeftSide ? first : last;
        }

        /// <summary>The first and last sample the graph shows, as its X range setting says.</summary>
        private void VisibleIndexes(out int first, out int last)
        {
            GraphDispSettings display = GraphSettings.Instance.Display;
            int count = this.DataCount;
            first = 0;
            // last is never below 0, even when the record is empty.
            last = Math.Max(count - 1, 0);
            if (display.RangeTypeX == GraphDispSettings.XRangeType.FixedRange)
            {
                // Both ends are clamped to the last sample: with 30 samples and a range of 10 to
                // 100, first is 10 and last is 29.
                first = Math.Min(display.XRangeMinMax.Min, last);
                last = Math.Min(display.XRangeMinMax.Max, last);
            }
            else if (display.RangeTypeX == GraphDispSettings.XRangeType.LatestRange)
            {
                // The latest range shows the last LatestIndex samples: with 100 samples and
                // LatestIndex 20, first is 80 and last is 99. With only 10 samples, first is 0.
                first = Math.Max(count - display.LatestIndex, 0);
            }
        }

        private void RefreshCommands()
        {
            this.StopCommand.RaiseCanExecuteChanged();
            this.stoppedOnly.ForEach(c => c.RaiseCanExecuteChanged());
        }

        /// <summary>Shows the record: table rows, new graph points, information, ranges and cursors.</summary>
        private void RefreshView()
        {
            lock (this.sampleLock)
            {
                CurrentData current = Manager.DataManager.Current;
                // Before the window has loaded, TableList is null and the rows are skipped.
                for (int i = 0; this.TableList != null && i < ChannelCount; i++)
                {
                    this.TableList[i].Data = current.DataList[i].Data;
                }

                // Channel keys outside 1 to 8 have no series and are ignored.
                foreach (KeyValuePair<int, ChannelData> channel in current.ResData.AcqData.Where(c => c.Key >= 1 && c.Key <= ChannelCount))
                {
                    XyDataSeries<DateTime, double> points = this.GraphData[channel.Key - 1];
                    // Only samples the series does not hold yet are added: a series with 5 points
                    // and a channel with 7 samples gets 2 new points. This depends on the series
                    // being emptied whenever the record is replaced.
                    foreach (ChannelData.DataSet sample in channel.Value.ChData.Skip(points.Count))
                    {
                        // Missing data becomes NaN, which leaves a gap in the line. Range-over
                        // samples keep their value, converted to the display unit and rounded to
                        // one decimal.
                        points.Append(sample.Time, sample.Error == ChannelData.DataError.NoData ? double.NaN : TempConverterCalc.TempConvertRound(sample.Data, 1));
                    }
                }

                this.Info.FileName = current.FileName;
                this.Info.OldestTime = this.OldestTime;
                this.Info.LatestTime = this.LatestTime;
                this.Info.DataCount = this.DataCount;
                this.Info.SamplingRate = this.SamplingRate;
                this.Info.CursorATime = current.CursorATime;
                this.Info.CursorBTime = current.CursorBTime;
                this.Info.CursorDiffTime = current.CursorDiffTime;

                int first, last;
                this.VisibleIndexes(out first, out last);
                // The X range uses the sample times of the first channel in AcqData, at the
                // indexes VisibleIndexes gives.
                List<ChannelData.DataSet> times = current.ResData.AcqData.Select(c => c.Value.ChData).FirstOrDefault();
                this.XVisibleRange = times == null || times.Count == 0 ? null : new DateRange(times[first].Time, times[last].Time);
                GraphDispSettings display = GraphSettings.Instance.Display;
                // When the setting is All, a null range lets the graph fit the data. Otherwise the
                // stored bounds are converted to the display unit.
                this.YVisibleRange = display.RangeTypeY == GraphDispSettings.YRangeType.All ? null
                    : new DoubleRange(TempConverterCalc.TempConvertRound(display.YRangeMinMax.Min, 1), TempConverterCalc.TempConvertRound(display.YRangeMinMax.Max, 1));
                this.PlaceCursor(this.CursorA, current.CursorATime, Cursors.Instance.CursorA);
                this.PlaceCursor(this.CursorB, current.CursorBTime, Cursors.Instance.CursorB);
            }

            // The notifications are raised after the lock is released, on whatever thread called
            // RefreshView.
            foreach (string name in new[] { "Info", "XVisibleRange", "YVisibleRange", "CursorA", "CursorB", "IsCursorAVisible", "IsCursorBVisible" })
            {
                this.OnPropertyChanged(name);
            }
        }

        private void PlaceCursor(Cursor cursor, DateTime? time, int index)
        {
            // The first series with enough points supplies the cursor's value at the index; when
            // none has one, PosY is NaN. A null time puts PosX at DateTime.MinValue.
            XyDataSeries<DateTime, double> points = this.GraphData.FirstOrDefault(p => p.Count > index);
            cursor.PosX = time ?? DateTime.MinValue;
            cursor.PosY = points == null ? double.NaN : points.YValues[index];
        }
    }
}
