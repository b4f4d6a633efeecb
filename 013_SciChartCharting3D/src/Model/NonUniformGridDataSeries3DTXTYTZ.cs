using System;
using System.Linq;

namespace SciChart.Charting3D.Model
{
    /// <summary>
    /// A grid whose cells lie where the mapping functions put them: cell i at xMapping(i) on X,
    /// cell j at zMapping(j) on Z.
    /// </summary>
    public class NonUniformGridDataSeries3D<TX, TY, TZ> : BaseGridDataSeries3D<TX, TY, TZ>, INonUniformDataSeries3D
        where TX : IComparable
        where TY : IComparable
        where TZ : IComparable
    {
        private readonly Func<int, TX> _xMapping;
        private readonly Func<int, TZ> _zMapping;

        public NonUniformGridDataSeries3D(int xSize, int zSize, Func<int, TX> xMapping, Func<int, TZ> zMapping) : base(xSize, zSize)
        {
            _xMapping = xMapping;
            _zMapping = zMapping;
        }

        public override TX GetX(int i)
        {
            return _xMapping(i);
        }

        public override TZ GetZ(int j)
        {
            return _zMapping(j);
        }

        /// <summary>
        /// The X position of each column, as doubles.
        /// </summary>
        public double[] XOffsets
        {
            get { return Enumerable.Range(0, XSize).Select(i => XMath.ToDouble(GetX(i))).ToArray(); }
        }

        public double[] ZOffsets
        {
            get { return Enumerable.Range(0, ZSize).Select(j => ZMath.ToDouble(GetZ(j))).ToArray(); }
        }
    }
}
