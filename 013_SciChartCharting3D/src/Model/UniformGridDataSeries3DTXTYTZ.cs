/*
 * Maps grid indices to X and Z values through a start and a step on each axis, and leaves the Y
 * values to the base grid. Setting any of the four spacing properties raises a property change and
 * then a data-changed update. The explicit interface members box the typed values, so callers that
 * lack the type parameters can still read and write cells.
 */
using System;
using SciChart.Charting.Model.DataSeries;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// A grid whose cells are evenly spaced on X and Z: cell i lies at StartX + i * StepX and
    /// cell j at StartZ + j * StepZ.
    /// </summary>
    public class UniformGridDataSeries3D<TX, TY, TZ> : BaseGridDataSeries3D<TX, TY, TZ>, IUniformGridDataSeries3D
        where TX : IComparable
        where TY : IComparable
        where TZ : IComparable
    {
        /// <summary>
        /// With these defaults, cell i lies at X = i and cell j at Z = j.
        /// </summary>
        private TX _startX = XMath.ZeroValue;
        private TX _stepX = XMath.FromDouble(1);
        private TZ _startZ = ZMath.ZeroValue;
        private TZ _stepZ = ZMath.FromDouble(1);

        public UniformGridDataSeries3D(int xSize, int zSize) : base(xSize, zSize)
        {
        }

        public TX StartX
        {
            get { return _startX; }
            set { _startX = value; OnSpacingChanged("StartX"); }
        }

        public TX StepX
        {
            get { return _stepX; }
            set { _stepX = value; OnSpacingChanged("StepX"); }
        }

        public TZ StartZ
        {
            get { return _startZ; }
            set { _startZ = value; OnSpacingChanged("StartZ"); }
        }

        public TZ StepZ
        {
            get { return _stepZ; }
            set { _stepZ = value; OnSpacingChanged("StepZ"); }
        }

        public override TX GetX(int i)
        {
            // For example, StartX = 10, StepX = 2.5 and i = 4 give 10 + 2.5 * 4 = 20.
            return XMath.Add(StartX, XMath.Mult(StepX, i));
        }

        public override TZ GetZ(int j)
        {
            return ZMath.Add(StartZ, ZMath.Mult(StepZ, j));
        }

        IComparable IUniformGridDataSeries3D.this[int i, int j]
        {
            get { return this[i, j]; }
            // A value whose runtime type is not TY makes this cast throw an InvalidCastException.
            set { this[i, j] = (TY)value; }
        }

        IComparable IUniformGridDataSeries3D.GetX(int i)
        {
            return GetX(i);
        }

        IComparable IUniformGridDataSeries3D.GetZ(int j)
        {
            return GetZ(j);
        }

        private void OnSpacingChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
            // No Y value changed, but every cell's X or Z position moved, so the series reports a
            // data update.
            OnValuesChanged(DataSeriesUpdate.DataChanged, DataSeriesAction.Update);
        }
    }
}
