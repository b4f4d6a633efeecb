/*
 * Typed XYZ series holding parallel lists of X, Y and Z values plus per-point metadata W, with
 * append, update, insert and remove operations that take one value for each list.
 */
namespace SciChart.Charting3D.Model
{
    using System;
    using System.Collections.Generic;

    using SciChart.Charting.Visuals.RenderableSeries;
    using SciChart.Charting3D.Interop;
    using SciChart.Charting3D.Primitives;
    using SciChart.Charting3D.RenderableSeries;
    using SciChart.Core.Framework;
    using SciChart.Data.Model;

    public interface IXyzDataSeries3D<TX, TY, TZ> : IXyzDataSeries3D where TX : IComparable where TY : IComparable where TZ : IComparable
    {
        IList<TX> XValues { get; }

        IList<TY> YValues { get; }

        IList<TZ> ZValues { get; }

        IList<IPointMetadata3D> WValues { get; }

        void Append(TX x, TY y, TZ z, IPointMetadata3D w);

        /// <summary>
        /// Bulk form of Append, taking one sequence for each list, matched by position.
        /// </summary>
        void Append(IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TZ> z, IEnumerable<IPointMetadata3D> w);

        void Update(int index, TX x, TY y, TZ z, IPointMetadata3D w);

        void Insert(int index, TX x, TY y, TZ z, IPointMetadata3D w);
        
        void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TZ> z, IEnumerable<IPointMetadata3D> w);
        
        void RemoveAt(int index);
        
        /// <summary>
        /// Removes count points from startIndex on; for example, (2, 3) covers indices 2, 3 and 4.
        /// </summary>
        void RemoveRange(int startIndex, int count);
    }
}
