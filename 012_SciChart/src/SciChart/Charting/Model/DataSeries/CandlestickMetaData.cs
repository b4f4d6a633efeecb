/*
 * Keeps per-candle metadata. Ticks passed to AddTick go into a pending list, and they are sorted
 * by price only when SortedTicks is read. Both paths lock on tickLock, so adds and reads are
 * serialized.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using SciChart.Core.Extensions;
using SciChart.Data.Extensions;

namespace SciChart.Charting.Model.DataSeries
{
    public class CandlestickMetaData : IPointMetadata, INotifyPropertyChanged
    {
        private readonly object tickLock = new object();

        /// <summary>
        /// Starts empty, so SortedTicks returns an empty array until a tick is added.
        /// </summary>
        private ITick[] sortedTicks = new ITick[0];

        /// <summary>
        /// Null while sortedTicks is current. AddTick seeds it with the already-sorted ticks, so
        /// the next sort covers every tick.
        /// </summary>
        private IList<ITick> pendingTicks;

        private bool isSorted;

        internal long[] barTimes;

        internal long[] barValues;

        internal long minTime;

        internal long maxTime;
        internal int minIndex;
        internal int maxIndex;

        /// <summary>
        /// A list of <see cref="ITick"/> for this Candlestick, sorted by price.
        /// </summary>
        internal ITick[] SortedTicks
        {
            get
            {
                lock (tickLock)
                {
                    // With ticks at prices 5 then 3, the result is [3,5]. Adding a tick at 4
                    // re-sorts all three to [3,4,5].
                    if (!isSorted && pendingTicks != null && pendingTicks.IsNullOrEmpty() == false)
                    {
                        sortedTicks = pendingTicks.OrderBy(x => x.Price).ToArray();
                        isSorted = true;
                        pendingTicks = null;
                    }

                    return sortedTicks;
                }
            }
        }

        private bool isSelected;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }

        public void AddTick(ITick tick)
        {
            lock (tickLock)
            {
                if (pendingTicks == null)
                {
                    pendingTicks = new List<ITick>(sortedTicks);
                }

                pendingTicks.Add(tick);
                isSorted = false;
            }
        }
    }
}
