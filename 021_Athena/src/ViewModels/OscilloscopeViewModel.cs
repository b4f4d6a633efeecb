/*
 * Configures and runs an eight-channel sampling screen that reads values from a Modbus device and
 * plots them on a LiveCharts line chart. Init builds the channel models, one Y axis per channel
 * and one series per channel. Each series is bound to that channel's Datas list, so anything added
 * to Datas appears on the chart. Start writes the trigger settings and each channel's source
 * address to device registers, then sets register 12368 to 1. It polls a status register until a
 * flag appears and reads back 100 blocks of samples, splitting them among the channels. Stop sets
 * register 12368 to 0 and cancels the shared captureCts token. The statistics are then worked out
 * for one selected channel.
 */
using Athena.Common;
using Athena.Common.Enum;
using Athena.Common.Helper;
using Athena.Common.MessageEvent;
using Athena.Common.Table;
using Athena.ViewModels.Models;
using HandyControl.Controls;
using LiveChartsCore;
using LiveChartsCore.SkiaSharpView;
using LiveChartsCore.SkiaSharpView.Painting;
using Prism.Commands;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Unity;
using SkiaSharp;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using TouchSocket.Core;
using TouchSocket.Modbus;
using Application = System.Windows.Application;

namespace Athena.ViewModels
{
    public class OscilloscopeViewModel : BaseMainViewModel
    {
        #region 数据参数
        /// <summary>
        /// Choices for the trigger mode; the chosen Value is bound to Trigger and written to the
        /// device unchanged as a short.
        /// </summary>
        public IList<TrigerMode> TrigerModes { get; set; }
        /// <summary>
        /// Colour names offered to each channel; SelectChange maps these same strings to paints, so
        /// a name outside its switch leaves the series colour as it was.
        /// </summary>
        public IList<string> Colors { get; set; }
        /// <summary>
        /// Exactly eight channel models, built by Init. LimitChange, VisibleChange and the capture
        /// loop index them 0 to 7 alongside YAxis and Series, so all three lists must keep the same
        /// order and length.
        /// </summary>
        public IList<OscilloscopeModel> Chanels { get; set; }
        public DelegateCommand SelectChangeCmd { get; set; }
        public DelegateCommand VisibleChangeCmd { get; set; }
        public DelegateCommand LimitChangeCmd { get; set; }
        public DelegateCommand StartCmd { get; set; }
        public DelegateCommand StopCmd { get; set; }
        public DelegateCommand ChannelSelectionChangedCmd { get; set; }
        /// <summary>
        /// Backing fields for the bound settings. Start casts each to short, so a ushort above
        /// 32767 is sent with the same bits, as a negative short.
        /// </summary>
        private ushort trigger;
        private ushort triggerValue;
        private ushort pretriggerValue;
        private ushort time;
        private bool isStart;
        private readonly SqlSugarScope sqlSugar;
        private readonly ModbusFactory modbus;
        /// <summary>
        /// Token source for the current capture. Start replaces it on each run and Stop cancels it;
        /// the polling and reading loops only check it between steps, so a cancel takes effect at
        /// the next check.
        /// </summary>
        private CancellationTokenSource captureCts;
        /// <summary>
        /// Both dependencies are needed before Init runs: sqlSugar supplies the source list, and
        /// modbus is used only once Start or Stop is called.
        /// </summary>
        public OscilloscopeViewModel(SqlSugarScope sqlSugar, ModbusFactory modbus)
        {
            this.sqlSugar = sqlSugar;
            this.modbus = modbus;
            TrigerModes = new List<TrigerMode>
            {
                new TrigerMode { Value = 0, Name = "Free run" },
                new TrigerMode { Value = 1, Name = "Rising edge" },
                new TrigerMode { Value = 2, Name = "Falling edge" },
            };
            Colors = new List<string> { "Red", "Orange", "Yellow", "Green", "Cyan", "Purple", "Black" };
            SelectChangeCmd = new DelegateCommand(SelectChange);
            VisibleChangeCmd = new DelegateCommand(VisibleChange);
            LimitChangeCmd = new DelegateCommand(LimitChange);
            StartCmd = new DelegateCommand(Start);
            StopCmd = new DelegateCommand(Stop);
            ChannelSelectionChangedCmd = new DelegateCommand(OnChannelSelectionChanged);
            // Init must run after the commands are created and before the view binds, because
            // Chanels, YAxis, XAxis and Series are all null until it finishes.
            Init();
        }
        /// <summary>
        /// Copies each channel's limits onto the Y axis with the same index, so channel i always
        /// scales only axis i.
        /// </summary>
        private void LimitChange()
        {
            for (int i = 0; i < 8; i++)
            {
                YAxis[i].MinLimit = Chanels[i].MinLimit;
                YAxis[i].MaxLimit = Chanels[i].MaxLimit;
            }
        }
        #region 统计值属性
        /// <summary>
        /// Backing fields for the statistics shown for the selected channel; ResetStats sets all
        /// five to zero.
        /// </summary>
        private double maxValue;
        private double minValue;
        private double peakToPeakValue;
        private double averageValue;
        private double fluctuationValue;
        public double MaxValue
        {
            get => maxValue;
            set => SetProperty(ref maxValue, value);
        }
        public double MinValue
        {
            get => minValue;
            set => SetProperty(ref minValue, value);
        }
        public double PeakToPeakValue
        {
            get => peakToPeakValue;
            set => SetProperty(ref peakToPeakValue, value);
        }
        public double AverageValue
        {
            get => averageValue;
            set => SetProperty(ref averageValue, value);
        }
        public double FluctuationValue
        {
            get => fluctuationValue;
            set => SetProperty(ref fluctuationValue, value);
        }
        #endregion
        #region 通道选择
        private int selectedChannelIndex;
        /// <summary>
        /// The index is used directly as a position in Chanels, so 0 to 7 is the meaningful range;
        /// UpdateStats falls back to another channel when it is outside.
        /// </summary>
        public int SelectedChannelIndex
        {
            get => selectedChannelIndex;
            set
            {
                // SetProperty returns false when the value is unchanged, so the display text is
                // only rebuilt on a real change.
                if (SetProperty(ref selectedChannelIndex, value))
                {
                    UpdateSelectedChannelDisplayText();
                }
            }
        }
        public IList<string> ChannelOptions { get; set; }
        /// <summary>
        /// An auto-property without change notification, so UpdateSelectedChannelDisplayText raises
        /// PropertyChanged for it by hand.
        /// </summary>
        public string SelectedChannelDisplayText { get; set; }
        private void UpdateSelectedChannelDisplayText()
        {
            string channelLabel = Properties.Resources.OscilloscopeView_Text_Channel;
            // The resource label is joined to the index with no separator; for a label L and index
            // 3 the text is "L3 - ".
            SelectedChannelDisplayText = $"{channelLabel}{SelectedChannelIndex} - ";
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(SelectedChannelDisplayText)));
        }
        /// <summary>
        /// Builds one option per channel, using the same label and numbering as the display text,
        /// so option i matches channel i.
        /// </summary>
        private void InitializeChannelOptions()
        {
            string channelLabel = Properties.Resources.OscilloscopeView_Text_Channel;
            ChannelOptions = new List<string>();
            for (int i = 0; i < 8; i++)
            {
                ChannelOptions.Add($"{channelLabel}{i}");
            }
            // Sets the display text for the starting index, which is 0, before the view first
            // reads it.
            UpdateSelectedChannelDisplayText();
        }
        /// <summary>
        /// Works out max, min, peak-to-peak, mean and standard deviation from the chosen channel's
        /// Datas.
        /// </summary>
        private void UpdateStats()
        {
            // An in-range index picks that channel; otherwise the first visible channel is used,
            // and if none is visible, channel 0 is used.
            var channel = (Chanels != null && SelectedChannelIndex >= 0 && SelectedChannelIndex < Chanels.Count)
                ? Chanels[SelectedChannelIndex]
                : Chanels?.FirstOrDefault(c => c.IsVisible) ?? Chanels?[0];
            // A hidden channel shows zeros even if it still holds samples from an earlier capture.
            if (channel != null && !channel.IsVisible)
            {
                ResetStats();
                return;
            }
            if (channel?.Datas != null && channel.Datas.Any())
            {
                var data = channel.Datas;
                var max = data.Max();
                var min = data.Min();
                var avg = data.Average();

                // Population variance: the squared distances from the mean are divided by Count,
                // not Count − 1. For samples 1 and 3, the mean is 2 and the variance is (1 + 1) /
                // 2 = 1.
                double variance = 0;
                foreach (var d in data)
                {
                    double diff = (double)(d - avg);
                    variance += diff * diff;
                }
                variance /= data.Count;

                MaxValue = (double)max;
                MinValue = (double)min;
                // With the samples 1 and 3, max is 3, min is 1, peak-to-peak is 2, and
                // FluctuationValue is √1 = 1.
                PeakToPeakValue = (double)(max - min);
                AverageValue = (double)avg;
                FluctuationValue = System.Math.Sqrt(variance);
            }
            else
            {
                ResetStats();
            }
        }
        /// <summary>
        /// Used both for a hidden channel and for a channel with no samples, so zeros can mean
        /// either case.
        /// </summary>
        private void ResetStats()
        {
            MaxValue = 0;
            MinValue = 0;
            PeakToPeakValue = 0;
            AverageValue = 0;
            FluctuationValue = 0;
        }
        /// <summary>
        /// Runs when the user picks a channel in the statistics selector.
        /// </summary>
        private void OnChannelSelectionChanged()
        {
            if (SelectedChannelIndex >= 0 && SelectedChannelIndex < Chanels.Count)
            {
                var channel = Chanels[SelectedChannelIndex];
                if (!channel.IsVisible)
                {
                    // The warning only informs the user; UpdateStats still runs afterwards and
                    // zeroes the values for the hidden channel.
                    Growl.WarningGlobal($"通道{SelectedChannelIndex}未勾选显示，无法查看统计值");
                }
            }
            UpdateStats();
        }
        #endregion
        /// <summary>
        /// async void, so errors must be caught here. Any exception from the writes or the awaited
        /// tasks lands in the catch, which shows it and clears IsStart.
        /// </summary>
        private async void Start()
        {
            // IsStart stays true until the reading task ends or fails, so a second press during a
            // capture does nothing.
            if (IsStart)
            {
                return;
            }
            IsStart = true;
            try
            {
                // Any earlier token source is cancelled and disposed before a new one is made, so
                // only the newest capture sees a live token.
                captureCts?.Cancel();
                captureCts?.Dispose();
                captureCts = new CancellationTokenSource();
                var token = captureCts.Token;
                // The chart reads Datas and the X labels on the UI thread, so the reading task
                // changes them there.
                var ui = SynchronizationContext.Current ?? new SynchronizationContext();
                //清除原有数据
                this.XAxis[0].Labels = new List<string>();
                // Samples from the last run are removed before the device is set up. Because Datas
                // backs the series, the chart clears at once.
                Chanels.ForEach(t =>
                {
                    t.Datas.Clear();
                });
                //落采集设置数据
                await modbus.GetInstance().WriteSingleRegisterAsync(1, 12377, (short)Trigger);
                // The trigger mode, trigger level, Time and pretrigger are written to their own
                // registers in sequence. Each write is awaited, so a failure stops the setup
                // before the start command is sent.
                await modbus.GetInstance().WriteSingleRegisterAsync(1, 12378, (short)TriggerValue);
                await modbus.GetInstance().WriteSingleRegisterAsync(1, 12380, (short)Time);
                await modbus.GetInstance().WriteSingleRegisterAsync(1, 10004, (short)PretriggerValue);

                // Channel i's source address goes to register 12369 + i, so the eight channels
                // take 12369 to 12376.
                short beginAddress = 12369;
                for (int i = 0; i < 8; i++)
                {
                    // Even channels always send their address. A 32-bit source also fills the odd
                    // partner's register with its second word. For an Int32 source at address 100
                    // with IsEdit false, 12369 gets 100 and 12370 gets 101; with IsEdit true,
                    // 12370 gets 102.
                    if (i % 2 == 0)
                    {
                        await modbus.GetInstance().WriteSingleRegisterAsync(1, (ushort)(beginAddress + i), (short)Chanels[i].SelectChanel.Address);
                        if (Chanels[i].SelectChanel.DataType == DataTypeEnum.Int32 || Chanels[i].SelectChanel.DataType == DataTypeEnum.UInt32)
                        {
                            if (Chanels[i].SelectChanel.IsEdit)
                            {
                                await modbus.GetInstance().WriteSingleRegisterAsync(1, (ushort)(beginAddress + i + 1), (short)(Chanels[i].SelectChanel.Address + 2));
                            }
                            else
                            {
                                await modbus.GetInstance().WriteSingleRegisterAsync(1, (ushort)(beginAddress + i + 1), (short)(Chanels[i].SelectChanel.Address + 1));
                            }
                        }
                    }
                    else
                    {
                        // An odd channel writes its own address only when its even partner is
                        // 16-bit; otherwise the partner has already used this register.
                        if (Chanels[i - 1].SelectChanel.DataType == DataTypeEnum.Int16 || Chanels[i - 1].SelectChanel.DataType == DataTypeEnum.UInt16)
                        {
                            await modbus.GetInstance().WriteSingleRegisterAsync(1, (ushort)(beginAddress + i), (short)Chanels[i].SelectChanel.Address);
                        }
                    }
                }
                // Writing 1 here comes after all configuration writes; Stop writes 0 to the same
                // register.
                await modbus.GetInstance().WriteSingleRegisterAsync(1, 12368, 1);
                await Task.Run(async () =>
                {
                    // Polls every two seconds until cancelled or the flag appears; the token is
                    // checked only before each wait.
                    while (!token.IsCancellationRequested)
                    {
                        await Task.Delay(2000);
                        // The first element of the response's Data is written in binary and
                        // left-padded to eight digits, and the loop ends when the leftmost digit
                        // is '1'. For 128 the string is "10000000", so polling stops; for 1 it is
                        // "00000001", so polling goes on.
                        string statusBits = Convert.ToString((await modbus.GetInstance().ReadHoldingRegistersAsync(1, 12393, 1)).Data[0], 2).PadLeft(8, '0');
                        if (statusBits[0] == '1')
                        {
                            break;
                        }
                    }
                });
                // Samples are read from address 0x4000 onward in blocks of 80 registers, so block
                // j starts at 0x4000 + j × 80.
                ushort readBeginAddress = 0x4000;
                // The label step comes from the field time; for example, Time = 4 gives 125 × 4 /
                // 1000 = 0.5.
                decimal samplePeriod = 125 * time / 1000m;
                //开始读取获取的数据
                int point = 1;
                // This runs even after a cancelled poll. With the token already cancelled, its
                // first check exits the loop at once, so no block is read and only the stats
                // update and the IsStart reset run.
                await Task.Run(async () =>
                    {
                        // 100 blocks × 10 frames per block gives up to 1000 frames per capture;
                        // each frame holds eight 16-bit slots, one per channel.
                        for (int j = 0; j < 100; j++)
                        {
                            if (token.IsCancellationRequested)
                            {
                                break;
                            }
                            // Each block is disposed after its ten frames are read, so the reader
                            // never reaches into the next block.
                            using var reader = (await modbus.GetInstance().ReadHoldingRegistersAsync(1, (ushort)(readBeginAddress + j * 80), 80)).CreateReader();
                            //读取80个数据
                            for (int i = 0; i < 10; i++)
                            {
                                if (token.IsCancellationRequested)
                                {
                                    break;
                                }
                                // The reader moves through the frame in slot order, so every slot
                                // must be read, even for hidden channels, to keep the next channel
                                // aligned with its bytes.
                                for (int k = 0; k < 8; k++)
                                {
                                    if (token.IsCancellationRequested)
                                    {
                                        break;
                                    }
                                    // Only visible channels add samples. Each value is sent to the
                                    // UI thread with Send, which waits for the add to finish
                                    // before the next read.
                                    if (Chanels[k].IsVisible)
                                    {
                                        if (Chanels[k].SelectChanel.DataType == DataTypeEnum.Int16)
                                        {
                                            decimal data = reader.ReadInt16(EndianType.LittleSwap);
                                            ui.Send(_ => Chanels[k].Datas.Add(data), null);
                                        }
                                        else if (Chanels[k].SelectChanel.DataType == DataTypeEnum.UInt16)
                                        {
                                            decimal data = reader.ReadUInt16(EndianType.LittleSwap);
                                            ui.Send(_ => Chanels[k].Datas.Add(data), null);
                                        }
                                        else if (Chanels[k].SelectChanel.DataType == DataTypeEnum.UInt32)
                                        {
                                            decimal data = reader.ReadUInt32(EndianType.LittleSwap);
                                            ui.Send(_ => Chanels[k].Datas.Add(data), null);
                                            // A 32-bit value takes this slot and the next one, so
                                            // k is moved past the odd partner, which has no data
                                            // of its own.
                                            k++;
                                        }
                                        else if (Chanels[k].SelectChanel.DataType == DataTypeEnum.Int32)
                                        {
                                            decimal data = reader.ReadInt32(EndianType.LittleSwap);
                                            ui.Send(_ => Chanels[k].Datas.Add(data), null);
                                            k++;
                                        }
                                    }
                                    else
                                    {
                                        // A hidden channel's value is read and discarded; a 32-bit
                                        // one also skips its partner, so the alignment matches the
                                        // visible case.
                                        if (Chanels[k].SelectChanel.DataType == DataTypeEnum.Int16 || Chanels[k].SelectChanel.DataType == DataTypeEnum.UInt16)
                                        {
                                            //对应读到数据，抛弃
                                            reader.ReadInt16(EndianType.LittleSwap);
                                        }
                                        else if (Chanels[k].SelectChanel.DataType == DataTypeEnum.UInt32 || Chanels[k].SelectChanel.DataType == DataTypeEnum.Int32)
                                        {
                                            reader.ReadInt32(EndianType.LittleSwap);
                                            k++;
                                        }
                                    }
                                    // One X label is added per channel slot, not per frame, so a
                                    // full frame adds up to eight labels. Each label is the slot
                                    // count times samplePeriod. For example, with Time = 8,
                                    // samplePeriod = 1, so the labels read 1, 2, 3 and so on.
                                    string value = (samplePeriod * point++).ToString();
                                    ui.Send(_ => this.XAxis[0]?.Labels?.Add(value), null);
                                }
                            }
                        }
                        // Runs once after all blocks are read or the capture is cancelled, so the
                        // statistics cover the whole capture.
                        ui.Send(_ => UpdateStats(), null);
                        // Cleared here, once the reading task is done, to let Start run again; an
                        // exception instead clears it in the catch below.
                        IsStart = false;
                    });
            }
            catch (Exception e)
            {
                Growl.WarningGlobal(e.Message);
                IsStart = false;
            }
        }
        /// <summary>
        /// Sends the stop value first. Only after that write succeeds are IsStart cleared and the
        /// token cancelled, so a failed write leaves the capture loop running.
        /// </summary>
        private async void Stop()
        {
            try
            {
                await modbus.GetInstance().WriteSingleRegisterAsync(1, 12368, 0);
                IsStart = false;
                captureCts?.Cancel();
            }
            catch (Exception e)
            {
                Growl.WarningGlobal(e.Message);
            }
        }
        /// <summary>
        /// Shows or hides both the axis and the series for each of the eight channels, keeping them
        /// in step with each channel's IsVisible.
        /// </summary>
        private void VisibleChange()
        {
            for (int i = 0; i < 8; i++)
            {
                YAxis[i].IsVisible = Chanels[i].IsVisible;
                Series[i].IsVisible = Chanels[i].IsVisible;
            }

        }
        /// <summary>
        /// Applies each channel's chosen source: the series name, whether the odd partner can be
        /// shown, and the line colour.
        /// </summary>
        private void SelectChange()
        {
            for (int i = 0; i < Chanels.Count; i++)
            {
                // SelectChanel must be set on every channel before this runs, since it is read
                // with no null check.
                Series[i].Name = Chanels[i].SelectChanel.Name;
                // Only even channels decide their odd partner: a 32-bit even channel takes the
                // partner's slot, so the partner is hidden.
                if (i == 0 || i == 2 || i == 4 || i == 6)
                {
                    if (Chanels[i].SelectChanel.DataType == DataTypeEnum.Int16 || Chanels[i].SelectChanel.DataType == DataTypeEnum.UInt16)
                    {
                        Chanels[i + 1].IsShow = true;
                    }
                    else
                    {
                        Chanels[i + 1].IsShow = false;
                        Chanels[i + 1].IsVisible = false;
                    }
                }
                // Stroke and GeometryStroke get the same colour, so the line and its point markers
                // match.
                switch (Chanels[i].SelectChanel.Color)
                {
                    case "Red":
                        Series[i].Stroke = new SolidColorPaint(SKColors.Red);
                        Series[i].GeometryStroke = new SolidColorPaint(SKColors.Red);
                        break;
                    case "Orange":
                        Series[i].Stroke = new SolidColorPaint(SKColors.Orange);
                        Series[i].GeometryStroke = new SolidColorPaint(SKColors.Orange);
                        break;
                    case "Yellow":
                        Series[i].Stroke = new SolidColorPaint(SKColors.Yellow);
                        Series[i].GeometryStroke = new SolidColorPaint(SKColors.Yellow);
                        break;
                    case "Green":
                        Series[i].Stroke = new SolidColorPaint(SKColors.Green);
                        Series[i].GeometryStroke = new SolidColorPaint(SKColors.Green);
                        break;
                    case "Cyan":
                        Series[i].Stroke = new SolidColorPaint(SKColors.Cyan);
                        Series[i].GeometryStroke = new SolidColorPaint(SKColors.Cyan);
                        break;
                    case "Purple":
                        Series[i].Stroke = new SolidColorPaint(SKColors.Purple);
                        Series[i].GeometryStroke = new SolidColorPaint(SKColors.Purple);
                        break;
                    case "Black":
                        Series[i].Stroke = new SolidColorPaint(SKColors.Black);
                        Series[i].GeometryStroke = new SolidColorPaint(SKColors.Black);
                        break;
                }
            }
        }
        /// <summary>
        /// Builds the channel models, the source lists and the chart axes and series, in that
        /// order, because the series read names and data lists from the channels.
        /// </summary>
        private void Init()
        {
            LiveCharts.Configure(config => config.HasGlobalSKTypeface(SKFontManager.Default.MatchCharacter('汉')));  //图表库设置字体，解决linux下中文乱码问题
            InitializeChannelOptions();
            // Only non-editable settings rows go into the lists here; editable rows are added
            // separately below.
            var settings = sqlSugar.Queryable<OscilloscopeSetting>().Where(t => !t.IsEdit).ToList();
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // sources16Bit keeps only 16-bit sources, because odd channels can carry a 16-bit value
            // only. A Language setting of "0" picks English names, and any other value picks
            // Chinese.
            OscilloscopeModelBase[] allSources = settings.Select(t => { return new OscilloscopeModelBase() { Id = t.Id, ShowAddress = t.ShowAddress, Address = t.Address, DataType = t.DataType, IsEdit = t.IsEdit, Name = config.AppSettings.Settings["Language"].Value == "0" ? t.EnName : t.ChName }; }).ToArray();
            OscilloscopeModelBase[] sources16Bit = settings.Where(t => t.DataType == DataTypeEnum.Int16 || t.DataType == DataTypeEnum.UInt16).Select(t => { return new OscilloscopeModelBase() { Id = t.Id, ShowAddress = t.ShowAddress, Address = t.Address, DataType = t.DataType, IsEdit = t.IsEdit, Name = config.AppSettings.Settings["Language"].Value == "0" ? t.EnName : t.ChName }; }).ToArray();
            // Even channels may pick any of the four types, while odd channels get only the 16-bit
            // types.
            DataTypeEnum[] allTypes = new DataTypeEnum[] { DataTypeEnum.UInt16, DataTypeEnum.Int16, DataTypeEnum.UInt32, DataTypeEnum.Int32 };
            DataTypeEnum[] types16Bit = new DataTypeEnum[] { DataTypeEnum.UInt16, DataTypeEnum.Int16 };
            // Channels 0 and 1 start visible and the rest start hidden, matching the starting
            // visibility of the axes and series built below.
            Chanels = new List<OscilloscopeModel>
            {
            new OscilloscopeModel
                {
                    Chanels = new ObservableCollection<OscilloscopeModelBase>(allSources),
                    DataTypes = new ObservableCollection<DataTypeEnum>(allTypes),
                    Index=0,
                    IsVisible=true
                },
            new OscilloscopeModel
            {
                Chanels = new ObservableCollection<OscilloscopeModelBase>(sources16Bit),
                DataTypes = new ObservableCollection<DataTypeEnum>(types16Bit),
                Index=1,
                IsVisible=true},
            new OscilloscopeModel
            {Chanels = new ObservableCollection<OscilloscopeModelBase>(allSources),
                DataTypes = new ObservableCollection<DataTypeEnum>(allTypes),
                Index=2,
                IsVisible=false},
            new OscilloscopeModel
            {Chanels = new ObservableCollection<OscilloscopeModelBase>(sources16Bit),
                DataTypes = new ObservableCollection<DataTypeEnum>(types16Bit),
                Index=3,
                IsVisible=false},
            new OscilloscopeModel
            {Chanels = new ObservableCollection<OscilloscopeModelBase>(allSources),
                DataTypes = new ObservableCollection<DataTypeEnum>(allTypes),
                Index=4,
                IsVisible=false},
            new OscilloscopeModel
            {Chanels = new ObservableCollection<OscilloscopeModelBase>(sources16Bit),
                DataTypes = new ObservableCollection<DataTypeEnum>(types16Bit),
                Index=5,
                IsVisible=false},
            new OscilloscopeModel
            {Chanels = new ObservableCollection<OscilloscopeModelBase>(allSources),
                DataTypes = new ObservableCollection<DataTypeEnum>(allTypes),
                Index=6,
                IsVisible=false},
            new OscilloscopeModel
            {Chanels = new ObservableCollection<OscilloscopeModelBase>(sources16Bit),
                DataTypes = new ObservableCollection<DataTypeEnum>(types16Bit),
                Index=7,
                IsVisible=false}
            };

            // When there are editable rows, only the first one is added as an extra source, and it
            // is appended to every channel's list.
            settings = sqlSugar.Queryable<OscilloscopeSetting>().Where(t => t.IsEdit).ToList();
            if (settings.Count > 0)
            {
                for (int i = 0; i < Chanels.Count; i++)
                {
                    Chanels[i].Chanels.Add(new OscilloscopeModelBase()
                    {
                        Id = settings[0].Id,
                        ShowAddress = settings[0].ShowAddress,
                        Address = settings[0].Address,
                        DataType = settings[0].DataType,
                        IsEdit = settings[0].IsEdit,
                        Name = config.AppSettings.Settings["Language"].Value == "0" ? settings[0].EnName : settings[0].ChName
                    });
                }
            }
            //页面显示初始化
            YAxis = new ObservableCollection<Axis>()
            {
                new Axis { ShowSeparatorLines = true, Tag="0" ,IsVisible=true,Position= LiveChartsCore.Measure.AxisPosition.Start,Labeler=(value) => ((decimal)value).ToString("#,##0")},
                new Axis { ShowSeparatorLines = true, Tag="1" ,IsVisible=true,Position= LiveChartsCore.Measure.AxisPosition.Start,Labeler=(value) => ((decimal)value).ToString("#,##0")},
                new Axis { ShowSeparatorLines = true, Tag="2", IsVisible=false,Position= LiveChartsCore.Measure.AxisPosition.Start,Labeler=(value) => ((decimal)value).ToString("#,##0")},
                new Axis { ShowSeparatorLines = true, Tag="3", IsVisible=false,Position= LiveChartsCore.Measure.AxisPosition.Start,Labeler=(value) => ((decimal)value).ToString("#,##0")},
                new Axis { ShowSeparatorLines = true, Tag="4" ,IsVisible=false,Position= LiveChartsCore.Measure.AxisPosition.End,Labeler=(value) => ((decimal)value).ToString("#,##0")},
                new Axis { ShowSeparatorLines = true, Tag="5" ,IsVisible=false,Position= LiveChartsCore.Measure.AxisPosition.End,Labeler=(value) => ((decimal)value).ToString("#,##0")},
                new Axis { ShowSeparatorLines = true, Tag="6" ,IsVisible=false,Position= LiveChartsCore.Measure.AxisPosition.End,Labeler=(value) => ((decimal)value).ToString("#,##0")},
                new Axis { ShowSeparatorLines = true, Tag="7" ,IsVisible=false,Position= LiveChartsCore.Measure.AxisPosition.End,Labeler=(value) => ((decimal)value).ToString("#,##0")},
            };
            // One shared X axis; every series uses it through ScalesXAt = 0, and Start replaces
            // its Labels with a fresh list each run.
            XAxis = new ObservableCollection<Axis>()
            {
                new Axis { Name="ms",ShowSeparatorLines = true, Labels = new List<string>(1) { "1" },Tag="1" }
            };
            // Each series takes its channel's Datas list directly as Values and is tied to the Y
            // axis of the same index through ScalesYAt. Axes 0 to 3 sit on the start side and axes
            // 4 to 7 on the end side. The Y labeler shows whole numbers with thousands separators,
            // so 12345.6 is shown as "12,346".
            Series = new ObservableCollection<LineSeries<decimal>>()
            {
                new LineSeries<decimal>{Name=Chanels[0].Chanels[0].Name, Values = Chanels[0].Datas, Fill = null, Stroke = new SolidColorPaint(SKColors.Red), IsVisible = true,LineSmoothness=0,
                    GeometrySize = 1, GeometryStroke = new SolidColorPaint(SKColors.Red),ScalesYAt=0,ScalesXAt=0},
                new LineSeries<decimal>{Name=Chanels[1].Chanels[1].Name, Values = Chanels[1].Datas, Fill = null, Stroke = new SolidColorPaint(SKColors.Orange), IsVisible = true,LineSmoothness=0,
                    GeometrySize = 1, GeometryStroke = new SolidColorPaint(SKColors.Orange),ScalesYAt=1,ScalesXAt=0},
                new LineSeries<decimal>{Name=Chanels[2].Chanels[2].Name, Values = Chanels[2].Datas, Fill = null, Stroke = new SolidColorPaint(SKColors.Yellow), IsVisible = false,LineSmoothness=0,
                    GeometrySize = 1, GeometryStroke = new SolidColorPaint(SKColors.Yellow),ScalesYAt=2,ScalesXAt=0},
                new LineSeries<decimal>{Name=Chanels[3].Chanels[3].Name, Values = Chanels[3].Datas, Fill = null, Stroke = new SolidColorPaint(SKColors.Green), IsVisible = false,LineSmoothness=0,
                    GeometrySize = 1, GeometryStroke = new SolidColorPaint(SKColors.Green),ScalesYAt=3,ScalesXAt=0},
                new LineSeries<decimal>{Name=Chanels[4].Chanels[4].Name, Values = Chanels[4].Datas, Fill = null, Stroke = new SolidColorPaint(SKColors.Cyan), IsVisible = false,LineSmoothness=0,
                    GeometrySize = 1, GeometryStroke = new SolidColorPaint(SKColors.Cyan),ScalesYAt=4,ScalesXAt=0},
                new LineSeries<decimal>{Name=Chanels[5].Chanels[5].Name, Values = Chanels[5].Datas, Fill = null, Stroke = new SolidColorPaint(SKColors.Blue), IsVisible = false,LineSmoothness=0,
                    GeometrySize = 1, GeometryStroke = new SolidColorPaint(SKColors.Blue),ScalesYAt=5,ScalesXAt=0},
                new LineSeries<decimal>{Name=Chanels[6].Chanels[6].Name, Values = Chanels[6].Datas, Fill = null, Stroke = new SolidColorPaint(SKColors.Purple), IsVisible = false,LineSmoothness=0,
                    GeometrySize = 1, GeometryStroke = new SolidColorPaint(SKColors.Purple),ScalesYAt=6,ScalesXAt=0},
                new LineSeries<decimal>{Name=Chanels[7].Chanels[7].Name, Values = Chanels[7].Datas, Fill = null, Stroke = new SolidColorPaint(SKColors.Black), IsVisible = false,LineSmoothness=0,
                    GeometrySize = 1, GeometryStroke = new SolidColorPaint(SKColors.Black),ScalesYAt=7,ScalesXAt=0},
            };
        }
        #endregion
        #region 页面显示属性
        public ObservableCollection<Axis> XAxis
        {
            get { return xAxis; }
            set { SetProperty(ref xAxis, value); }
        }
        private ObservableCollection<Axis> xAxis;
        public ObservableCollection<Axis> YAxis
        {
            get { return yAxis; }
            set { SetProperty(ref yAxis, value); }
        }
        private ObservableCollection<Axis> yAxis;
        public ObservableCollection<LineSeries<decimal>> Series
        {
            get { return series; }
            set { SetProperty(ref series, value); }
        }
        private ObservableCollection<LineSeries<decimal>> series;
        public ushort Trigger
        {
            get { return trigger; }
            set { SetProperty(ref trigger, value); }
        }
        public ushort TriggerValue
        {
            get { return triggerValue; }
            set { SetProperty(ref triggerValue, value); }
        }
        public ushort PretriggerValue
        {
            get { return pretriggerValue; }
            set { SetProperty(ref pretriggerValue, value); }
        }
        /// <summary>
        /// Used in Start both as the value written to the device and, through its field, as the
        /// base for the X-axis label step.
        /// </summary>
        public ushort Time
        {
            get { return time; }
            set { SetProperty(ref time, value); }
        }
        /// <summary>
        /// Bound so the view can show whether a capture is running. Start sets it on entry, the
        /// reading task or the catch clears it, and Stop clears it after a successful stop write.
        /// </summary>
        public bool IsStart
        {
            get { return isStart; }
            set { SetProperty(ref isStart, value); }
        }
        #endregion
    }
}
