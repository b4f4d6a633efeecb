using System;
using SciChart.Charting3D.Model.DataSeries;
using SciChart.Data.Numerics.GenericMath;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// Represents a <see cref="GridPointSeries3D{TX,TY,TZ}"/>, a point series over a grid data series.
    /// </summary>
    /// <typeparam name="TX">The Type of the X-values to plot</typeparam>
    /// <typeparam name="TY">The Type of the Y-values to plot</typeparam>
    /// <typeparam name="TZ">The Type of the Z-values to plot</typeparam>
    internal class GridPointSeries3D<TX, TY, TZ> : IGridPointSeries3D
        where TX : IComparable
        where TY : IComparable
        where TZ : IComparable
    {
        /// <summary>
        /// Each instance shares one converter per X and Z type, so converting a value never has to
        /// look up a converter again.
        /// </summary>
        private static readonly IMath<TX> XMath = GenericMathExt<TX>.Math;
        private static readonly IMath<TZ> ZMath = GenericMathExt<TZ>.Math;
        private readonly BaseGridDataSeries3D<TX, TY, TZ> _dataSeries;
        private readonly DoubleDoubleList<TY> _yValues;

        public object SyncRoot { get; } = new object();

        /// <summary>
        /// Initializes a new instance of the <see cref="GridPointSeries3D{TX,TY,TZ}"/> class.
        /// </summary>
        /// <param name="dataSeries">The data series</param>
        public GridPointSeries3D(BaseGridDataSeries3D<TX, TY, TZ> dataSeries)
        {
            _dataSeries = dataSeries;
            CountX = _dataSeries.XSize;
            // The list takes the ZSize rows first and the XSize columns second, which matches the
            // (i, j) order in GetYValue.
            _yValues = new DoubleDoubleList<TY>(_dataSeries.InternalArray, _dataSeries.ZSize, _dataSeries.XSize);
            CountZ = _dataSeries.ZSize;
        }

        public int CountZ { get; }
        public int CountX { get; }
        public IDoubleDoubleList Values => _yValues;

        /// <summary>
        /// Converts the X value at column j to a double for the renderer.
        /// </summary>
        public double GetX(int j) => XMath.ToDouble(_dataSeries.GetX(j));

        public double GetZ(int i) => ZMath.ToDouble(_dataSeries.GetZ(i));

        /// <summary>
        /// The column index is passed to the X lookup here, as in GetX.
        /// </summary>
        public IComparable GetXValue(int i, int j) => _dataSeries.GetX(j);

        /// <summary>
        /// The Y value is read from the shared grid array at row i and column j.
        /// </summary>
        public IComparable GetYValue(int i, int j) => _yValues[i, j];

        public IComparable GetZValue(int i, int j) => _dataSeries.GetZ(i);

        /// <summary>
        /// The dirty flag belongs to the data series, so setting it here changes the series itself.
        /// </summary>
        public bool IsDirty
        {
            get => _dataSeries.IsDirty;
            set => _dataSeries.IsDirty = value;
        }

        /// <summary>
        /// Nothing is disposed, because the data series owns the grid array.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
