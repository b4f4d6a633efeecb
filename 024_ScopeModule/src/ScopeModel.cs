/*
 * Turns queued sample arrays into a scrolling OxyPlot chart. StartScope launches a background
 * thread that drains the channels queue in HandleQueue. It hands batches of 15 arrays to
 * updateLines, which adds one x step per array to seven channel traces and seven dashed LTA
 * traces. Once the sample counter reaches AmountofPoints, every series drops its oldest point and
 * the x axis moves by one. Point lists and axis limits change inside ScopePlotModel.SyncRoot, and
 * colours and window size come from static OptionsModel state whose change flags are polled while
 * data flows.
 */
using System;
using System.Windows.Media;
using System.Windows.Data;
using System.Collections.Concurrent;
using OxyPlot;
using OxyPlot.Series;
using OxyPlot.Axes;
using OxyPlot.Annotations;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Globalization;
using Prism.Modularity;
using Microsoft.Practices.Unity;
using System.Collections.Generic;
using TempBackEnd;
using GUIOptionsMenu;
using TreeSettingsModule.Views;

namespace ScopeModule
{
	public class ScopeModel : INotifyPropertyChanged
	{
		//queue for reading values from the daq
		public BlockingCollection<int[]> channels;
		/// <summary>
		/// Vertical axis; zoom and pan are off, so its limits change only through UpdateMaxMin or
		/// UpdateYAxisMax.
		/// </summary>
		private Axis yaxis;
		/// <summary>
		/// Horizontal axis in sample-counter units; updateLines moves both limits up by one per
		/// sample once the window is full, and a reset puts it back at 0 to AmountofPoints.
		/// </summary>
		public Axis xaxis;
		/// <summary>
		/// Channel traces CH0 to CH6, fed from elements 0 to 6 of each queued array.
		/// </summary>
		public LineSeries line_series0;
		public LineSeries line_series1;
		public LineSeries line_series2;
		public LineSeries line_series3;
		public LineSeries line_series4;
		public LineSeries line_series5;
		public LineSeries line_series6;
		/// <summary>
		/// Dashed LTA traces for CH0 to CH6, fed from elements 7 to 13, so each queued array needs
		/// at least 14 elements.
		/// </summary>
		public LineSeries line_series0_lta;
		public LineSeries line_series1_lta;
		public LineSeries line_series2_lta;
		public LineSeries line_series3_lta;
		public LineSeries line_series4_lta;
		public LineSeries line_series5_lta;
		public LineSeries line_series6_lta;
		public static int counterMin = 300;

		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));

		}

		//colors for Legend
		#region Legend colors
		private Color _ch0_legend;
		private Color _ch1_legend;
		private Color _ch2_legend;
		private Color _ch3_legend;
		private Color _ch4_legend;
		private Color _ch5_legend;
		private Color _ch6_legend;

		/// <summary>
		/// The getter reloads the backing field from OptionsModel on each read, so a binding gets
		/// the current option colour; the setter raises PropertyChanged only when the value
		/// differs, and ch1_legend to ch5_legend work the same way.
		/// </summary>
		public Color ch0_legend
		{
			get
			{
				_ch0_legend = OptionsModel.line_0_color;
				return _ch0_legend;
			}
			set
			{
				if (_ch0_legend != value)
				{
					_ch0_legend = value;
					OnPropertyChanged("ch0_legend");
				}
			}
		}
		public Color ch1_legend
		{
			get
			{
				_ch1_legend = OptionsModel.line_1_color;
				return _ch1_legend;
			}
			set
			{
				if (_ch1_legend != value)
				{
					_ch1_legend = value;
					OnPropertyChanged("ch1_legend");
				}
			}
		}
		public Color ch2_legend
		{
			get
			{
				_ch2_legend = OptionsModel.line_2_color;
				return _ch2_legend;
			}
			set
			{
				if (_ch2_legend != value)
				{
					_ch2_legend = value;
					OnPropertyChanged("ch2_legend");
				}
			}
		}
		public Color ch3_legend
		{
			get
			{
				_ch3_legend = OptionsModel.line_3_color;
				return _ch3_legend;
			}
			set
			{
				if (_ch3_legend != value)
				{
					_ch3_legend = value;
					OnPropertyChanged("ch3_legend");
				}
			}
		}
		public Color ch4_legend
		{
			get
			{
				_ch4_legend = OptionsModel.line_4_color;
				return _ch4_legend;
			}
			set
			{
				if (_ch4_legend != value)
				{
					_ch4_legend = value;
					OnPropertyChanged("ch4_legend");
				}
			}
		}
		public Color ch5_legend
		{
			get
			{
				_ch5_legend = OptionsModel.line_5_color;
				return _ch5_legend;
			}
			set
			{
				if (_ch5_legend != value)
				{
					_ch5_legend = value;
					OnPropertyChanged("ch5_legend");
				}
			}
		}
		public Color ch6_legend
		{
			get
			{
				_ch6_legend = OptionsModel.line_6_color;
				return _ch6_legend;
			}
			set
			{
				if (_ch6_legend != value)
				{
					_ch6_legend = OptionsModel.line_6_color;
					OnPropertyChanged("ch6_legend");
				}
			}
		}
		#endregion

		//public variables
		public PlotModel ScopePlotModel { get; private set; }

		/// <summary>
		/// Window size edited from the view; the plot ignores it until UpdateAmountofPoints copies
		/// it into AmountofPoints.
		/// </summary>
		public int amount_of_points { get; set; }

		/// <summary>
		/// Vertical limits read by UpdateMaxMin; setting them raises no notification and leaves the
		/// axis as it is until that method runs.
		/// </summary>
		public int ScopeMin { get; set; }
		public int ScopeMax { get; set; }

		//backend stuff
		public Thread scope_thread;
		/// <summary>
		/// x coordinate of the newest sample; it restarts at 0 when the window is rebuilt and is
		/// compared with AmountofPoints to decide when to scroll.
		/// </summary>
		public int counter;

		/// <summary>
		/// Starts with a 500-point window and a 0 to 500 vertical axis. Each channel's series takes its
		/// option colour; its long-term average is the dashed series of the same colour.
		/// </summary>
		public ScopeModel()
		{
			channels = new BlockingCollection<int[]>();
			// The window size is taken from options.scope_points, and amount_of_points starts
			// equal to it so the editable value matches what is drawn.
			AmountofPoints = OptionsModel.options.scope_points;
			amount_of_points = AmountofPoints;
			ScopeMin = 0;
			ScopeMax = 500;

			yaxis = new LinearAxis
			{
				Position = AxisPosition.Left,
				IsZoomEnabled = false,
				IsPanEnabled = false,
				Minimum = ScopeMin,
				Maximum = ScopeMax,
				MajorGridlineStyle = LineStyle.Solid
			};
			xaxis = new LinearAxis
			{
				Position = AxisPosition.Bottom,
				IsZoomEnabled = false,
				IsPanEnabled = false,
				Minimum = 0,
				Maximum = AmountofPoints
			};

			line_series0 = new LineSeries { Title = "CH0" };
			line_series1 = new LineSeries { Title = "CH1" };
			line_series2 = new LineSeries { Title = "CH2" };
			line_series3 = new LineSeries { Title = "CH3" };
			line_series4 = new LineSeries { Title = "CH4" };
			line_series5 = new LineSeries { Title = "CH5" };
			line_series6 = new LineSeries { Title = "CH6" };
			line_series0_lta = new LineSeries { Title = "CH0 LTA", LineStyle = LineStyle.Dash };
			line_series1_lta = new LineSeries { Title = "CH1 LTA", LineStyle = LineStyle.Dash };
			line_series2_lta = new LineSeries { Title = "CH2 LTA", LineStyle = LineStyle.Dash };
			line_series3_lta = new LineSeries { Title = "CH3 LTA", LineStyle = LineStyle.Dash };
			line_series4_lta = new LineSeries { Title = "CH4 LTA", LineStyle = LineStyle.Dash };
			line_series5_lta = new LineSeries { Title = "CH5 LTA", LineStyle = LineStyle.Dash };
			line_series6_lta = new LineSeries { Title = "CH6 LTA", LineStyle = LineStyle.Dash };

			ScopePlotModel = new PlotModel { Title = "Scope" };
			ScopePlotModel.Axes.Add(yaxis);
			ScopePlotModel.Axes.Add(xaxis);
			// Series go in with the channel traces first and the LTA traces after, which is the
			// order OxyPlot draws them; UpdateColors then gives each one its option colour.
			createSeries();
			UpdateColors();
		}

		/// <summary>
		/// Sets only the upper y limit and leaves ScopeMax unchanged, so a later UpdateMaxMin
		/// replaces it with ScopeMax.
		/// </summary>
		public void UpdateYAxisMax(int max)
		{
			yaxis.Maximum = max;
			ScopePlotModel.InvalidatePlot(true);
		}
		public void createSeries()
		{
			ScopePlotModel.Series.Add(line_series0);
			ScopePlotModel.Series.Add(line_series1);
			ScopePlotModel.Series.Add(line_series2);
			ScopePlotModel.Series.Add(line_series3);
			ScopePlotModel.Series.Add(line_series4);
			ScopePlotModel.Series.Add(line_series5);
			ScopePlotModel.Series.Add(line_series6);
			ScopePlotModel.Series.Add(line_series0_lta);
			ScopePlotModel.Series.Add(line_series1_lta);
			ScopePlotModel.Series.Add(line_series2_lta);
			ScopePlotModel.Series.Add(line_series3_lta);
			ScopePlotModel.Series.Add(line_series4_lta);
			ScopePlotModel.Series.Add(line_series5_lta);
			ScopePlotModel.Series.Add(line_series6_lta);
		}
		/// <summary>
		/// Call once per model: each call starts another consumer on the same queue and overwrites
		/// scope_thread, the thread HandleQueue aborts.
		/// </summary>
		public void StartScope()
		{
			scope_thread = new Thread(() =>
			{
				// A background thread, so one left blocked on an empty queue does not keep the
				// process running at exit.
				Thread.CurrentThread.IsBackground = true;
				HandleQueue(channels);
			});
			scope_thread.Start();
		}

		/// <summary>
		/// Forwards arrays to updateLines in groups of 15; GetConsumingEnumerable waits for new
		/// items and ends only once the queue is marked complete and empty.
		/// </summary>
		public void HandleQueue(BlockingCollection<int[]> read_queue)
		{
			DeviceWrapper dev = DeviceDictionary.GetDevDict(1);
			int count = 0;
			List<int[]> valuesList = new List<int[]>();
			foreach (int[] values in read_queue.GetConsumingEnumerable())
			{
				count++;
				valuesList.Add(values);
				// Example: after 20 arrays, arrays 1 to 15 have been drawn as one batch, and 16 to
				// 20 wait in valuesList until ten more arrive.
				if (count == 15)
				{
					updateLines(valuesList);
					count = 0;
					valuesList.Clear();
				}
				// Checked only after an item arrives, so while the queue is empty a stopped device
				// goes unnoticed; when started by StartScope, scope_thread is the thread running
				// this loop, so Abort ends it.
				if (dev.life_indicator == false)
				{
					scope_thread.Abort();
				}
			}
		}

		/// <summary>
		/// Applies the size typed into amount_of_points: the x axis goes back to 0 to that size and
		/// every series is emptied, so plotting restarts at x = 1.
		/// </summary>
		public void UpdateAmountofPoints()
		{
			// OxyPlot holds SyncRoot while rendering, and updateLines takes it too, so the reset
			// cannot interleave with drawing or with a batch being appended.
			lock (ScopePlotModel.SyncRoot)
			{
				AmountofPoints = amount_of_points;
				xaxis.Minimum = 0;
				xaxis.Maximum = amount_of_points;
				counter = 0;
				removeAllPoints();
			}
			ScopePlotModel.InvalidatePlot(true);
		}

		public void UpdateMaxMin()
		{
			yaxis.Maximum = ScopeMax;
			yaxis.Minimum = ScopeMin;
			ScopePlotModel.InvalidatePlot(true);
		}

		/// <summary>
		/// Window width used for trimming in updateLines. It is loaded from options.scope_points
		/// whenever scope_points_changed is set, and from amount_of_points by UpdateAmountofPoints.
		/// </summary>
		public int AmountofPoints { get; set; }
		/// <summary>
		/// Appends a batch with one x step per array, trimming and scrolling so that, once full,
		/// each series holds AmountofPoints - 1 points.
		/// </summary>
		public void updateLines(List<int[]> valuesList)
		{

			// A window-size change from the options is picked up only at a batch boundary; the
			// flag is cleared after the reset so it runs once per change.
			if (OptionsModel.options.scope_points_changed)
			{
				lock (ScopePlotModel.SyncRoot)
				{
					AmountofPoints = OptionsModel.options.scope_points;
					xaxis.Minimum = 0;
					xaxis.Maximum = AmountofPoints;
					counter = 0;
					removeAllPoints();
				}
				OptionsModel.options.scope_points_changed = false;
				ScopePlotModel.InvalidatePlot(true);
			}

			// One lock spans the whole batch, so a render sees either none or all of its points.
			lock (ScopePlotModel.SyncRoot)
			{
			foreach (int[] values in valuesList)
			{

				// Polled once per sample inside the lock, so new option colours reach the series
				// within the current batch.
				if (OptionsModel.line_color_changed)
				{
					UpdateColors();
					OptionsModel.line_color_changed = false;
				}

				counter++;
				// Example with AmountofPoints 500: samples 1 to 499 only add points; at sample 500
				// the point at x = 1 is dropped, then x = 500 is added, and the axis moves from
				// 0–500 to 1–501.
				if (counter >= AmountofPoints)
				{
					// Needs AmountofPoints of at least 2: with 1 or less the first sample arrives
					// with empty lists, and RemoveAt(0) throws ArgumentOutOfRangeException.
					line_series0.Points.RemoveAt(0);
					line_series1.Points.RemoveAt(0);
					line_series2.Points.RemoveAt(0);
					line_series3.Points.RemoveAt(0);
					line_series4.Points.RemoveAt(0);
					line_series5.Points.RemoveAt(0);
					line_series6.Points.RemoveAt(0);
					line_series0_lta.Points.RemoveAt(0);
					line_series1_lta.Points.RemoveAt(0);
					line_series2_lta.Points.RemoveAt(0);
					line_series3_lta.Points.RemoveAt(0);
					line_series4_lta.Points.RemoveAt(0);
					line_series5_lta.Points.RemoveAt(0);
					line_series6_lta.Points.RemoveAt(0);
					xaxis.Minimum++;
					xaxis.Maximum++;
				}

				// CH0 has no active-channel bit check, so its visibility is left as it is.
				line_series0.Points.Add(new DataPoint(counter, values[0]));

				// Bit n of ActiveChannelsOnChip shows or hides CHn; a value of 5 clears bit 1 and
				// sets bit 2, hiding CH1 and showing CH2. Hidden series still get a point, so all
				// fourteen lists keep the same length for the trimming above.
				if (((TreeSettingsView.settings.ActiveChannelsOnChip >> 1) & 1) != 1)
				{
					line_series1.IsVisible = false;
					line_series1.Points.Add(new DataPoint(counter, values[1]));
				}
				else
				{
					line_series1.IsVisible = true;
					line_series1.Points.Add(new DataPoint(counter, values[1]));
				}

				if (((TreeSettingsView.settings.ActiveChannelsOnChip >> 2) & 1) != 1)
				{
					line_series2.IsVisible = false;
					line_series2.Points.Add(new DataPoint(counter, values[2]));
				}
				else
				{
					line_series2.IsVisible = true;
					line_series2.Points.Add(new DataPoint(counter, values[2]));
				}

				if (((TreeSettingsView.settings.ActiveChannelsOnChip >> 3) & 1) != 1)
				{
					line_series3.IsVisible = false;
					line_series3.Points.Add(new DataPoint(counter, values[3]));
				}
				else
				{
					line_series3.IsVisible = true;
					line_series3.Points.Add(new DataPoint(counter, values[3]));
				}

				if (((TreeSettingsView.settings.ActiveChannelsOnChip >> 4) & 1) != 1)
				{
					line_series4.IsVisible = false;
					line_series4.Points.Add(new DataPoint(counter, values[4]));
				}
				else
				{
					line_series4.IsVisible = true;
					line_series4.Points.Add(new DataPoint(counter, values[4]));
				}

				if (((TreeSettingsView.settings.ActiveChannelsOnChip >> 5) & 1) != 1)
				{
					line_series5.IsVisible = false;
					line_series5.Points.Add(new DataPoint(counter, values[5]));
				}
				else
				{
					line_series5.IsVisible = true;
					line_series5.Points.Add(new DataPoint(counter, values[5]));
				}

				if (((TreeSettingsView.settings.ActiveChannelsOnChip >> 6) & 1) != 1)
				{
					line_series6.IsVisible = false;
					line_series6.Points.Add(new DataPoint(counter, values[6]));
				}
				else
				{
					line_series6.IsVisible = true;
					line_series6.Points.Add(new DataPoint(counter, values[6]));
				}

				// LTA traces follow the same bits as their channel traces, reading values[7 + n]
				// for channel n.
				line_series0_lta.Points.Add(new DataPoint(counter, values[7]));

				if (((TreeSettingsView.settings.ActiveChannelsOnChip >> 1) & 1) != 1)
				{
					line_series1_lta.IsVisible = false;
					line_series1_lta.Points.Add(new DataPoint(counter, values[8]));
				}
				else
				{
					line_series1_lta.IsVisible = true;
					line_series1_lta.Points.Add(new DataPoint(counter, values[8]));
				}

				if (((TreeSettingsView.settings.ActiveChannelsOnChip >> 2) & 1) != 1)
				{
					line_series2_lta.IsVisible = false;
					line_series2_lta.Points.Add(new DataPoint(counter, values[9]));
				}
				else
				{
					line_series2_lta.IsVisible = true;
					line_series2_lta.Points.Add(new DataPoint(counter, values[9]));
				}

				if (((TreeSettingsView.settings.ActiveChannelsOnChip >> 3) & 1) != 1)
				{
					line_series3_lta.IsVisible = false;
					line_series3_lta.Points.Add(new DataPoint(counter, values[10]));
				}
				else
				{
					line_series3_lta.IsVisible = true;
					line_series3_lta.Points.Add(new DataPoint(counter, values[10]));
				}

				if (((TreeSettingsView.settings.ActiveChannelsOnChip >> 4) & 1) != 1)
				{
					line_series4_lta.IsVisible = false;
					line_series4_lta.Points.Add(new DataPoint(counter, values[11]));
				}
				else
				{
					line_series4_lta.IsVisible = true;
					line_series4_lta.Points.Add(new DataPoint(counter, values[11]));
				}

				if (((TreeSettingsView.settings.ActiveChannelsOnChip >> 5) & 1) != 1)
				{
					line_series5_lta.IsVisible = false;
					line_series5_lta.Points.Add(new DataPoint(counter, values[12]));
				}
				else
				{
					line_series5_lta.IsVisible = true;
					line_series5_lta.Points.Add(new DataPoint(counter, values[12]));
				}

				if (((TreeSettingsView.settings.ActiveChannelsOnChip >> 6) & 1) != 1)
				{
					line_series6_lta.IsVisible = false;
					line_series6_lta.Points.Add(new DataPoint(counter, values[13]));
				}
				else
				{
					line_series6_lta.IsVisible = true;
					line_series6_lta.Points.Add(new DataPoint(counter, values[13]));
				}
			}
			}

			ScopePlotModel.InvalidatePlot(true);
		}
		/// <summary>
		/// Empties every series but leaves counter and the axes alone; both callers hold SyncRoot
		/// and reset those themselves.
		/// </summary>
		public void removeAllPoints()
		{
			line_series0.Points.Clear();
			line_series1.Points.Clear();
			line_series2.Points.Clear();
			line_series3.Points.Clear();
			line_series4.Points.Clear();
			line_series5.Points.Clear();
			line_series6.Points.Clear();
			line_series0_lta.Points.Clear();
			line_series1_lta.Points.Clear();
			line_series2_lta.Points.Clear();
			line_series3_lta.Points.Clear();
			line_series4_lta.Points.Clear();
			line_series5_lta.Points.Clear();
			line_series6_lta.Points.Clear();
		}
		/// <summary>
		/// The legend setters raise PropertyChanged for bindings. Each channel and its LTA trace
		/// get the same colour, and FromRgb keeps only red, green and blue, so any alpha in the
		/// option colour is dropped.
		/// </summary>
		public void UpdateColors()
		{
			ch0_legend = OptionsModel.line_0_color;
			ch1_legend = OptionsModel.line_1_color;
			ch2_legend = OptionsModel.line_2_color;
			ch3_legend = OptionsModel.line_3_color;
			ch4_legend = OptionsModel.line_4_color;
			ch5_legend = OptionsModel.line_5_color;
			ch6_legend = OptionsModel.line_6_color;

			line_series0.Color = OxyColor.FromRgb(OptionsModel.line_0_color.R, OptionsModel.line_0_color.G, OptionsModel.line_0_color.B);
			line_series1.Color = OxyColor.FromRgb(OptionsModel.line_1_color.R, OptionsModel.line_1_color.G, OptionsModel.line_1_color.B);
			line_series2.Color = OxyColor.FromRgb(OptionsModel.line_2_color.R, OptionsModel.line_2_color.G, OptionsModel.line_2_color.B);
			line_series3.Color = OxyColor.FromRgb(OptionsModel.line_3_color.R, OptionsModel.line_3_color.G, OptionsModel.line_3_color.B);
			line_series4.Color = OxyColor.FromRgb(OptionsModel.line_4_color.R, OptionsModel.line_4_color.G, OptionsModel.line_4_color.B);
			line_series5.Color = OxyColor.FromRgb(OptionsModel.line_5_color.R, OptionsModel.line_5_color.G, OptionsModel.line_5_color.B);
			line_series6.Color = OxyColor.FromRgb(OptionsModel.line_6_color.R, OptionsModel.line_6_color.G, OptionsModel.line_6_color.B);

			line_series0_lta.Color = OxyColor.FromRgb(OptionsModel.line_0_color.R, OptionsModel.line_0_color.G, OptionsModel.line_0_color.B);
			line_series1_lta.Color = OxyColor.FromRgb(OptionsModel.line_1_color.R, OptionsModel.line_1_color.G, OptionsModel.line_1_color.B);
			line_series2_lta.Color = OxyColor.FromRgb(OptionsModel.line_2_color.R, OptionsModel.line_2_color.G, OptionsModel.line_2_color.B);
			line_series3_lta.Color = OxyColor.FromRgb(OptionsModel.line_3_color.R, OptionsModel.line_3_color.G, OptionsModel.line_3_color.B);
			line_series4_lta.Color = OxyColor.FromRgb(OptionsModel.line_4_color.R, OptionsModel.line_4_color.G, OptionsModel.line_4_color.B);
			line_series5_lta.Color = OxyColor.FromRgb(OptionsModel.line_5_color.R, OptionsModel.line_5_color.G, OptionsModel.line_5_color.B);
			line_series6_lta.Color = OxyColor.FromRgb(OptionsModel.line_6_color.R, OptionsModel.line_6_color.G, OptionsModel.line_6_color.B);
		}

		#region converter definition
		/// <summary>
		/// Binding converter between a WPF Color and a SolidColorBrush; Convert needs a boxed
		/// Color, or the cast throws.
		/// </summary>
		public class ColorToBrushConverter : IValueConverter
		{
			public object Convert(object value,
								  Type targetType,
								  object parameter,
								  CultureInfo culture)
			{
				return new SolidColorBrush((Color)value);
			}

			public object ConvertBack(object value,
									  Type targetType,
									  object parameter,
									  CultureInfo culture)
			{
				// If value is not a SolidColorBrush, as yields null and reading Color throws
				// NullReferenceException.
				return (value as SolidColorBrush).Color;
			}
		}
		#endregion

	}

}
