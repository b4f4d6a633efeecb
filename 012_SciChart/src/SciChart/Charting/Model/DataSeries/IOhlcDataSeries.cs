using System.Collections;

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
}
