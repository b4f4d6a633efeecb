using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders
{
    public class PointDataLabelProvider : IDataLabelProvider
    {
        /// <summary>
        /// Holds labels for the current chart data. These are populated in <see cref="GenerateDataLabels"/>.
        /// </summary>
        private readonly List<DataLabel> _labelsCache = new List<DataLabel>();

        /// <summary>
        /// Holds the cached y-data value for each point, indexed by x-data index. Enables
        /// fast lookup on cursor movement or other changes to the chart that don't affect the data. 
        /// </summary>
        private readonly Dictionary<int, double> _yValuesCache = new Dictionary<int, double>();

        // Private backing fields to avoid triggers when setting defaults
        private string _labelTextFormatting = "G";
        private Func<IPointMetadata, string> _metadataLabelSelector;
        private HorizontalAnchorPoint _labelHorizontalAnchorPoint = HorizontalAnchorPoint.Center;
        private VerticalAnchorPoint _labelVerticalAnchorPoint = VerticalAnchorPoint.Auto;
        private DataLabelSkipMode _skipMode = DataLabelSkipMode.SkipIfOverlap;
        private Thickness _labelPadding = new Thickness(0, 3, 0, 3);
        private int _skipNumber;
        private int _pointCountThreshold = 1000;
        private int _labelsUpdateCount;
        
        /// <summary>
        /// Gets or sets a string formatting specifier to use for label text. Default "G".
        /// </summary>
        public string LabelTextFormatting
        {
            get { return _labelTextFormatting; }
            set { SetLabelProperty(ref _labelTextFormatting, value); }
        }

        /// <summary>
        /// Gets or sets a func that retrieves a string from point metadata to use for label text. Default is 
        /// <see cref="LabelTextFormatting" />, which is used when metadata is not available.
        /// </summary>
        public Func<IPointMetadata, string> MetadataLabelSelector
        {
            get { return _metadataLabelSelector; }
            set { SetLabelProperty(ref _metadataLabelSelector, value); }
        }

        /// <summary>
        /// Gets or sets the horizontal position of the label's layout bounding box
        /// with respect to the data point. Default <see cref="HorizontalAnchorPoint.Center" />.
        /// </summary>
        public HorizontalAnchorPoint LabelHorizontalAnchorPoint
        {
            get { return _labelHorizontalAnchorPoint; }
            set { SetLabelProperty(ref _labelHorizontalAnchorPoint, value); }
        }

        /// <summary>
        /// Gets or sets the vertical position of the label's layout bounding box
        /// with respect to the data point.  Default <see cref="VerticalAnchorPoint.Auto" />,
        /// which positions each label above or below its point depending on the neighbouring values.
        /// </summary>
        public VerticalAnchorPoint LabelVerticalAnchorPoint
        {
            get { return _labelVerticalAnchorPoint; }
            set { SetLabelProperty(ref _labelVerticalAnchorPoint, value); }
        }

        /// <summary>
        /// Gets or sets a mode that determines how the labels are de-cluttered to prevent
        /// overlap. Default <see cref="DataLabelSkipMode.SkipIfOverlap"/>.
        /// </summary>
        public DataLabelSkipMode SkipMode
        {
            get { return _skipMode; }
            set { SetLabelProperty(ref _skipMode, value); }
        }

        /// <summary>
        /// Gets or sets the distance to pad a label's text content at a time, 
        /// in pixels. Default is <see cref="Thickness(0, 3, 0, 3)" />. The distance to pad a label's text content at a time.
        /// </summary>
        public Thickness LabelPadding
        {
            get { return _labelPadding; }
            set { SetLabelProperty(ref _labelPadding, value); }
        }

        /// <summary>
        /// Gets or sets the number of points to skip when showing point labels. You might want to skip
        /// some points in dense charts as labels overlap and do not give an amount of useful information
        /// when points are dense. Default 0 (no skip). 
        /// </summary>
        public int SkipNumber
        {
            get { return _skipNumber; }
            set { SetLabelProperty(ref _skipNumber, value); }
        }

        /// <summary>
        /// Gets or sets the point count above which labels won't be shown. This is
        /// for performance. Default 1000. If this limit is exceeded, there will be
        /// no labels shown.
        /// </summary>
        public int PointCountThreshold
        {
            get { return _pointCountThreshold; }
            set { SetLabelProperty(ref _pointCountThreshold, value); }
        }

        protected IRenderableSeries RenderableSeries { get; private set; }

        /// <summary>
        /// Gets the <see cref="List{DataLabel}"/> instance that repesents the label models
        /// present on the <see cref="BaseRenderableSeries"/>.
        /// </summary>
        protected List<DataLabel> LabelsCache
        {
            get { return _labelsCache; }
        }

        /// <summary>
        /// Gets the dictionary of the Y-values for labels that are visible at the moment, index by their indexes in the DataSource
        /// </summary>
        protected Dictionary<int, double> YValuesCache
        {
            get { return _yValuesCache; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Color"/> of the text used for every label. Default
        /// is <see cref="Colors.White"/>.
        /// </summary>
        internal Color LabelColor { get; set; } = Colors.White;

        /// <summary>
        /// Gets the number of times the labels have been invalidated via <see cref="InvalidateLabels"/>
        /// </summary>
        internal int InvalidationCount => _labelsUpdateCount;

        /// <summary>
        /// Gets a read-only view of the generated labels
        /// </summary>
        internal IReadOnlyList<DataLabel> LabelsView
        {
            get { return _labelsCache; }
        }

        /// <summary>
        /// Gets a read-only view of the cached Y-values, indexed by their indexes in the DataSource
        /// </summary>
        internal IReadOnlyDictionary<int, double> YValuesView
        {
            get { return _yValuesCache; }
        }

        /// <summary>
        /// Forces the data labels to invalidate/regenerate at the next render. This is typically used
        /// where label values should change, when label properties change or for custom behaviour
        /// </summary>
        public void InvalidateLabels()
        {
            _labelsUpdateCount++;

            // The counter is incremented even when no BaseRenderableSeries is attached, so
            // InvalidationCount counts calls, not redraws.
            if (RenderableSeries is BaseRenderableSeries brs)
            {
                brs.OnInvalidateParentSurface();
            }
        }

        /// <summary>
        /// Clears internal label caches, through the attached <see cref="BaseRenderableSeries"/> when there is one
        /// </summary>
        /// <param name="releaseMemory"></param>
        public virtual void Clear(bool releaseMemory = false)
        {
            // With an attached BaseRenderableSeries, clearing is left to the series. The caches
            // here are only cleared directly when there is none.
            if (this.RenderableSeries is BaseRenderableSeries bSeries)
            {
                bSeries.Clear(releaseMemory);
            }
            else
            {
                ClearCaches(releaseMemory);
            }
        }

        internal virtual void ClearCaches(bool releaseMemory)
        {
            this.LabelsCache.Clear();
            this._yValuesCache.Clear();

            // Only the label list is trimmed. The y-value dictionary is cleared but keeps its
            // capacity.
            if(releaseMemory)
                this.LabelsCache.TrimExcess();
        }

        /// <summary>
        /// Occurs when the DataLabelProvider gets attached to the seriesView hierarchy and will
        /// be used by the spcecified renderable series.
        /// </summary>
        /// <param name="renderableSeries"></param>
        public virtual void OnAttached(IRenderableSeries renderableSeries)
        {
            this.RenderableSeries = renderableSeries;
        }

        /// <summary>
        /// Sets the value of an instance variable, and if it has changed, calls <see cref="BaseRenderableSeries.OnInvalidateParentSurface"/>
        /// to refresh the chart
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="field"></param>
        /// <param name="value"></param>
        protected void SetLabelProperty<T>(ref T field, T value)
        {
            // The invalidation only fires for a real change. Assigning an equal value, or the same
            // delegate instance, does not redraw the chart.
            if (EqualityComparer<T>.Default.Equals(field, value))
            {
                return;
            }

            field = value;

            // Before OnAttached, or after OnDetached, the new value is stored without triggering a
            // redraw.
            if (RenderableSeries is BaseRenderableSeries brs)
            {
                brs.OnInvalidateParentSurface();
            }
        }

        /// <summary>
        /// Occurs when the dataLabelProvider is dettached from the seriesView tree. CLean up will happen at this time
        /// </summary>
        public virtual void OnDetached()
        {
            // The series reference is dropped before the caches are cleared. Later property
            // changes therefore no longer invalidate a surface.
            RenderableSeries = null;
            ClearCaches(false);
        }

        /// <summary>
        /// Occurs when the dataLabelProvider should regenerate the labels
        /// </summary>
        /// <param name="renderPassData"></param>
        /// <returns></returns>
        public virtual IReadOnlyList<DataLabel> GenerateDataLabels(IRenderPassData renderPassData)
        {
            // Both caches are emptied on every pass. The returned list is the same cache instance
            // each time, so callers see it change on the next generate or clear.
            _labelsCache.Clear();
            _yValuesCache.Clear();

            IPointSeries ps = renderPassData.PointSeries;
            if (ps == null)
            {
                return _labelsCache;
            }

            int count = ps.Count;
            // A non-positive threshold suppresses all labels, because count is at least 1 at this
            // point. Exceeding the threshold returns the empty list rather than a partial one.
            if (count <= 0 || count > PointCountThreshold)
            {
                return _labelsCache;
            }

            var xCalc = renderPassData.XCoordinateCalculator;
            var yCalc = renderPassData.YCoordinateCalculator;
            var isCategory = xCalc is ICategoryCoordinateCalculator;
            var xValues = new XValueProvider(ps, isCategory);
            var yValues = ps.YValues;
            var indexes = ps.Indexes;
            var yCalcBase = yCalc as CoordinateCalculatorBase;
            bool isPolarYAxisCalculator = yCalc is CoordinateCalculatorBase polar && polar.IsPolarAxisCalculator;
            double size = yCalcBase?.Size ?? 0;
            // Density is measured from the first and last visible x values, so count must be at
            // least 1 here. The check above guarantees this.
            bool isTooDenseForLabels = this.IsTooDenseForLabels(xCalc, xValues[0], xValues[count - 1], count);

            for (int i = 0; i < count; i++)
            {
                int index = indexes[i];
                if (ShouldSkipIndex(index))
                {
                    continue;
                }

                double xVal = xValues[i];
                double yVal = yValues[i];

                // GetLabelText is called before the coordinate work, so a null or empty text skips
                // the point at no further cost.
                string labelText = this.GetLabelText(index, yVal);
                if (string.IsNullOrEmpty(labelText))
                {
                    continue; // Don't generate labels where the string is empty or null
                }

                // Get the position on the screen
                var xCoord = xCalc.GetCoordinate(xVal);
                var yCoord = yCalc.GetCoordinate(yVal);
                // Points whose y pixel lies outside 0..size are dropped. The polar y-axis skips
                // this test. If yCalc is not a CoordinateCalculatorBase, size is 0, so only points
                // exactly at pixel 0 survive.
                if(!isPolarYAxisCalculator && (yCoord<0 || yCoord> size))
                {
                    // yCoord is out of screen boundaries
                    continue;
                }
                
                // On a vertical chart the y value maps to the screen x axis, so the two
                // coordinates are swapped before the transform.
                Point anchorPoint = renderPassData.IsVerticalChart
                    ? new Point(yCoord, xCoord)
                    : new Point(xCoord, yCoord);
                
                anchorPoint = renderPassData.TransformationStrategy.ReverseTransform(anchorPoint);
            
                // Get the label text, positions and color
                _labelsCache.Add(new DataLabel
                {
                    Key = index,
                    Text = labelText,
                    AnchorPoint = anchorPoint,
                    Color = this.GetLabelColor(index, yVal),
                    IsVisible = true,
                });
                
                // The y value is cached only for points that actually got a label. Because it is
                // keyed by data-series index, YValuesCache and LabelsCache hold the same keys.
                _yValuesCache[index] = yVal;
                
                // Prevents labels being written for high density charts
                if (isTooDenseForLabels) break;
            }

            return _labelsCache;
        }

        /// <summary>
        /// Gets the anchor point of the label's bounding box (rect).
        /// </summary>
        /// <param name="index">The index of the item in the Data-series, given the data might move and be sorted, this might alter</param>
        /// <param name="anchorPoint">The point the label is anchored to</param>
        /// <param name="textSize">the size of the text within the label</param>
        /// <param name="renderPassData">the renderPassData</param>
        /// <returns>the Point showing the location of the label by anchor point</returns>
        public virtual Point GetLabelPosition(int index, Point anchorPoint, Size textSize, IRenderPassData renderPassData)
        {
            // Only Auto is resolved per point. A fixed anchor applies to every label regardless of
            // neighbouring values.
            var verticalMode = this.LabelVerticalAnchorPoint == VerticalAnchorPoint.Auto
                ? GetVerticalPositionMode(index, renderPassData)
                : this.LabelVerticalAnchorPoint;

            return ApplyTextPosition(anchorPoint, textSize, verticalMode);
        }

        /// <summary>
        /// Gets the color for the label specified
        /// </summary>
        /// <param name="index">The index of the point with respect to the series (if the series is sorted, this might not be the visible index.</param>
        /// <param name="yValue"></param>
        /// <returns>Color of text for this label</returns>
        public virtual Color GetLabelColor(int index, double yValue)
        {
            return LabelColor;
        }
        
        /// <summary>
        /// Updates the text position
        /// </summary>
        /// <param name="anchorPoint"></param>
        /// <param name="textSize"></param>
        /// <param name="verticalAnchor"></param>
        /// <returns>the Point which represents the position of the text to be rendered using the AnchorPoint values of <see cref="HorizontalAnchorPoint"/> and <see cref="VerticalAnchorPoint"/></returns>
        protected Point ApplyTextPosition(Point anchorPoint, Size textSize, VerticalAnchorPoint verticalAnchor)
        {
            // The horizontal offset is left padding minus right padding. Equal left and right
            // padding cancel out.
            double xOffset = LabelPadding.Left - LabelPadding.Right;

            double xPos;
            switch (LabelHorizontalAnchorPoint)
            {
                case HorizontalAnchorPoint.Left:
                    xPos = anchorPoint.X + xOffset;
                    break;
                case HorizontalAnchorPoint.Right:
                    xPos = anchorPoint.X - textSize.Width + xOffset;
                    break;
                default:
                    // Center, and any value not listed, puts the text's midpoint on the anchor.
                    // Example: anchor X 200 and width 40 give xPos 180.
                    xPos = anchorPoint.X - textSize.Width * 0.5 + xOffset;
                    break;
            }

            double yPos = GetVerticalAnchorPoint(verticalAnchor, anchorPoint.Y, textSize.Height);

            return new Point(xPos, yPos);
        }

        private double GetVerticalAnchorPoint(VerticalAnchorPoint anchor, double yPoint, double yCoord)
        {
            // The vertical offset is top padding minus bottom padding. The default Thickness(0, 3,
            // 0, 3) therefore gives 0, not a 3-pixel gap.
            double halfToHeight = LabelPadding.Top - LabelPadding.Bottom;

            switch (anchor)
            {
                case VerticalAnchorPoint.Top:
                    return yPoint + halfToHeight;
                case VerticalAnchorPoint.Bottom:
                case VerticalAnchorPoint.Auto:
                    // Auto is handled the same as Bottom: the label's box ends at the point, so it
                    // is drawn above it in screen terms. Auto normally reaches here already
                    // resolved by GetVerticalPositionMode.
                    return yPoint - yCoord + halfToHeight;
                default:
                    return yPoint - yCoord * 0.5 + halfToHeight;
            }
        }

        private VerticalAnchorPoint GetVerticalPositionMode(int dataSeriesIndex, IRenderPassData renderPassData)
        {
            var result = VerticalAnchorPoint.Bottom;

            var ps = renderPassData.PointSeries;

            if (ps != null)
            {
                var yValues = ps.YValues;
                var indexes = ps.Indexes;
                if (yValues != null && ps.Count >= 2)
                {
                    var location = -1;

                    for (var i = 0; i < ps.Count; i++)
                    {
                        if (indexes[i] != dataSeriesIndex)
                        {
                            continue;
                        }

                        location = i;
                        break;
                    }

                    // Only interior points are compared with both neighbours. The first and last
                    // visible points, and an index that is not in the point series (location -1),
                    // keep the Bottom default.
                    if (location > 0 && location < ps.Count - 1)
                    {
                        var labelYValue = yValues[location];
                        var prevYValue = yValues[location - 1];
                        var nextXValue = yValues[location + 1];
                        
                        // A point strictly below both neighbours is a local minimum. Equal
                        // neighbouring values do not count.
                        if (labelYValue < prevYValue && labelYValue < nextXValue)
                        {
                            result = VerticalAnchorPoint.Top;
                        }
                    }
                }
            }

            bool hasFlippedCoordinates = (renderPassData.IsVerticalChart
                    ? renderPassData.XCoordinateCalculator
                    : renderPassData.YCoordinateCalculator)
                is CoordinateCalculatorBase coordCalc && coordCalc.HasFlippedCoordinates;
            if (!hasFlippedCoordinates)
            {
                // Unless the axis coordinates are flipped, the anchor chosen above is swapped. So
                // a local minimum gets Bottom and every other point gets Top. The swap also
                // applies when there are too few points to compare, so the Bottom default becomes
                // Top on an unflipped axis.
                result = result == VerticalAnchorPoint.Top ? VerticalAnchorPoint.Bottom : VerticalAnchorPoint.Top;
            }

            return result;
        }

        internal virtual bool ShouldDisplayLabel(in DataLabel label, IRenderPassData renderPassData)
        {
            return true;
        }

        internal virtual int GetLabelCapacity(IRenderPassData renderPassData)
        {
            return 0;
        }

        protected bool ShouldSkipIndex(int dataSeriesIndex)
        {
            // Keeps only data-series indexes that are multiples of SkipNumber + 1, so it depends
            // on the point's index in the data series, not its position in the visible range.
            // Example: SkipNumber 2 keeps indexes 0, 3, 6 and skips 1, 2, 4, 5. Zero or a negative
            // value keeps every index.
            return SkipNumber > 0 && dataSeriesIndex % (SkipNumber + 1) != 0;
        }

        protected bool IsTooDenseForLabels(ICoordinateCalculator<double> xCalc, double firstXValue, double lastXValue, int count)
        {
            var skipMode = SkipMode;
            // Density is only tested for sorted data series with at least two points. Unsorted or
            // detached series, and ShowAll mode, are never treated as too dense.
            if (skipMode == DataLabelSkipMode.ShowAll ||
                count <= 1
                || RenderableSeries?.DataSeries == null
                || RenderableSeries.DataSeries.IsSorted != true)
            {
                return false;
            }

            var xFirst = xCalc.GetCoordinate(firstXValue);
            var xLast = xCalc.GetCoordinate(lastXValue);
            const int THRESHOLD = 10;

            // The series counts as too dense when its first and last x values are less than 10
            // pixels apart on screen. Example: x coordinates 100.0 and 106.5 give a span of 6.5,
            // so it is too dense. The span uses the absolute value, so a reversed axis gives the
            // same result.
            return Math.Abs(xLast - xFirst) < THRESHOLD;
        }

        protected virtual string GetLabelText(int index, double yValue)
        {
            // Used to retrieve metadata and use it as labels if available.
            if (MetadataLabelSelector != null
                && RenderableSeries is BaseRenderableSeries brs
                && brs.DataSeries != null
                && brs.DataSeries.HasMetadata
                && index < brs.DataSeries.Metadata.Count)
            {
                var metadata = MetadataLabelSelector.Invoke(brs.DataSeries.Metadata[index]);
                if (metadata != null)
                {
                    return metadata;
                }
            }

            // ToString uses the current culture. LabelTextFormatting must be a valid numeric
            // format string, otherwise the call throws.
            return yValue.ToString(LabelTextFormatting);
        }
    }
}
