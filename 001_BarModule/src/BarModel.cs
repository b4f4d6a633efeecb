/*
 * Draws an OxyPlot bar chart of seven channels, each with a live bar and a baseline bar beside it,
 * and splits channel 0's live bar into two stacked halves. Producers add int arrays to channels
 * and byte arrays to prox_touch_channels, and StartBarGraph starts two background threads that
 * drain these queues. HandleQueue groups readings into batches of five and passes them to
 * UpdateBarGraph and UpdateLTA, which set bar values, hide channels whose bit in
 * ActiveChannelsOnChip is clear, and redraw. HandleQueueProxTouch recolours bars from proximity
 * and touch bits. The axis label formatter reads the static instance barModel, so labels match
 * only that instance's bars.
 */
using OxyPlot;
using OxyPlot.Axes;
using OxyPlot.Series;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using TempBackEnd;
using System.Windows.Media;
using System.Threading.Tasks;
using System.Windows.Media.Animation;
using TreeSettingsModule.Views;
using GUIOptionsMenu;
namespace BarModule
{
    /// <summary>
    /// Bar chart state and the queue consumers that update it.
    /// </summary>
    public class BarModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Shared instance whose bars _formatter reads for every axis label.
        /// </summary>
        public static BarModel barModel = new BarModel();
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Each item must hold at least 14 ints: indices 0 to 6 are live readings for channels 0 to
        /// 6, and 7 to 13 are their baseline values. HandleQueue reads them by index, so a shorter
        /// array throws on the consumer thread.
        /// </summary>
        public BlockingCollection<int[]> channels;
        /// <summary>
        /// Each item must hold at least two bytes: bit 0 of byte 0 is proximity on channel 0, and
        /// bits 0 to 6 of byte 1 are touch on channels 0 to 6.
        /// </summary>
        public BlockingCollection<byte[]> prox_touch_channels;
        public byte[] active_channels;
        /// <summary>
        /// The handler is copied to a local before the null check, so an unsubscribe on another
        /// thread between the check and the call cannot leave a null delegate.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private int _barmax;
        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged.
        /// </summary>
        public int BarMax
        {
            get { return _barmax; }
            set
            {
                _barmax = value;
                OnPropertyChanged("BarMax");
            }
        }

        private int _barmin;
        public int BarMin
        {
            get { return _barmin; }
            set
            {
                _barmin = value;
                OnPropertyChanged("BarMin");
            }
        }

        /// <summary>
        /// Label for one category: d is the category position, used as the bar index. The label has
        /// four lines: channel name, live value, baseline value and baseline minus live.
        /// </summary>
        private static string _formatter(double d)
        {
            // Channel 0's reading is split over two stacked bars, so the label adds them. Example:
            // raw 301 gives bars 151 and 150, label 301, and with baseline 320 the delta shows 19.
            if ((int)d == 0)
            {
                return "Ch " + d +
               Environment.NewLine + (barModel.bars[(int)d].Value + barModel.ch0_bar_prox.Value) +
              Environment.NewLine + barModel.bars_lta[(int)d].Value +
                 Environment.NewLine + (barModel.bars_lta[(int)d].Value - barModel.bars[(int)d].Value - barModel.ch0_bar_prox.Value) ;
            }
            else
            {
                // The other channels have one live bar each, so live 200 with baseline 250 shows
                // 250, 200 and 50.
                return "Ch " + d +
               Environment.NewLine + barModel.bars[(int)d].Value +
              Environment.NewLine + barModel.bars_lta[(int)d].Value +
                 Environment.NewLine + (barModel.bars_lta[(int)d].Value - barModel.bars[(int)d].Value);
            }
        }

        public Axis yaxis;
        public Axis xaxis;
        public ColumnSeries series;
        public ColumnSeries series_lta;
        /// <summary>
        /// Holds only ch0_bar_prox, so it stacks with series in category 0 and nowhere else.
        /// </summary>
        public ColumnSeries ch0_prox_series;
        public ColumnItem ch0_bar_prox;
        /// <summary>
        /// Index i is both the channel number and the category position, because the constructor
        /// adds the items to series in index order.
        /// </summary>
        public ColumnItem[] bars;
        public ColumnItem[] bars_lta;

        public BarModel()
        {
            channels = new BlockingCollection<int[]>();
            prox_touch_channels = new BlockingCollection<byte[]>();
            // Set on the field, so construction raises no PropertyChanged; it matches the y axis
            // Maximum of 500 set below.
            this._barmax = 500;

            this.yaxis = new LinearAxis
            {
                Position = AxisPosition.Left,
                IsZoomEnabled = false,
                IsPanEnabled = false,
                Minimum = 0,
                Maximum = 500,
                MajorGridlineStyle = OxyPlot.LineStyle.Solid,
                MajorGridlineThickness = 2,
                MinorGridlineStyle = LineStyle.Solid
            };

            // No Labels are given, so each tick's text comes from _formatter.
            this.xaxis = new CategoryAxis
            {
                Position = AxisPosition.Bottom,
                IsZoomEnabled = false,
                PositionAtZeroCrossing = true,
                LabelFormatter = _formatter
            }; 

            // Stacked, like ch0_prox_series, so bars[0] sits on ch0_bar_prox. series_lta is not
            // stacked and is drawn as a separate column beside them.
            this.series = new ColumnSeries
            {

                FillColor = OxyColor.FromRgb(59, 89, 141),  //Color for bars
                IsStacked = true
            };

            this.series_lta = new ColumnSeries
            {             
                FillColor = OxyColor.FromRgb(232, 84, 78)  //Color for bars       
            };

            // No FillColor is set; the single item carries its own Color.
            ch0_prox_series = new ColumnSeries
            {
                IsStacked = true
            };

            ch0_bar_prox = new ColumnItem
            {
                Color = OxyColors.Cyan
            };

            this.bars = new ColumnItem[]  //7
            {
                new ColumnItem{Color=OxyColor.FromRgb(1,192,99) },
                new ColumnItem{Color=OxyColor.FromRgb(1,192,99) },
                new ColumnItem{Color=OxyColor.FromRgb(1,192,99) },
                new ColumnItem{Color=OxyColor.FromRgb(1,192,99) },
                new ColumnItem{Color=OxyColor.FromRgb(1,192,99) },
                new ColumnItem{Color=OxyColor.FromRgb(1,192,99) },
                new ColumnItem{Color=OxyColor.FromRgb(1,192,99) },

            };

            this.bars_lta = new ColumnItem[]  //7
            {
                new ColumnItem{Color=OxyColor.FromRgb(0,128,65)   },
                new ColumnItem{Color=OxyColor.FromRgb(0 ,128,65)   },
                new ColumnItem{Color= OxyColor.FromRgb(0  ,128,65)   },
                new ColumnItem{Color= OxyColor.FromRgb(0 ,128,65)    },
                new ColumnItem{Color= OxyColor.FromRgb(0  ,128,65)   },
                new ColumnItem{Color= OxyColor.FromRgb(0  ,128,65) }, 
                new ColumnItem{Color= OxyColor.FromRgb(0 ,128,65) },
                         
             };
            // For the static barModel this is the context of whichever thread first touches
            // BarModel.
            _syncContext = SynchronizationContext.Current;

            this.BarPlotModel = new PlotModel { Title = "Bar Chart" };
            BarPlotModel.Axes.Add(yaxis);
            BarPlotModel.Axes.Add(xaxis);

            // Added before series, so the prox half forms the lower part of channel 0's stacked
            // column and bars[0] the upper part.
            ch0_prox_series.Items.Add(ch0_bar_prox);
            BarPlotModel.Series.Add(ch0_prox_series);

            BarPlotModel.Series.Add(series);
            BarPlotModel.Series.Add(series_lta);

            // Item order sets the category, so bars[i] must be added at position i for _formatter
            // and the touch bits to match the drawn column.
            series.Items.Add(bars[0]);
            series.Items.Add(bars[1]);
            series.Items.Add(bars[2]);
            series.Items.Add(bars[3]);
            series.Items.Add(bars[4]);
            series.Items.Add(bars[5]);
            series.Items.Add(bars[6]);

            series_lta.Items.Add(bars_lta[0]);
            series_lta.Items.Add(bars_lta[1]);
            series_lta.Items.Add(bars_lta[2]);
            series_lta.Items.Add(bars_lta[3]);
            series_lta.Items.Add(bars_lta[4]);
            series_lta.Items.Add(bars_lta[5]);
            series_lta.Items.Add(bars_lta[6]);

        }
        public PlotModel BarPlotModel { get; private set; }

        /// <summary>
        /// Writes BarMax and the y axis maximum on this instance, then redraws.
        /// </summary>
        public void UpdateYAxisMax(int max)
        {
            // Goes through the property so bindings see the change, while the axis is set
            // directly. InvalidatePlot(true) redraws with the new range.
            BarMax = max;
            yaxis.Maximum = max;
            BarPlotModel.InvalidatePlot(true);
        }

        public Thread bar_thread;
        public Thread bar_thread_touch_prox;
        private readonly SynchronizationContext _syncContext;



        /// <summary>
        /// Each call starts another pair of background threads. They block until CompleteAdding is
        /// called on their queue; closing the program ends them.
        /// </summary>
        public void StartBarGraph()
        {

            DeviceDictionary.GetDevDict(1);

            bar_thread = new Thread(() => HandleQueue(channels));
            bar_thread.IsBackground = true;
            bar_thread.Start();

            bar_thread_touch_prox = new Thread(() => HandleQueueProxTouch(prox_touch_channels));
            bar_thread_touch_prox.IsBackground = true;
            bar_thread_touch_prox.Start();
        }

        public Color ch_0_prox { get; set; }
        /// <summary>
        /// Blocks on the queue until CompleteAdding. Each item sets the colour of all seven live
        /// bars and the prox half, so the latest item wins. No redraw happens here, so new colours
        /// appear at the next InvalidatePlot from UpdateBarGraph, UpdateLTA or ClearGraph.
        /// </summary>
        public void HandleQueueProxTouch(BlockingCollection<byte[]> proxtouch)
        {
            foreach (var channel in proxtouch.GetConsumingEnumerable()) //byte 0 is proximity, byte 1 is touch
            {
                // Proximity without touch: both halves of channel 0 go blue. The if/else-if chain
                // that follows covers the other three bit combinations, so each item hits one
                // case.
                if ((channel[0] & 1) == 1 && ((channel[1] & 1) == 0))   // Proximity and no touch
                {
                    ch0_bar_prox.Color = OxyColor.FromRgb(59, 89, 144);
                    bars[0].Color = OxyColor.FromRgb(59, 89, 144);
                }

                // Proximity and touch, e.g. {1, 1}: the lower half stays blue and the upper half
                // goes red.
                if ((channel[0] & 1) == 1 && ((channel[1] & 1) == 1))
                {
                    ch0_bar_prox.Color = OxyColor.FromRgb(59, 89, 144);
                    bars[0].Color = OxyColor.FromRgb(232, 84, 78);
                }
                else if ((channel[0] & 1) == 0 && ((channel[1] & 1) == 1))
                {
                    bars[0].Color = OxyColor.FromRgb(232, 84, 78);
                    ch0_bar_prox.Color = OxyColor.FromRgb(232, 84, 78);
                }
                else if ((channel[0] & 1) == 0 && ((channel[1] & 1) == 0))
                {
                    bars[0].Color = OxyColor.FromRgb(GUIOptionsMenu.OptionsModel.options.bar_0_color.R, GUIOptionsMenu.OptionsModel.options.bar_0_color.G, GUIOptionsMenu.OptionsModel.options.bar_0_color.B);
                    ch0_bar_prox.Color = OxyColor.FromRgb(GUIOptionsMenu.OptionsModel.options.bar_0_color.R, GUIOptionsMenu.OptionsModel.options.bar_0_color.G, GUIOptionsMenu.OptionsModel.options.bar_0_color.B);
                }

                // Bit n of byte 1 marks channel n as touched. For example, byte 1 = 6 (binary 110)
                // turns bars 1 and 2 red and resets bars 3 to 6 to their option colours. Bit 7 is
                // ignored.
                if (((channel[1] >> 1) & 1) == 1)
                {
                    bars[1].Color = OxyColor.FromRgb(232, 84, 78);
                }
                else
                {
                    bars[1].Color = OxyColor.FromRgb(GUIOptionsMenu.OptionsModel.options.bar_1_color.R, GUIOptionsMenu.OptionsModel.options.bar_1_color.G, GUIOptionsMenu.OptionsModel.options.bar_1_color.B);
                }

                if (((channel[1] >> 2) & 1) == 1)
                {
                    bars[2].Color = OxyColor.FromRgb(232, 84, 78);
                }
                else
                {
                    bars[2].Color = OxyColor.FromRgb(GUIOptionsMenu.OptionsModel.options.bar_2_color.R, GUIOptionsMenu.OptionsModel.options.bar_2_color.G, GUIOptionsMenu.OptionsModel.options.bar_2_color.B);
                }

                if (((channel[1] >> 3) & 1) == 1)
                {
                    bars[3].Color = OxyColor.FromRgb(232, 84, 78);
                }
                else
                {
                    bars[3].Color = OxyColor.FromRgb(GUIOptionsMenu.OptionsModel.options.bar_3_color.R, GUIOptionsMenu.OptionsModel.options.bar_3_color.G, GUIOptionsMenu.OptionsModel.options.bar_3_color.B);
                }

                if (((channel[1] >> 4) & 1) == 1)
                {
                    bars[4].Color = OxyColor.FromRgb(232, 84, 78);
                }
                else
                {
                    bars[4].Color = OxyColor.FromRgb(GUIOptionsMenu.OptionsModel.options.bar_4_color.R, GUIOptionsMenu.OptionsModel.options.bar_4_color.G, GUIOptionsMenu.OptionsModel.options.bar_4_color.B);
                }

                if (((channel[1] >> 5) & 1) == 1)
                {
                    bars[5].Color = OxyColor.FromRgb(232, 84, 78);
                }
                else
                {
                    bars[5].Color = OxyColor.FromRgb(GUIOptionsMenu.OptionsModel.options.bar_5_color.R, GUIOptionsMenu.OptionsModel.options.bar_5_color.G, GUIOptionsMenu.OptionsModel.options.bar_5_color.B);
                }

                if (((channel[1] >> 6) & 1) == 1)
                {
                    bars[6].Color = OxyColor.FromRgb(232, 84, 78);
                }
                else
                {
                    bars[6].Color = OxyColor.FromRgb(GUIOptionsMenu.OptionsModel.options.bar_6_color.R, GUIOptionsMenu.OptionsModel.options.bar_6_color.G, GUIOptionsMenu.OptionsModel.options.bar_6_color.B);
                }
            }
        }

        /// <summary>
        /// Sets the colour after 200 ms without redrawing, so it shows at the next InvalidatePlot.
        /// A later prox/touch item can overwrite it.
        /// </summary>
        public async void UpdateProxCh0(OxyColor color)
        {
            await Task.Delay(200);
            bars[0].Color = color;
        }
        /******************************************************************************/


        public void HandleQueue(BlockingCollection<int[]> channels)
        {
            // Splits each queued item into live values (indices 0 to 6) and baseline values (7 to
            // 13), and buffers both until five items arrive.
            List<int[]> readings = new List<int[]>();
            List<int[]> readings_lta = new List<int[]>();
            DeviceDictionary.GetDevDict(1);
            int batchCount = 0;


            foreach (var channel in channels.GetConsumingEnumerable())
            {
                batchCount++;


                readings.Add(new[] { channel[0], channel[1], channel[2], channel[3], channel[4], channel[5], channel[6] });
                readings_lta.Add(new[] { channel[7], channel[8], channel[9], channel[10], channel[11], channel[12], channel[13] });

                // Each batch of five draws once, and only the fifth reading remains visible
                // because the update methods overwrite per reading. Items 6 to 9 stay buffered and
                // undrawn until item 10 completes the next batch.
                if (batchCount == 5)
                {
                    UpdateBarGraph(readings);
                    UpdateLTA(readings_lta);
                    batchCount = 0;
                    // The lists are reused, so they are cleared only after both update calls have
                    // returned.
                    readings.Clear();
                    readings_lta.Clear();
                }
            }
        }
        /******************************************************************************/


        public void UpdateLTA(List<int[]> channels_lta)
        {
            foreach (var channel in channels_lta)
            {
                bars_lta[0].Value = channel[0];

                // Shift binds tighter than &, so this is (mask >> 1) & 1, the same test
                // UpdateBarGraph writes with parentheses.
                if ((TreeSettingsView.settings.ActiveChannelsOnChip >> 1 & 1) != 1)
                {
                    bars_lta[1].Value = 0;
                }
                else
                {
                    bars_lta[1].Value = channel[1];
                }

                if ((TreeSettingsView.settings.ActiveChannelsOnChip >> 2 & 1) != 1)
                {
                    bars_lta[2].Value = 0;
                }
                else
                {
                    bars_lta[2].Value = channel[2];
                }

                if ((TreeSettingsView.settings.ActiveChannelsOnChip >> 3 & 1) != 1)
                {
                    bars_lta[3].Value = 0;
                }
                else
                {
                    bars_lta[3].Value = channel[3];
                }

                if ((TreeSettingsView.settings.ActiveChannelsOnChip >> 4 & 1) != 1)
                {
                    bars_lta[4].Value = 0;
                }
                else
                {
                    bars_lta[4].Value = channel[4];
                }

                if ((TreeSettingsView.settings.ActiveChannelsOnChip >> 5 & 1) != 1)
                {
                    bars_lta[5].Value = 0;
                }
                else
                {
                    bars_lta[5].Value = channel[5];
                }

                if ((TreeSettingsView.settings.ActiveChannelsOnChip >> 6 & 1) != 1)
                {
                    bars_lta[6].Value = 0;
                }
                else
                {
                    bars_lta[6].Value = channel[6];
                }

            }

            // One redraw per batch, after all readings are applied.
            BarPlotModel.InvalidatePlot(true);
        }
        /******************************************************************************/


        public void UpdateBarGraph(List<int[]> channels)
        {
            foreach (var channel in channels)
            {

                // Halved because this bar and ch0_bar_prox stack into one column. This upper half
                // takes the odd remainder: raw 301 gives 151 + 150 = 301.
                bars[0].Value = channel[0] - channel[0] / 2;
                ch0_bar_prox.Value = channel[0] / 2;

                if (((TreeSettingsView.settings.ActiveChannelsOnChip >> 1) & 1) != 1)
                {
                    bars[1].Value = 0;
                }
                else
                {
                    bars[1].Value = channel[1];
                }

                if (((TreeSettingsView.settings.ActiveChannelsOnChip >> 2) & 1) != 1)
                {
                    bars[2].Value = 0;
                }
                else
                {
                    bars[2].Value = channel[2];
                }

                if (((TreeSettingsView.settings.ActiveChannelsOnChip >> 3) & 1) != 1)
                {
                    bars[3].Value = 0;
                }
                else
                {
                    bars[3].Value = channel[3];
                }

                if (((TreeSettingsView.settings.ActiveChannelsOnChip >> 4) & 1) != 1)
                {
                    bars[4].Value = 0;
                }
                else
                {
                    bars[4].Value = channel[4];
                }

                if (((TreeSettingsView.settings.ActiveChannelsOnChip >> 5) & 1) != 1)
                {
                    bars[5].Value = 0;
                }
                else
                {
                    bars[5].Value = channel[5];
                }

                if (((TreeSettingsView.settings.ActiveChannelsOnChip >> 6) & 1) != 1)
                {
                    bars[6].Value = 0;
                }
                else
                {
                    bars[6].Value = channel[6];
                }

            }
            // Option colours are applied here on the queue thread. The flag is reset so each
            // change is applied once, and the colours then hold until the next prox/touch item
            // recolours the bars.
            if (GUIOptionsMenu.OptionsModel.options.bar_color_changed)
            {
                ch0_bar_prox.Color = OxyColor.FromRgb(GUIOptionsMenu.OptionsModel.options.bar_0_color.R, GUIOptionsMenu.OptionsModel.options.bar_0_color.G, GUIOptionsMenu.OptionsModel.options.bar_0_color.B);
                bars[0].Color = OxyColor.FromRgb(GUIOptionsMenu.OptionsModel.options.bar_0_color.R, GUIOptionsMenu.OptionsModel.options.bar_0_color.G, GUIOptionsMenu.OptionsModel.options.bar_0_color.B);
                bars[1].Color = OxyColor.FromRgb(GUIOptionsMenu.OptionsModel.options.bar_1_color.R, GUIOptionsMenu.OptionsModel.options.bar_1_color.G, GUIOptionsMenu.OptionsModel.options.bar_1_color.B);
                bars[2].Color = OxyColor.FromRgb(GUIOptionsMenu.OptionsModel.options.bar_2_color.R, GUIOptionsMenu.OptionsModel.options.bar_2_color.G, GUIOptionsMenu.OptionsModel.options.bar_2_color.B);
                bars[3].Color = OxyColor.FromRgb(GUIOptionsMenu.OptionsModel.options.bar_3_color.R, GUIOptionsMenu.OptionsModel.options.bar_3_color.G, GUIOptionsMenu.OptionsModel.options.bar_3_color.B);
                bars[4].Color = OxyColor.FromRgb(GUIOptionsMenu.OptionsModel.options.bar_4_color.R, GUIOptionsMenu.OptionsModel.options.bar_4_color.G, GUIOptionsMenu.OptionsModel.options.bar_4_color.B);
                bars[5].Color = OxyColor.FromRgb(GUIOptionsMenu.OptionsModel.options.bar_5_color.R, GUIOptionsMenu.OptionsModel.options.bar_5_color.G, GUIOptionsMenu.OptionsModel.options.bar_5_color.B);
                bars[6].Color = OxyColor.FromRgb(GUIOptionsMenu.OptionsModel.options.bar_6_color.R, GUIOptionsMenu.OptionsModel.options.bar_6_color.G, GUIOptionsMenu.OptionsModel.options.bar_6_color.B);
                GUIOptionsMenu.OptionsModel.options.bar_color_changed = false;
            }

            // Also redraws any colours set since the last redraw by HandleQueueProxTouch or
            // UpdateProxCh0.
            BarPlotModel.InvalidatePlot(true);
        }

        /// <summary>
        /// Sets all 15 values to zero (seven live, seven baseline and the prox half) and leaves
        /// colours as they are. The next full batch from HandleQueue fills them again.
        /// </summary>
        public void ClearGraph()
        {
            ch0_bar_prox.Value = 0;
            bars_lta[0].Value = 0;
            bars_lta[1].Value = 0;
            bars_lta[2].Value = 0;
            bars_lta[3].Value = 0;
            bars_lta[4].Value = 0;
            bars_lta[5].Value = 0;
            bars_lta[6].Value = 0;
            bars[0].Value = 0;
            bars[1].Value = 0;
            bars[2].Value = 0;
            bars[3].Value = 0;
            bars[4].Value = 0;
            bars[5].Value = 0;
            bars[6].Value = 0;

            BarPlotModel.InvalidatePlot(true);
        }
    }
}
