/*
 * The side of a tick: bid, ask or neither; Bid is zero and is the default.
 */
namespace SciChart.Charting.Model
{
    public enum BidOrAsk
    {
        Bid = 0,
        Ask = 1,
        None = 2,
    }
}
