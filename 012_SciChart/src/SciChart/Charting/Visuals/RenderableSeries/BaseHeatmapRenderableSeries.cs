/*
 * Heatmap series build on this base, which colours a grid of cells by their values through a
 * colour map. It holds the colour map, the format and colours of the text written in cells, and
 * texture filtering as dependency properties, and each change redraws the parent surface. The
 * constructor installs a heatmap hit tester, and hit results become HeatmapSeriesInfo. Drawing
 * requires a colour map on top of the base checks for visibility and data.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// The base of the heatmap series: a grid of cells coloured by their Z values through
    /// <see cref="ColorMap"/>, with the values optionally written in the cells.
    /// </summary>
    [LicenseProvider(typeof(RenderableSeriesQuasaliaLicenseProvider))]
    public abstract class BaseHeatmapRenderableSeries : BaseRenderableSeries, IHeatmapRenderableSeries
    {
        /// <summary>
        /// ColorMap defaults to null, which GetIsValidForDrawing treats as nothing to draw. A new
        /// heatmap stays blank until a palette is set.
        /// </summary>
        public static readonly DependencyProperty ColorMapProperty = DependencyProperty.Register("ColorMap", typeof(HeatmapColorPalette), typeof(BaseHeatmapRenderableSeries), new PropertyMetadata(null, OnInvalidateParentSurface));

        /// <summary>
        /// The default "#0.##" keeps at most two decimals and at least one integer digit. For
        /// example, 3.14159 becomes "3.14", 4 becomes "4" and 0.5 becomes "0.5".
        /// </summary>
        public static readonly DependencyProperty TextFormattingProperty = DependencyProperty.Register("TextFormatting", typeof(string), typeof(BaseHeatmapRenderableSeries), new PropertyMetadata("#0.##", OnInvalidateParentSurface));

        /// <summary>
        /// TextColor defaults to White and AlternateTextColor defaults to Black, while
        /// UseAlternateTextColor is off by default.
        /// </summary>
        public static readonly DependencyProperty TextColorProperty = DependencyProperty.Register("TextColor", typeof(Color), typeof(BaseHeatmapRenderableSeries), new PropertyMetadata(Colors.White, OnInvalidateParentSurface));

        public static readonly DependencyProperty AlternateTextColorProperty = DependencyProperty.Register("AlternateTextColor", typeof(Color), typeof(BaseHeatmapRenderableSeries), new PropertyMetadata(Colors.Black, OnInvalidateParentSurface));

        public static readonly DependencyProperty UseAlternateTextColorProperty = DependencyProperty.Register("UseAlternateTextColor", typeof(bool), typeof(BaseHeatmapRenderableSeries), new PropertyMetadata(false, OnInvalidateParentSurface));

        /// <summary>
        /// Text in cells is off by default.
        /// </summary>
        public static readonly DependencyProperty DrawTextInCellProperty = DependencyProperty.Register("DrawTextInCell", typeof(bool), typeof(BaseHeatmapRenderableSeries), new PropertyMetadata(false, OnInvalidateParentSurface));

        /// <summary>
        /// Off by default; like the other properties here, changing it only redraws the surface.
        /// </summary>
        public static readonly DependencyProperty UseLinearTextureFilteringProperty = DependencyProperty.Register("UseLinearTextureFiltering", typeof(bool), typeof(BaseHeatmapRenderableSeries), new PropertyMetadata(false, OnInvalidateParentSurface));


        protected BaseHeatmapRenderableSeries()
        {
            // The hit tester is set here because HitTestProvider has a protected setter and must
            // be in place before the first hit test.
            HitTestProvider = new HeatmapHitTestProvider(this);
        }

        public HeatmapColorPalette ColorMap
        {
            get { return (HeatmapColorPalette)GetValue(ColorMapProperty); }
            set { SetValue(ColorMapProperty, value); }
        }

        /// <summary>
        /// The format of the values written in the cells, e.g. "0.00".
        /// </summary>
        public string TextFormatting
        {
            get { return (string)GetValue(TextFormattingProperty); }
            set { SetValue(TextFormattingProperty, value); }
        }

        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }

        public Color AlternateTextColor
        {
            get { return (Color)GetValue(AlternateTextColorProperty); }
            set { SetValue(AlternateTextColorProperty, value); }
        }

        public bool UseAlternateTextColor
        {
            get { return (bool)GetValue(UseAlternateTextColorProperty); }
            set { SetValue(UseAlternateTextColorProperty, value); }
        }

        public bool DrawTextInCell
        {
            get { return (bool)GetValue(DrawTextInCellProperty); }
            set { SetValue(DrawTextInCellProperty, value); }
        }

        public bool UseLinearTextureFiltering
        {
            get { return (bool)GetValue(UseLinearTextureFilteringProperty); }
            set { SetValue(UseLinearTextureFilteringProperty, value); }
        }

        /// <summary>
        /// The text of a cell: its value in <see cref="TextFormatting"/>.
        /// </summary>
        public virtual string FormatDataValue(double dataValue, int xIndex, int yIndex)
        {
            // double.ToString uses the current culture, so the decimal separator may be a comma.
            // With the default format, 1234.567 becomes "1234.57", with no digit grouping.
            return dataValue.ToString(TextFormatting);
        }

        public override SeriesInfo GetSeriesInfo(HitTestInfo hitTestInfo)
        {
            // Replaces the base XySeriesInfo so that hit results carry heatmap-specific info.
            return new HeatmapSeriesInfo(this, hitTestInfo);
        }

        /// <summary>
        /// Without a colour map the cells have no colour.
        /// </summary>
        protected override bool GetIsValidForDrawing()
        {
            // The base check must also pass: the series is visible and its data series is non-null
            // with values.
            return base.GetIsValidForDrawing() && ColorMap != null;
        }
    }
}
