/*
 * One market tick: price, timestamp, bid or ask side, and volume.
 */
namespace SciChart.Charting.Model
{
    using System;

    public interface ITick
    {
        double Price { get; set; }

        DateTime TimeStamp { get; set; }

        BidOrAsk BidOrAsk { get; set; }

        long Volume { get; set; }
    }
}
