using SciChart.Charting.Model.ChartData;
using SciChart.Charting.Model.DataSeries;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    /// <summary>
    /// A default <see cref="ISeriesInfoProvider" /> which creates instances of <see cref="XySeriesInfo" /> and 
    /// <see cref="OhlcSeriesInfo" /> depending on the <see cref="DataSeriesType" /> which was hit-tested.
    /// </summary>
    public class DefaultSeriesInfoProvider : ISeriesInfoProvider
    {
        /// <inheritdoc />
        public virtual SeriesInfo GetSeriesInfo(IRenderableSeries rSeries, HitTestInfo hitTestInfo)
        {            
            SeriesInfo value;
            switch (hitTestInfo.DataSeriesType)
            {
                case DataSeriesType.Hlc:
                    value = new HlcSeriesInfo(rSeries, hitTestInfo);
                    break;
                case DataSeriesType.Ohlc:
                    value = new OhlcSeriesInfo(rSeries, hitTestInfo);
                    break;
                case DataSeriesType.Xyy:
                    value = new BandSeriesInfo(rSeries, hitTestInfo);
                    break;
                case DataSeriesType.Xyz:
                    value = new XyzSeriesInfo(rSeries, hitTestInfo);                    
                    break;
                case DataSeriesType.StackedXy:
                    value = new XyStackedSeriesInfo(rSeries, hitTestInfo);
                    break;
                case DataSeriesType.Stripe:
                    value = new StripeSeriesInfo(rSeries, hitTestInfo);
                    break;
                case DataSeriesType.Heatmap:
                    value = new HeatmapSeriesInfo(rSeries, hitTestInfo);
                    break;
                case DataSeriesType.VectorField:
                    value = new VectorFieldSeriesInfo(rSeries, hitTestInfo);
                    break;
                case DataSeriesType.OneHundredPercentStackedXy:
                    value = new OneHundredPercentStackedSeriesInfo(rSeries, hitTestInfo);
                    break;
                default:
                    value = new XySeriesInfo(rSeries, hitTestInfo);
                    break;
            }

            OnAppendDataColumnInfo(value, hitTestInfo);
            return value;
        }

        /// <summary>
        /// Allows overriding and, hence, additional customization of the <see cref="DataColumnInfo" /> members, which are populated
        /// from the DataPoint specified in the <see cref="HitTestInfo" />. We recommend customizing these values in-place, however,
        /// if needed, any additional columns can be appended in this method
        /// </summary>
        /// <param name="seriesInfo">The <see cref="SeriesInfo" /> instance which represents a dataAt point at a specific coordinate</param>
        /// <param name="hitTestInfo">The <see cref="HitTestInfo" /> containing the type information for how the HitTest was performed.</param>
        /// <remarks>
        /// In derived types which are hit-tested, it is often possible to capture additional useful information and override
        /// <see cref="SeriesInfo.DataColumnInfo" /> to add additional rows to tooltips along with coloring this information
        /// </remarks>
        public virtual void OnAppendDataColumnInfo(SeriesInfo seriesInfo, HitTestInfo hitTestInfo)
        {
            // Every series gets a Y column. Xyy series also get a Y1 column.
            var rSeries = seriesInfo.RenderableSeries;
            var bandRSeries = rSeries as FastBandRenderableSeries;
            var xyyDataSeries = rSeries.DataSeries as IXyyDataSeries;
            var tooltipYColumn = new DataColumnInfo(rSeries)
            {
                DataColumnName = StringResources.GetString(4416),
                ColorSource = rSeries.Stroke,
                LastDataValue = rSeries.DataSeries?.LatestYValue,
                HitTestValue = hitTestInfo.YValue
            };
            seriesInfo.DataColumnInfo.Add(tooltipYColumn);

            if (hitTestInfo.DataSeriesType == DataSeriesType.Xyy)
            {
                // The Y1 column name is a literal and is not localised, unlike the Y column.
                var tooltipY1Column = new DataColumnInfo(rSeries)
                {
                    DataColumnName = "Y1 Value",
                    ColorSource = ((bandRSeries != null) ? bandRSeries.StrokeY1 : rSeries.Stroke),
                    LastDataValue = DataColumnInfo.GetLastDataValue(xyyDataSeries?.Y1Values),
                    HitTestValue = hitTestInfo.Y1Value
                };
                seriesInfo.DataColumnInfo.Add(tooltipY1Column);
            }
        }
    }
}
