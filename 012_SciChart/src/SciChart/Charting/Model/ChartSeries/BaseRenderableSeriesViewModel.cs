using System;
using System.Windows.Media;
using System.Xml.Serialization;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Charting.Model.ChartSeries
{
    /// <summary>
    /// The base of the view models of the 2D series: what the series made for it draws (its data
    /// series, against which axes) and how (stroke, resampling, palette). It tells, once, when its
    /// data series first holds values, so a chart can zoom to them.
    /// </summary>
    public abstract class BaseRenderableSeriesViewModel : BaseSciChartElementViewModel, IRenderableSeriesViewModel
    {
        private readonly object _internalLock = new object();
        private bool _isVisible = true;
        private bool _antiAliasing = true;
        private Color? _stroke;
        private bool _isSelected;
        private int _strokeThickness = 1;
        private ResamplingMode _resamplingMode = ResamplingMode.Auto;
        private IDataSeries _dataSeries;
        private string _xAxisId = AxisCore.DefaultAxisId;
        private string _yAxisId = AxisCore.DefaultAxisId;
        private IPaletteProvider _paletteProvider;
        private double[] _strokeDashArray;
        private bool _isXAndYDataInitialized;

        /// <summary>
        /// Raised once, when the data series first holds values.
        /// </summary>
        public event EventHandler XAndYDataInitialized;

        public bool IsVisible
        {
            get { return _isVisible; }
            set { SetValue(ref _isVisible, value, "IsVisible"); }
        }

        public bool AntiAliasing
        {
            get { return _antiAliasing; }
            set { SetValue(ref _antiAliasing, value, "AntiAliasing"); }
        }

        /// <summary>
        /// The stroke of the series; null leaves the series' own.
        /// </summary>
        public Color? Stroke
        {
            get { return _stroke; }
            set { SetValue(ref _stroke, value, "Stroke"); }
        }

        public bool IsSelected
        {
            get { return _isSelected; }
            set { SetValue(ref _isSelected, value, "IsSelected"); }
        }

        public int StrokeThickness
        {
            get { return _strokeThickness; }
            set { SetValue(ref _strokeThickness, value, "StrokeThickness"); }
        }

        public ResamplingMode ResamplingMode
        {
            get { return _resamplingMode; }
            set { SetValue(ref _resamplingMode, value, "ResamplingMode"); }
        }

        [XmlIgnore]
        public IDataSeries DataSeries
        {
            get { return _dataSeries; }
            set
            {
                var oldDataSeries = _dataSeries;
                if (SetValue(ref _dataSeries, value, "DataSeries"))
                {
                    if (oldDataSeries != null)
                    {
                        oldDataSeries.DataSeriesChanged -= OnDataSeriesChanged;
                    }
                    if (value != null)
                    {
                        value.DataSeriesChanged += OnDataSeriesChanged;
                    }
                    CheckXAndYDataInitialized();
                }
            }
        }

        public string XAxisId
        {
            get { return _xAxisId; }
            set { SetValue(ref _xAxisId, value, "XAxisId"); }
        }

        public string YAxisId
        {
            get { return _yAxisId; }
            set { SetValue(ref _yAxisId, value, "YAxisId"); }
        }

        [XmlIgnore]
        public IPaletteProvider PaletteProvider
        {
            get { return _paletteProvider; }
            set { SetValue(ref _paletteProvider, value, "PaletteProvider"); }
        }

        public double[] StrokeDashArray
        {
            get { return _strokeDashArray; }
            set { SetValue(ref _strokeDashArray, value, "StrokeDashArray"); }
        }

        /// <summary>
        /// Whether the data series has held values.
        /// </summary>
        public bool IsXAndYDataInitialized
        {
            get { return _isXAndYDataInitialized; }
        }

        /// <summary>
        /// Taken while the data state is read or waited on, so a waiter subscribes once.
        /// </summary>
        internal object InternalLock
        {
            get { return _internalLock; }
        }

        /// <summary>
        /// Whether a refresh has taken the series in with its clip: set by the clip manager.
        /// </summary>
        internal bool IsPassThroughClipCached { get; private set; }

        internal void SetPassThroughClipCached(bool isCached)
        {
            IsPassThroughClipCached = isCached;
        }

        private void OnDataSeriesChanged(object sender, DataSeriesChangedEventArgs e)
        {
            CheckXAndYDataInitialized();
        }

        private void CheckXAndYDataInitialized()
        {
            EventHandler handler;
            lock (_internalLock)
            {
                if (_isXAndYDataInitialized || _dataSeries == null || !_dataSeries.HasValues)
                {
                    return;
                }
                _isXAndYDataInitialized = true;
                handler = XAndYDataInitialized;
            }
            handler?.Invoke(this, EventArgs.Empty);
        }
    }
}
