using System;
using System.Xml.Serialization;
using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.PointMarkers;
using SciChart.Charting.Visuals.RenderableSeries.Animations;
using SciChart.Charting.Visuals.RenderableSeries.DrawingProviders;
using SciChart.Charting.Visuals.RenderableSeries.HitTesters;
using SciChart.Charting.Visuals.PaletteProviders;
using SciChart.Core.Utility;
using SciChart.Data.Model;
using SciChart.Data.Numerics;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// Defines a set of attributes and methods for a RenderableSeries. A series assigned to the SciChartSurface.RenderableSeries collection to render data.
    /// </summary>
    public interface IRenderableSeries : IRenderableSeriesBase, IDrawable, IXmlSerializable
    {
        /// <summary>
        /// Occurs when <see cref="IRenderableSeries.IsSelected"/> changes
        /// </summary>
        event EventHandler SelectionChanged;

        /// <summary>
        /// Gets or sets whether AntiAliasing is applied to this RenderableSeries
        /// </summary>
        bool AntiAliasing { get; set; }

        /// <summary>
        /// Gets or sets the stroke <see cref="Color"/> of this RenderableSeries line
        /// </summary>
        Color Stroke { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether it is selected or not. If set to true the <see cref="SelectedSeriesStyle"/> will be applied
        /// </summary>
        bool IsSelected { get; set; }

        /// <summary>
        /// Gets or sets the line's stroke thickness, measured in pixels
        /// </summary>
        int StrokeThickness { get; set; }

        /// <summary>
        /// Gets or sets the line's dash array.
        /// </summary>
        /// <remarks> 
        /// A doubles array that represent pattern of dashes and gaps that are used to outline this line. For example,
        /// a <see cref="StrokeDashArray"/> value of "2,1" would result in a line with a pattern of two filled pixels
        /// followed by one unfilled pixel, repeated along the line
        /// </remarks>
        double[] StrokeDashArray { get; set; }

        /// <summary>
        /// Gets or sets whether the line is DigitalLine or straight sloped line for example when drawing chart-type lines
        /// </summary>
        bool IsDigitalLine { get; set; }

        /// <summary>
        /// Gets or sets the data re-sampling mode. 
        /// </summary>
        /// <value>The resampling mode.</value>
        ResamplingMode ResamplingMode { get; set; }

        /// <summary>
        /// Gets or sets the opacity of this renderableseries measured 0.0-1.0 where 0.0 is completely transparent and 1.0 means totally opaque
        /// </summary>
        double Opacity { get; set; }

        /// <summary>
        ///  Gets or sets a resampling precision value where the series will be decimated to a certain amounnt of pixels    
        /// </summary>
        uint ResamplingPrecision { get; set; }

        /// <summary>
        /// Gets or sets the data value representing the zero-line. Use to control the position of the zero-line on area charts and stacked mountain charts
        /// </summary>
        double ZeroLineY { get; set; }

        /// <summary>
        /// A reference to the data-series containing x,y data to plot. Uses <see cref="IRenderableSeries.ResamplingMode"/> which is a function
        /// which returns a datat-series of a point-series or int[] array which contains the nth points to be drawn
        /// </summary>     
        IDataSeries DataSeries { get; set; }

        /// <summary>
        /// Gets or sets the x-axis. The axis which should bind to this data-series x-values
        /// </summary>
        IAxis XAxis { get; set; }

        /// <summary>
        /// Gets or sets the y-axis. The axis which should bind to this data-series y-values
        /// </summary>
        IAxis YAxis { get; set; }

        /// <summary>
        /// Gets or sets the style which will be applied when <see cref="IRenderableSeries.IsSelected"/> is true.
        /// </summary>
        Style SelectedSeriesStyle { get; set; }

        /// <summary>
        /// Gets or sets the style which will be applied before the renderableseries is drawn.
        /// </summary>
        /// <remarks>Overrides properties set in code</remarks>
        Style Style { get; set; }

        /// <summary>
        /// Gets or sets the DataContext for the renderable series, should you need to store additional metadata about the series
        /// </summary>
        new object DataContext { get; set; }

        /// <summary>
        /// Gets a reference to the rollover marker <see cref="FrameworkElement" />
        /// </summary>
        FrameworkElement RolloverMarker { get; }

        /// <summary>
        /// Gets or sets the YAxis Id this renderable series is bound to.
        /// </summary>
        string YAxisId { get; set; }

        /// <summary>
        /// Gets or sets the XAxis Id this renderable series is bound to.
        /// </summary>
        string XAxisId { get; set; }

        /// <summary>
        /// Gets or sets whether the current surface is a polar surface... used to determine how to draw / hittest  
        /// </summary>
        IRenderPassData CurrentRenderPassData { get; set; }

        /// <summary>
        /// Palette provider for this series. Specialized providers such as IHistoBarPaletteProvider
        /// and IExtremePointMarkerPaletteProvider extend IPaletteProvider with extra members, so an
        /// implementation may need to check which kind it has been given.
        /// </summary>
        IPaletteProvider PaletteProvider { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="ISeriesAnimation"/> instance for this <see cref="IRenderableSeries"/>
        /// </summary>
        /// <see cref="BaseRenderableSeries.Render(IRenderContext2D)"/>
        ISeriesAnimation SeriesAnimation { get; set; }

        /// <summary>
        /// Controls how NaN values are drawn: with LineDrawMode.ClosedLines the line continues
        /// across them, and with LineDrawMode.Gaps a gap is left.
        /// </summary>
        LineDrawMode DrawNaNAs { get; set; }

        /// <summary>
        /// Raised when the <see cref="IRenderableSeries"/> has attached to the parent <see cref="ISciChartSurface"/>. Override this method to provide any 
        /// deferred initialization which can only happen after the surface has set service/context services on the <see cref="IRenderableSeries"/>
        /// </summary>
        void OnAttached();

        /// <summary>
        /// Raised when the <see cref="IRenderableSeries"/> is detaching from the parent <see cref="ISciChartSurface"/>. Use this method to clean up resources.
        /// </summary>
        void OnDetached();

        /// <summary>
        /// Returns an <see cref="SeriesInfo"/> object that relates all properties under the cursor. Used in conjunction with a RolloverModifier to generate adhoc
        /// information about the data under the cursor
        /// </summary>
        /// <returns>The index at the specified coordinate. 0 if not found.</returns>
        SeriesInfo GetSeriesInfo(HitTestInfo hitTestInfo);

        /// <summary>
        /// Gets the Yrange for the supplied XRange. Used to specify the autorange Yrange
        /// </summary>
        /// <param name="xRange"></param>
        /// <returns></returns>
        IRange GetYRange(IRange xRange);

        /// <summary>
        /// When getPositiveRange is true, the returned range is meant to hold only positive values,
        /// because a logarithmic axis cannot show zero or negative values.
        /// </summary>
        IRange GetYRange(IRange xRange, bool getPositiveRange);

        /// <summary>
        /// Converts an x range in data values into the range of point indices that it covers.
        /// </summary>
        IndexRange GetIndicesRange(IRange xRange);

        /// <summary>
        /// Returns a statement defining whether the SeriesInfo should be shown in the Tooltip/Legend given this ModifierQueryType
        /// </summary>
        /// <returns></returns>
        bool ShowsTooltipForModifier(Func<BaseRenderableSeries, bool> func);

        /// <summary>
        /// Returns the markers used normally and when IsSelected is true.
        /// IRadarPolygonRenderableSeries exposes the same pair as settable properties instead.
        /// </summary>
        IPointMarker GetPointMarker();
        IPointMarker GetSelectedPointMarker();

        /// <summary>
        /// Gets the object which performs hittest for this series. 
        /// </summary>
        IHitTestProvider HitTestProvider { get; }
        /// <summary>
        /// A collection of <see cref="GenericSeriesDrawingProvider"/> which are able to draw this <see cref="IRenderableSeries"/> independent of surface type
        /// This API may change in the future to offer more complex drawing options.
        /// Do not alter or detach the collection, instead add new providers in a customized overload.
        /// </summary>
        IEnumerable<ISeriesDrawingProvider> DrawingProviders { get; }
    }

    /// <summary>
    /// Members shared by every series: services, visibility and x range. IRenderableSeries adds all
    /// of its drawing members on top of these.
    /// </summary>
    public interface IRenderableSeriesBase
    {
        /// <summary>
        /// Under the OnAttached contract, the parent surface sets services before OnAttached is
        /// raised. Any work that needs services therefore belongs in OnAttached rather than in a
        /// constructor.
        /// </summary>
        IServiceContainer Services { get; set; }
        /// <summary>
        /// Raised when IsVisible changes.
        /// </summary>
        event EventHandler IsVisibleChanged;
        /// <summary>
        /// Gets or sets whether the surface is drawn or not
        /// </summary>
        bool IsVisible { get; set; }

        /// <summary>
        /// Gets the XRange covered by this renderable series
        /// </summary>
        /// <returns>IRange</returns>
        IRange GetXRange();
    }
}
