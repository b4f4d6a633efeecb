using System;

namespace SciChart.Charting.Model.DataSeries.Heatmap2DArrayDataSeries
{
    using SciChart.Charting.Visuals.RenderableSeries;
    using SciChart.Data.Model;

    /// <summary>
    /// The interface that defines a 2D heatmap series. Defines a 2D array with XValues and YValues as the X- and Y-Axis, and a Z-value as the
    /// color values as a the heatmap
    /// </summary>
    public interface IHeatmapDataSeries : IDataSeries
    {
        /// <summary>
        /// Gets the metadata attached to the Heatmap series points
        /// </summary>
        IPointMetadata[,] Metadata { get; }

        /// <summary>
        /// Gets the width of the ZValues/XValues array
        /// </summary>
        int ArrayWidth { get; }

        /// <summary>
        /// Gets the height of the ZValues/YValues array
        /// </summary>
        int ArrayHeight { get; }

        /// <summary>
        /// Gets the type of the ZValues array at runtime
        /// </summary>
        Type ZType { get; }


        /// <summary>
        /// Returns a HitTestInfo struct describing the X and Y indices of the point in the structure
        /// </summary>
        /// <param name="xValue">The XValue to search</param>
        /// <param name="yValue">The YValue to search</param>
        /// <returns>A HitTestInfo struct with the IsHit flag set</returns>
        HitTestInfo ToHitTestInfo(IComparable xValue, IComparable yValue);

        /// <summary>
        /// Gets the X-Index of the value in the heatmap series closest to the passed X value
        /// </summary>
        /// <param name="xValue">The XValue to search</param>
        /// <returns>An integer index of the index in the DataSeries XValues list</returns>
        int GetXIndex(IComparable xValue);

        /// <summary>
        /// Gets the Y-Index of the value in the heatmap series closest to the passed Y value
        /// </summary>
        /// <param name="yValue">The YValue to search</param>
        /// <returns>An integer index of the index in the DataSeries YValues list</returns>
        int GetYIndex(IComparable yValue);

        /// <summary>
        /// Gets the XValue at the specified X-Index
        /// </summary>
        /// <param name="xIndex">The index to retrieve</param>
        IComparable GetXValue(int xIndex);

        /// <summary>
        /// Gets the YValue at the specified Y-Index
        /// </summary>
        /// <param name="yIndex">The index to retrieve</param>
        IComparable GetYValue(int yIndex);

        /// <summary>
        /// Gets the ZValue at the specified Y-Index
        /// </summary>
        /// <param name="yIndex">The Y-Index to retrieve - corresponding to the YIndex of 2D ZValues array</param>
        /// <param name="xIndex">The X-Index to retrieve - corresponding to the YIndex of 2D ZValues array</param>
        IComparable GetZValue(int yIndex, int xIndex);

        /// <summary>
        /// Gets the indices over which the specified xRange will be covered
        /// </summary>
        /// <param name="xRange">The XRange to query</param>
        /// <returns>An IndexRange whose properties are set to the range to cover the specified XRange</returns>
        IndexRange GetXIndicesRange(IRange xRange);

        /// <summary>
        /// Gets the indices over which the specified yRange will be covered
        /// </summary>
        /// <param name="yRange">The YRange to query</param>
        /// <returns>An IndexRange whose properties are set to the range to cover the specified YRange</returns>
        IndexRange GetYIndicesRange(IRange yRange);

        /// <summary>
        /// Updates the ZValue of the underlying DataSeries at the specified index, with the passed ZValue
        /// </summary>
        /// <param name="xIndex">The X-Index to use. 0-based</param>
        /// <param name="yIndex">The Y-Index to use. 0-Based. </param>
        /// <param name="zValue">The new value to apply to the arrays</param>
        void UpdateZValue(int xIndex, int yIndex, IComparable zValue);
    }
}
