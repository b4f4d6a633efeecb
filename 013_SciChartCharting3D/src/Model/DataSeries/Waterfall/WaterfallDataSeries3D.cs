using System;

namespace SciChart.Charting3D.Model.DataSeries.Waterfall
{
    /// <summary>
    /// Defines a 3D data-series intended for use with the <see cref="SciChart.Charting3D.Visuals.RenderableSeries.WaterfallRenderableSeries3D"/>. Can be used directly,
    /// but supports the same interfaces as <see cref="UniformGridDataSeries3D{TAllPoints,TZIndex}"/> and often <see cref="XyzDataSeries3D{TX,TY,TZ}"/>.
    /// 
    /// The <see cref="ZValues"/> property is used to manage the n x m dataset. 
    /// </summary>
    public class WaterfallDataSeries3D<TAllPoints> : WaterfallDataSeries3D<TAllPoints, TAllPoints, TAllPoints>
        where TAllPoints : IComparable
    {
        /// <summary>
        /// Convenience form where X, Y and Z share one type, for example double for all three.
        /// </summary>
        public WaterfallDataSeries3D(int xSize, int zSize) : base(xSize, zSize)
        {
        }

        /// <summary>
        /// The length of zValues sets the Z size, with xSize points in each slice.
        /// </summary>
        public WaterfallDataSeries3D(int xSize, TAllPoints[] zValues) : base(xSize, zValues)
        {
        }
    }
}
