/*
 * Backs a chart view with bound settings: axis titles, units, ranges, logarithmic and auto-range
 * switches, legend options and options-button visibility. It also provides commands that export
 * the surface passed in to PNG or per-series CSV files, and that show or hide every series. The
 * class listens to its own PropertyChanged notices by property name to keep derived state in step.
 * It rebuilds RenderableSeries from the series view models, maps the auto-range flags to AutoRange
 * values and fills the axis title panels. Export results are reported through a window service,
 * taken from this object or from the parent view model.
 */
using Microsoft.Win32;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Axes;
using SciChart.Data.Model;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.ComponentModel;
using System.IO;
using System.Collections.ObjectModel;
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using EvmeVia.Abstractions;
using System.Windows.Input;
using EvmeVia.WpfTools;
using System.Windows.Media;
using SciChart.Charting.Visuals.RenderableSeries;

namespace ScichartV6Helpers
{
    public class SimpleChartViewModel : NotifyableObject
    {
        /// <summary>
        /// Gates both options-button commands through their CanExecute predicates.
        /// </summary>
        bool isOptionsButtonAvailable = true;
        public bool IsOptionsButtonAvailable
        {
            get { return isOptionsButtonAvailable; }
            set { Submit(ref isOptionsButtonAvailable, value); }
        }

        bool isOptionsButtonVisible = true;
        public bool IsOptionsButtonVisible
        {
            get { return isOptionsButtonVisible; }
            set { Submit(ref isOptionsButtonVisible, value); }
        }

        string chartTitle;
        public string ChartTitle
        {
            get { return chartTitle; }
            // A null title is stored as a single space, so bound text never receives null.
            set { Submit(ref chartTitle, value ?? " "); }
        }

        /// <summary>
        /// Turning this on runs HideOptionsButton through the change handler, which hides the
        /// button at once unless IsPopupOpen is true. Turning it off changes nothing until another
        /// command runs.
        /// </summary>
        bool hideOnMouseLeave;
        public bool HideOnMouseLeave
        {
            get { return hideOnMouseLeave; }
            set { Submit(ref hideOnMouseLeave, value); }
        }

        /// <summary>
        /// Read only by ExecuteHideOptionsButton: while the popup is open, hiding keeps the options
        /// button visible.
        /// </summary>
        bool isPopupOpen;
        public bool IsPopupOpen
        {
            get { return isPopupOpen; }
            set { Submit(ref isPopupOpen, value); }
        }

        bool isAxisLimitsControlAllowed = true;
        public bool IsAxisLimitsControlAllowed
        {
            get { return isAxisLimitsControlAllowed; }
            set { Submit(ref isAxisLimitsControlAllowed, value); }
        }


        /// <summary>
        /// Besides labelling the axis, this title is the first column name in the CSV header and
        /// seeds the X axis title panel.
        /// </summary>
        string xAxisTitle = "";
        public string XAxisTitle
        {
            get { return xAxisTitle; }
            set { Submit(ref xAxisTitle, value); }
        }

        string xAxisUnits = "";
        public string XAxisUnits
        {
            get { return xAxisUnits; }
            set { Submit(ref xAxisUnits, value); }
        }

        AxisAlignment xAxisAlignment = AxisAlignment.Bottom;
        public AxisAlignment XAxisAlignment
        {
            get { return xAxisAlignment; }
            set { Submit(ref xAxisAlignment, value); }
        }

        bool useContentControlAxisX;
        public bool UseContentControlAxisX
        {
            get { return useContentControlAxisX; }
            set { Submit(ref useContentControlAxisX, value); }
        }

        /// <summary>
        /// The same panel instance backs the X axis title. The change handler adds a TextBlock only
        /// while the panel is empty, so after a first non-empty title, later titles leave the shown
        /// text as it was unless a caller clears Children.
        /// </summary>
        StackPanel contentControlAxisX = new StackPanel();
        public StackPanel ContentControlAxisX
        {
            get { return contentControlAxisX; }
            set { Submit(ref contentControlAxisX, value); }
        }

        DoubleRange visibleRangeAxisX = new DoubleRange(0, 1);
        public DoubleRange VisibleRangeAxisX
        {
            get { return visibleRangeAxisX; }
            set { Submit(ref visibleRangeAxisX, value); }
        }

        bool isSwitchingToLogarithmicAxisXAllowed = true;
        public bool IsSwitchingToLogarithmicAxisXAllowed
        {
            get { return isSwitchingToLogarithmicAxisXAllowed; }
            set { Submit(ref isSwitchingToLogarithmicAxisXAllowed, value); }
        }

        bool isLogarithmicAxisX = false;
        public bool IsLogarithmicAxisX
        {
            get { return isLogarithmicAxisX; }
            set { Submit(ref isLogarithmicAxisX, value); }
        }

        /// <summary>
        /// The change handler maps this flag onto AutoRangeAxisX: true gives AutoRange.Always and
        /// false gives AutoRange.Never. Setting AutoRangeAxisX directly does not update the flag.
        /// </summary>
        bool isAutoRangeAxisX = true;
        public bool IsAutoRangeAxisX
        {
            get { return isAutoRangeAxisX; }
            set { Submit(ref isAutoRangeAxisX, value); }
        }

        AutoRange autoRangeAxisX = AutoRange.Always;
        public AutoRange AutoRangeAxisX
        {
            get { return autoRangeAxisX; }
            set { Submit(ref autoRangeAxisX, value); }
        }

        /// <summary>
        /// This is a plain auto-property with no change notice. The tooltip factory reads it each
        /// time a tooltip is built, so a new value applies from the next tooltip.
        /// </summary>
        public bool IsSecondaryXAvailable { get; set; } = false;

        /// <summary>
        /// Optional. When it is null, tooltips get a SecondaryXValue of 0 through the ?? fallback.
        /// </summary>
        public ISimpleValueConverter<double> SecondaryXConverter { get; set; }

        string secondaryXAxisUnits = "";
        public string SecondaryXAxisUnits
        {
            get { return secondaryXAxisUnits; }
            set { Submit(ref secondaryXAxisUnits, value); }
        }

        string secondaryYAxisTitle = "";
        public string SecondaryYAxisTitle
        {
            get { return secondaryYAxisTitle; }
            set { Submit(ref secondaryYAxisTitle, value); }
        }

        string yAxisTitle = "";
        public string YAxisTitle
        {
            get { return yAxisTitle; }
            set { Submit(ref yAxisTitle, value); }
        }

        string yAxisUnits = "";
        public string YAxisUnits
        {
            get { return yAxisUnits; }
            set { Submit(ref yAxisUnits, value); }
        }

        AxisAlignment yAxisAlignment = AxisAlignment.Left;
        public AxisAlignment YAxisAlignment
        {
            get { return yAxisAlignment; }
            set { Submit(ref yAxisAlignment, value); }
        }

        bool useContentControlAxisY;
        public bool UseContentControlAxisY
        {
            get { return useContentControlAxisY; }
            set { Submit(ref useContentControlAxisY, value); }
        }

        StackPanel contentControlAxisY = new StackPanel();
        public StackPanel ContentControlAxisY
        {
            get { return contentControlAxisY; }
            set { Submit(ref contentControlAxisY, value); }
        }

        DoubleRange visibleRangeAxisY = new DoubleRange(0, 1);
        public DoubleRange VisibleRangeAxisY
        {
            get { return visibleRangeAxisY; }
            set { Submit(ref visibleRangeAxisY, value); }
        }

        bool isSwitchingToLogarithmicAxisYAllowed = true;
        public bool IsSwitchingToLogarithmicAxisYAllowed
        {
            get { return isSwitchingToLogarithmicAxisYAllowed; }
            set { Submit(ref isSwitchingToLogarithmicAxisYAllowed, value); }
        }

        bool isLogarithmicAxisY = false;
        public bool IsLogarithmicAxisY
        {
            get { return isLogarithmicAxisY; }
            set { Submit(ref isLogarithmicAxisY, value); }
        }

        /// <summary>
        /// Mirrors IsAutoRangeAxisX for the Y axis, through the same handler mapping onto
        /// AutoRangeAxisY.
        /// </summary>
        bool isAutoRangeAxisY = true;
        public bool IsAutoRangeAxisY
        {
            get { return isAutoRangeAxisY; }
            set { Submit(ref isAutoRangeAxisY, value); }
        }

        AutoRange autoRangeAxisY = AutoRange.Always;
        public AutoRange AutoRangeAxisY
        {
            get { return autoRangeAxisY; }
            set { Submit(ref autoRangeAxisY, value); }
        }

        bool isExportAllowed = true;
        public bool IsExportAllowed
        {
            get { return isExportAllowed; }
            set { Submit(ref isExportAllowed, value); }
        }

        /// <summary>
        /// A public field, replaced by a new RenderableSeriesSourceCollection on every assignment
        /// of RenderableSeriesViewModels. Being a field, it raises no change notice of its own, so
        /// readers must read it after that assignment.
        /// </summary>
        public ObservableCollection<IRenderableSeries> RenderableSeries;

        bool isLegendAvailable = true;
        public bool IsLegendAvailable
        {
            get { return isLegendAvailable; }
            set { Submit(ref isLegendAvailable, value); }
        }

        /// <summary>
        /// The flags combine: by default the legend sits inside the plot at its top right corner.
        /// </summary>
        LegendPlacement legendPlacement = LegendPlacement.Inside | LegendPlacement.TopRight;
        public LegendPlacement LegendPlacement
        {
            get { return legendPlacement; }
            set { Submit(ref legendPlacement, value); }
        }

        bool isLegendVisible = true;
        public bool IsLegendVisible
        {
            get { return isLegendVisible; }
            set { Submit(ref isLegendVisible, value); }
        }

        bool isSingleValue = false;
        public bool IsSingleValue
        {
            get { return isSingleValue; }
            set { Submit(ref isSingleValue, value); }
        }

        double singleValue = 0;
        public double SingleValue
        {
            get { return singleValue; }
            set { Submit(ref singleValue, value); }
        }

        public Func<SeriesInfo, object> TooltipDataContext
        {
            get
            {
                Func<SeriesInfo, object> func = (seriesInfo) =>
                {
                    // The series stroke fills three members at once: Stroke, BackgroundColor and a
                    // new SolidColorBrush. A null Fill becomes Transparent.
                    return new TooltipViewModel()
                    {
                        XValue = Convert.ToDouble(seriesInfo.XValue),
                        XUnits = XAxisUnits,
                        YValue = Convert.ToDouble(seriesInfo.YValue),
                        YUnits = YAxisUnits,
                        Title = seriesInfo.RenderableSeries.DataSeries.SeriesName,
                        Stroke = seriesInfo.Stroke,
                        BackgroundColor = seriesInfo.Stroke,
                        SeriesBrush = new SolidColorBrush(seriesInfo.Stroke),
                        Fill = seriesInfo.Fill ?? Brushes.Transparent,
                        IsSecondaryXAvailable = IsSecondaryXAvailable,
                        SecondaryXValue = SecondaryXConverter?.Convert(Convert.ToDouble(seriesInfo.XValue)) ?? 0,
                        SecondaryXUnits = SecondaryXAxisUnits
                    };
                };
                return func;
            }
        }

        /// <summary>
        /// Checked first by GetWindowService. When it is null, the lookup falls back to the parent
        /// view model.
        /// </summary>
        public IWindowService WindowService;
        private object ParentViewModel = null;

        ObservableCollection<IRenderableSeriesViewModel> renderableSeriesViewModels;
        public ObservableCollection<IRenderableSeriesViewModel> RenderableSeriesViewModels
        {
            get { return renderableSeriesViewModels; }
            // Raises the notice on every assignment, even with the same collection, so
            // RenderableSeries is rebuilt each time.
            set
            {
                renderableSeriesViewModels = value;
                NotifyPropertyChanged("RenderableSeriesViewModels");
            }
        }

        public ICommand ExportToPngCommand { get; private set; }

        public ICommand ExportToCsvCommand { get; private set; }

        public ICommand ShowOptionsButton { get; private set; }
        
        public ICommand HideOptionsButton { get; private set; }

        public ICommand LegendSelectAllCommand { get; private set; }
        
        public ICommand LegendUnselectAllCommand { get; private set; }

        /// <summary>
        /// The handler is attached first, so assigning RenderableSeriesViewModels builds
        /// RenderableSeries.
        /// </summary>
        public SimpleChartViewModel(ObservableCollection<IRenderableSeriesViewModel> renderableSeriesViewModels, IWindowService windowService, object parentViewModel = null)
        {
            PropertyChanged += ChartHelperViewModel_PropertyChanged;
            ParentViewModel = parentViewModel;
            RenderableSeriesViewModels = renderableSeriesViewModels;
            WindowService = windowService;
            ExportToPngCommand = new RelayCommand(ExecuteExportToPngCommand, (param) => true);
            ExportToCsvCommand = new RelayCommand(ExecuteExportToCsvCommand, (param) => true);
            // The options commands are enabled only while IsOptionsButtonAvailable. The export
            // commands are always enabled and instead ignore any parameter that is not a
            // SciChartSurface.
            ShowOptionsButton = new RelayCommand(ExecuteShowOptionsButton, (param) => IsOptionsButtonAvailable);
            HideOptionsButton = new RelayCommand(ExecuteHideOptionsButton, (param) => IsOptionsButtonAvailable);
            // The legend commands are enabled only while IsLegendVisible.
            LegendSelectAllCommand = new RelayCommand(ExecuteLegendSelectAll, (param) => IsLegendVisible);
            LegendUnselectAllCommand = new RelayCommand(ExecuteLegendUnselectAll, (param) => IsLegendVisible);
        }

        /// <summary>
        /// Lookup order: this object's WindowService field first, then a readable property named
        /// WindowService on the parent view model, read by reflection. A property of another type
        /// yields null through the as cast. Callers use ?., so a missing service only skips the
        /// message box.
        /// </summary>
        private IWindowService GetWindowService()
        {
            if (WindowService != null)
            {
                return WindowService;
            }
            if (ParentViewModel != null && ParentViewModel.GetType().GetProperty("WindowService")?.CanRead == true)
            {
                return (ParentViewModel.GetType().GetProperty("WindowService").GetValue(ParentViewModel) as IWindowService);
            }
            return null;
        }

        /// <summary>
        /// Dispatches on PropertyName strings, so each must match its property's name exactly. Each
        /// notice selects at most one branch.
        /// </summary>
        private void ChartHelperViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "RenderableSeriesViewModels")
            {
                RenderableSeries = new RenderableSeriesSourceCollection(RenderableSeriesViewModels);
            }

            if (e.PropertyName == "IsAutoRangeAxisX")
            {
                AutoRangeAxisX = IsAutoRangeAxisX ? AutoRange.Always : AutoRange.Never;
            }

            if (e.PropertyName == "IsAutoRangeAxisY")
            {
                AutoRangeAxisY = IsAutoRangeAxisY ? AutoRange.Always : AutoRange.Never;
            }

            if(e.PropertyName == "HideOnMouseLeave" && HideOnMouseLeave)
            {
                (HideOptionsButton as RelayCommand).Execute(null);
            }

            if (e.PropertyName == "XAxisTitle")
            {
                // Fills the panel only when it is empty and the title is non-empty. A first title
                // "Time" adds one TextBlock; a later title "Seconds" finds one child and leaves
                // "Time" shown.
                if (ContentControlAxisX.Children.Count == 0 && XAxisTitle != "")
                {
                    ContentControlAxisX.Orientation = System.Windows.Controls.Orientation.Horizontal;
                    ContentControlAxisX.Children.Clear();
                    ContentControlAxisX.Children.Add(new TextBlock() { Text = XAxisTitle });
                }
                // Raised on every title change, even when the panel was left as it was, so
                // bindings re-read the same panel object.
                NotifyPropertyChanged("ContentControlAxisX");
            }

            if (e.PropertyName == "YAxisTitle")
            {
                if (ContentControlAxisY.Children.Count == 0 && YAxisTitle != "")
                {
                    ContentControlAxisY.Orientation = System.Windows.Controls.Orientation.Horizontal;
                    ContentControlAxisY.Children.Clear();
                    ContentControlAxisY.Children.Add(new TextBlock() { Text = YAxisTitle });
                }
                NotifyPropertyChanged("ContentControlAxisY");
            }
        }

        /// <summary>
        /// Makes a bare file name safe to write (see <see cref="Tools.PrepareFileName"/>).
        /// </summary>
        public void PrepareFileName(ref string filename) => Tools.PrepareFileName(ref filename);

        /// <summary>
        /// Unlike PrepareFileName, this only drops characters above U+007F, and it is applied here
        /// to a full path, directory part included.
        /// </summary>
        public void RemoveUnicodeForFile(ref string myString) => Tools.RemoveUnicodeForFile(ref myString);

        /// <summary>
        /// Writes one CSV file per series beside the chosen file. Heatmap surfaces still show the
        /// dialog but write nothing, so no message appears.
        /// </summary>
        public void ExecuteExportToCsvCommand(object obj)
        {
            if (obj is SciChartSurface)
            {
                SciChartSurface surface = obj as SciChartSurface;

                string filenameWithPath = null;
                var dlg = new SaveFileDialog()
                {
                    Filter = "Coma separated values (*.csv)|*.csv"
                };
                if (dlg.ShowDialog() == true && !Tools.IsHeatmap(surface))
                {
                    var savedFiles = new List<string>();
                    filenameWithPath = dlg.FileName;
                    // Only the name stem is taken from this stripped path; the directory below
                    // comes from the unstripped dialog result.
                    RemoveUnicodeForFile(ref filenameWithPath);
                    for (int i = 0; i < surface.RenderableSeries.Count; i++)
                    {
                        var dir = Path.GetDirectoryName(dlg.FileName);
                        // Choosing "run.csv" with series 0 named "Temp" gives "run_0_Temp.csv".
                        // PrepareFileName then turns invalid file-name characters into '_' and
                        // drops ':' and non-ASCII characters, so a slash in a series name becomes
                        // '_' rather than a folder separator.
                        var filename = Path.GetFileNameWithoutExtension(filenameWithPath) + string.Format("_{0}_{1}", i, surface.RenderableSeries[i].DataSeries.SeriesName) + Path.GetExtension(filenameWithPath);
                        PrepareFileName(ref filename);
                        string filenameWithPathi = Path.Combine(dir, filename);
                        savedFiles.Add(filenameWithPathi);
                        // Passing false for append overwrites any existing file of that name.
                        using (StreamWriter outputFile = new StreamWriter(filenameWithPathi, false))
                        {
                            // The header joins the two axis titles with a comma and a space, and
                            // each row follows the same pattern. Y is read at the X index, so each
                            // series needs at least as many Y values as X values.
                            outputFile.WriteLine(XAxisTitle + ", " + YAxisTitle);
                            for (int j = 0; j < surface.RenderableSeries[i].DataSeries.XValues.Count; j++)
                            {
                                outputFile.WriteLine(surface.RenderableSeries[i].DataSeries.XValues[j]?.ToString() + ", " + surface.RenderableSeries[i].DataSeries.YValues[j]?.ToString());
                            }
                        }
                    }
                    // Lists every path written, one per line. With no series the list is empty,
                    // but the message still appears.
                    GetWindowService()?.ShowOkMessage("Export data", "Data exported to files: \n" + string.Join("\n", savedFiles));
                }
            }
        }

        /// <summary>
        /// No size argument is passed in either branch, so the surface is exported at its own size,
        /// and the path is then reported.
        /// </summary>
        private void ExecuteExportToPngCommand(object obj)
        {
            if (obj is SciChartSurface)
            {
                string filenameWithPath = null;
                var dlg = new SaveFileDialog()
                {
                    Filter = "PNG image (*.png)|*.png"
                };
                SciChartSurface surface = obj as SciChartSurface;
                if (dlg.ShowDialog() == true)
                {
                    filenameWithPath = dlg.FileName;

                    if (Tools.IsHeatmap(surface))
                    {
                        surface.ExportToFile(filenameWithPath, SciChart.Core.ExportType.Png, false);
                    }
                    else
                    {
                        surface.ExportToFile(filenameWithPath, SciChart.Core.ExportType.Png, false);
                    }
                    GetWindowService()?.ShowOkMessage("Export data", "Picture exported to " + filenameWithPath);
                }
            }
        }

        /// <summary>
        /// Shows the button regardless of HideOnMouseLeave or the popup state.
        /// </summary>
        private void ExecuteShowOptionsButton(object obj)
        {
            IsOptionsButtonVisible = true;
        }

        /// <summary>
        /// Does nothing unless HideOnMouseLeave is set. Then visibility follows IsPopupOpen, so an
        /// open popup keeps the button shown.
        /// </summary>
        private void ExecuteHideOptionsButton(object obj)
        {
            if (HideOnMouseLeave)
            {
                IsOptionsButtonVisible = IsPopupOpen;
            }
        }

        /// <summary>
        /// Sets IsVisible on each series view model; ExecuteLegendUnselectAll below does the
        /// reverse.
        /// </summary>
        private void ExecuteLegendSelectAll(object obj)
        {
            foreach (IRenderableSeriesViewModel viewModel in RenderableSeriesViewModels)
            {
                viewModel.IsVisible = true;
            }
        }

        private void ExecuteLegendUnselectAll(object obj)
        {
            foreach (IRenderableSeriesViewModel viewModel in RenderableSeriesViewModels)
            {
                viewModel.IsVisible = false;
            }
        }
    }
}
