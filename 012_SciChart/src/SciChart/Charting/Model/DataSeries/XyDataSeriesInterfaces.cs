using System;
using System.Collections;
using System.Collections.Generic;
using SciChart.Core.Framework;
using SciChart.Data.Model;

namespace SciChart.Charting.Model.DataSeries
{
    // DOC BRIEF: The SCICHART&#174; core interface for a generic Xy Data-Series supporting XValues and YValues.
    public interface IXyDataSeries<TX, TY> : IDataSeries<TX, TY>, IXyDataSeries
                                             where TX : IComparable
                                             where TY : IComparable
    {
        // DOC BRIEF: Appends an XYPoint to the DataSeries
        void Append(TX x, TY y);
        /// <summary>
        /// Overload that also stores metadata for the new point.
        /// </summary>
        void Append(TX x, TY y, IPointMetadata metadata);

        // DOC BRIEF: Appends an IEnumerable collection of XValues and an IEnumerable collection of YValues in a single operation
        void Append(IEnumerable<TX> x, IEnumerable<TY> y);
        /// <summary>
        /// x, y and metadata are parallel sequences paired by position, so they are meant to have
        /// equal length.
        /// </summary>
        void Append(IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<IPointMetadata> metadata);

        // DOC BRIEF: Updates a single value at the specified index. 
        void Update(int index, TY y);
        /// <summary>
        /// Update takes no X, so the point at index keeps its X value; only Y and metadata change.
        /// </summary>
        void Update(int index, TY y, IPointMetadata metadata);

        // DOC BRIEF: Inserts a single value at the specified index. 
        void Insert(int index, TX x, TY y);
        /// <summary>
        /// Overload that also stores metadata for the point inserted at index.
        /// </summary>
        void Insert(int index, TX x, TY y, IPointMetadata metadata);

        // DOC BRIEF: Insert the enumerable arrays to the specified index location in the DataSeries. 
        void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y);
        /// <summary>
        /// The first element of each sequence lands at startIndex; x, y and metadata pair up by
        /// position.
        /// </summary>
        void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<IPointMetadata> metadata);
    }

    // DOC BRIEF: The SCICHART&#174; core interface for a generic Data-Series of points X, Y, Z. Suitable for types where X, Y, Z are object derived.
    public interface IXyzDataSeries<TX, TY, TZ> : IDataSeries<TX, TY>, IXyzDataSeries
        where TX : IComparable
        where TY : IComparable
        where TZ : IComparable
    {        
        // DOC BRIEF: Gets the Z value list
        new IList<TZ> ZValues { get; }

        // DOC BRIEF: Appends an X,Y,Z point to the series
        void Append(TX x, TY y, TZ z);
        /// <summary>
        /// Overload that also stores metadata for the new X,Y,Z point.
        /// </summary>
        void Append(TX x, TY y, TZ z, IPointMetadata metadata);

        // DOC BRIEF: Appends an IEnumerable collection of X,T,Z points in a single operation
        void Append(IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TZ> z);
        /// <summary>
        /// x, y, z and metadata are parallel sequences read by position, so they are meant to have
        /// equal length.
        /// </summary>
        void Append(IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TZ> z, IEnumerable<IPointMetadata> metadata);

        // DOC BRIEF: Update the specified XYZPoint at the specified index. 
        void Update(int index, TY y, TZ z);
        /// <summary>
        /// As in the Xy series, Update takes no X, so only Y, Z and metadata change at index.
        /// </summary>
        void Update(int index, TY y, TZ z, IPointMetadata metadata);

        // DOC BRIEF: Inserts an XYZPoint at the specified index
        void Insert(int index, TX x, TY y, TZ z);
        /// <summary>
        /// Overload that also stores metadata for the point inserted at index.
        /// </summary>
        void Insert(int index, TX x, TY y, TZ z, IPointMetadata metadata);

        // DOC BRIEF: Insert the enumerable arrays to the specified index location in the DataSeries. 
        void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TZ> z);
        /// <summary>
        /// The first element of each sequence lands at startIndex; all four sequences pair up by
        /// position.
        /// </summary>
        void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TZ> z, IEnumerable<IPointMetadata> metadata);

    }

    // DOC BRIEF: Marker interface for generic version of IXYZDataSeries
    public interface IXyzDataSeries : IDataSeries
    {
        // DOC BRIEF: Gets the Z value list
        IList ZValues { get; }

        // DOC BRIEF: Gets the Z-Axis Extents.
        IRange ZRange { get; }
    }


    // DOC BRIEF: Marker interface for generic version of IXyyDataSeries
    public interface IXyyDataSeries : IDataSeries
    {
        // DOC BRIEF: Gets the Y1 value list
        IList Y1Values { get; }
    }


    // DOC BRIEF: Adds a Second YValue and associated interface members 
    public interface IXyyDataSeries<TX, TY> : IDataSeries<TX, TY>, IXyyDataSeries, IDataSeries
                                             where TX : IComparable
                                             where TY : IComparable
    {
        // DOC BRIEF: Gets the Y1 Values
        new IList<TY> Y1Values { get; }

        // DOC BRIEF: Appends a single point to the series
        void Append(TX x, TY y0, TY y1);

        // DOC BRIEF: Appends an IEnumerable collection of points to the series
        void Append(IEnumerable<TX> x, IEnumerable<TY> y0, IEnumerable<TY> y1);

        // DOC BRIEF: Updates a single value at the specified index. 
        void Update(int index, TY y0, TY y1);

        // DOC BRIEF: Inserts a single value at the specified index. 
        void Insert(int index, TX x, TY y0, TY y1);

        // DOC BRIEF: Insert the enumerable arrays to the specified index location in the DataSeries. 
        void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y0, IEnumerable<TY> y1);
    }
}
