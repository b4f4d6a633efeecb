using System;
using System.Collections;
using System.Collections.Generic;

namespace SciChart.Charting.Model.DataSeries
{
    // DOC BRIEF: Marker interface for generic version of IOHLCDataSeries
    // DOC: OHLC series adds High/Low/Open/Close points to the base XY series. In SciChart this is typically used for candlestick and OHLC charts
    public interface IOhlcDataSeries : IDataSeries
    {
        // DOC BRIEF: Gets the  YValues - HIGH point list
        IList HighValues { get; }

        // DOC BRIEF: Gets the YValues - LOW point list
        IList LowValues { get; }

        // DOC BRIEF: Gets the YValues - OPEN point list
        IList OpenValues { get; }

        // DOC BRIEF: Gets the YValues - CLOSE point list
        IList CloseValues { get; }
    }

    /// <summary>
    /// Typed OHLC series: each point carries open, high, low and close, all of type TY; the close
    /// values are the Y values.
    /// </summary>
    public interface IOhlcDataSeries<TX, TY> : IDataSeries<TX, TY>, IOhlcDataSeries
        where TX : IComparable
        where TY : IComparable
    {
        new IList<TY> OpenValues { get; }

        new IList<TY> HighValues { get; }

        new IList<TY> LowValues { get; }

        new IList<TY> CloseValues { get; }

        void Append(TX x, TY open, TY high, TY low, TY close);

        void Append(TX x, TY open, TY high, TY low, TY close, IPointMetadata metadata);

        void Append(IEnumerable<TX> x, IEnumerable<TY> open, IEnumerable<TY> high, IEnumerable<TY> low, IEnumerable<TY> close);

        void Append(IEnumerable<TX> x, IEnumerable<TY> open, IEnumerable<TY> high, IEnumerable<TY> low, IEnumerable<TY> close, IEnumerable<IPointMetadata> metadata);

        void Update(int index, TY open, TY high, TY low, TY close);

        void Update(int index, TY open, TY high, TY low, TY close, IPointMetadata metadata);

        void Insert(int index, TX x, TY open, TY high, TY low, TY close);

        void Insert(int index, TX x, TY open, TY high, TY low, TY close, IPointMetadata metadata);

        void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> open, IEnumerable<TY> high, IEnumerable<TY> low, IEnumerable<TY> close);

        void InsertRange(int startIndex, IEnumerable<TX> x, IEnumerable<TY> open, IEnumerable<TY> high, IEnumerable<TY> low, IEnumerable<TY> close, IEnumerable<IPointMetadata> metadata);
    }
}
