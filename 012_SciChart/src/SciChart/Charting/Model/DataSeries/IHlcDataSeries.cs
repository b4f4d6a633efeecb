using System.Collections;
using SciChart.Core.Framework;
using System;
using System.Collections.Generic;
using SciChart.Data.Model;

namespace SciChart.Charting.Model.DataSeries
{
    // DOC BRIEF: Marker interface for generic versions of IHLCDataSeries
    public interface IHlcDataSeries : IDataSeries
    {
        /// <summary>
        /// Untyped view of the high values; IHlcDataSeries&lt;TX, TY&gt; hides it with an
        /// IList&lt;TY&gt; of the same name.
        /// </summary>
        IList HighValues { get; }

        /// <summary>
        /// Untyped view of the low values; the generic interface hides it with an IList&lt;TY&gt;.
        /// </summary>
        IList LowValues { get; }
        
        // DOC BRIEF: Get the High and Low Range. Used by Autoranging logic
        IRange GetHighLowValuesRange(bool getPositiveRange, bool isRelativeToX);

        // DOC BRIEF: Get the High and Low Range within the specified *inclusive* X - Range
        // DOC PARAM: xRange The X-Range over which Min-Max Yvalues is determined
        // DOC PARAM: getPositiveRange True to return only Positive values within the Y-Range
        IRange GetHighLowValuesRange(IRange xRange, bool getPositiveRange, bool isRelativeToX);

        // DOC BRIEF: Get the Close Values Range within the Specified *inclusive* X - Range
        // DOC PARAM: xRange The X-Range over which Min-Max Yvalues is determined
        // DOC PARAM: getPositiveRange True to return only Positive values within the Y-Range
        IRange GetCloseValuesRange(IRange xRange, bool getPositiveRange);
    }

    /// <summary>
    /// Typed HLC series: each point carries y, high and low, all of type TY.
    /// </summary>
    public interface IHlcDataSeries<TX, TY> : IDataSeries<TX, TY>, IHlcDataSeries
                                            where TX : IComparable
                                            where TY : IComparable
    {
        // DOC BRIEF: Gets the HighValues list
        new IList<TY> HighValues { get; }

        // DOC BRIEF: Gets the LowValues list
        new IList<TY> LowValues { get; }

        // DOC BRIEF: Appends a single HLC point to the series
        void Append(TX x, TY y, TY high, TY low);
        /// <summary>
        /// Overload that also stores metadata for the new HLC point.
        /// </summary>
        void Append(TX x, TY y, TY high, TY low, IPointMetadata metadata);

        // DOC BRIEF: Appends an IEnumerable collection of HLC points to the series
        void Append(IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TY> high, IEnumerable<TY> low);
        /// <summary>
        /// x, y, high, low and metadata are parallel sequences paired by position.
        /// </summary>
        void Append(IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TY> high, IEnumerable<TY> low, IEnumerable<IPointMetadata> metadata);

        // DOC BRIEF: Updates a single line at the specified index. 
        void Update(int index, TY y, TY high, TY low);
        /// <summary>
        /// No X is passed, so the point at index keeps its X; only y, high, low and metadata
        /// change.
        /// </summary>
        void Update(int index, TY y, TY high, TY low, IPointMetadata metadata);

        // DOC BRIEF: Inserts a single line at the specified index. 
        void Insert(int index, TX x, TY y, TY high, TY low);
        void Insert(int index, TX x, TY y, TY high, TY low, IPointMetadata metadata);

        // DOC BRIEF: Insert the enumerable arrays to the specified index location in the DataSeries. 
        void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TY> high, IEnumerable<TY> low);
        /// <summary>
        /// The first element of each sequence lands at startIndex; all sequences pair up by
        /// position.
        /// </summary>
        void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> y, IEnumerable<TY> high, IEnumerable<TY> low, IEnumerable<IPointMetadata> metadata);

    }
}
