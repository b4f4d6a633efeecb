/*
 * Exercises the data buffers: a fixed-capacity ring that overwrites its oldest items, a growable
 * array-backed buffer with range queries over its items, and a point series whose Concat either
 * trims to a FIFO capacity or simply appends.
 */
using System.Linq;
using SciChart.Data.Extensions;
using SciChart.Data.Model;
using Xunit;

namespace SciChart.Data.Tests
{
    public class BufferTests
    {
        [Fact]
        public void RingBufferKeepsTheNewestInOrder()
        {
            var ring = new RingBuffer<int>(5);
            ring.Add(1);
            ring.Add(2);
            ring.Add(3);
            ring.AddRange(new[] { 4, 5, 6, 7 });
            ring.Add(8);

            // Eight items go into capacity five, so 1, 2 and 3 are overwritten, and both the
            // indexer and ToArray read oldest first.
            Assert.Equal(new[] { 4, 5, 6, 7, 8 }, Enumerable.Range(0, ring.Count).Select(i => ring[i]).ToArray());
            Assert.Equal(new[] { 4, 5, 6, 7, 8 }, ring.ToArray());
            // TotalAddCount still counts all eight adds, including the three overwritten.
            Assert.Equal(8ul, ring.TotalAddCount);
            Assert.Equal(4, ring.GetMinimum());
            Assert.Equal(8, ring.GetMaximum());

            // A batch larger than the capacity keeps its last items only.
            ring.AddRange(Enumerable.Range(100, 12).ToList());
            // The batch 100 to 111 has twelve items, so only its last five, 107 to 111, remain.
            Assert.Equal(new[] { 107, 108, 109, 110, 111 }, ring.ToArray());
        }

        [Fact]
        public void ItemBufferGrowsAndAnswersRangeQueries()
        {
            var buffer = new ItemBuffer<double>(2);
            buffer.AddRange(new[] { 1d, 2d, 3d });
            buffer.Insert(0, 0d);
            buffer.Add(double.NaN);
            // Removes the NaN just added at index 4, leaving 0, 1, 2, 3.
            buffer.RemoveRange(4, 1);

            Assert.Equal(new[] { 0d, 1d, 2d, 3d }, buffer.ToArray());
            // ToUncheckedList returns the very same backing array instance as ItemsArray here.
            Assert.Same(buffer.ItemsArray, ((System.Collections.Generic.IList<double>)buffer).ToUncheckedList());
            double min, max;
            buffer.GetMinMax(out min, out max);
            Assert.Equal(0d, min);
            Assert.Equal(3d, max);
            Assert.True(buffer.IsSortedAscending(0, buffer.Count));
            double spacing;
            // Steps of exactly 1 are within the 1e-9 tolerance, and that step comes back as the
            // spacing.
            Assert.True(buffer.IsEvenlySpaced(0, buffer.Count, 1e-9, out spacing));
            Assert.Equal(1d, spacing);
            Assert.False(buffer.ContainsNaN(0, buffer.Count));
            Assert.False(buffer.ContainsBoundaryValues(0, buffer.Count));

            buffer.Add(double.NaN);
            buffer.Add(double.MaxValue);
            Assert.True(buffer.ContainsNaN(0, buffer.Count));
            Assert.True(buffer.ContainsBoundaryValues(0, buffer.Count));
        }

        [Fact]
        public void PointSeriesConcatInFifoModeDropsTheOldest()
        {
            var series = new Point2DSeries(new Values<double>(new[] { 1d, 2d, 3d }), new Values<double>(new[] { 10d, 20d, 30d }), new Values<int>(new[] { 0, 1, 2 }));
            series.XRange = new DoubleRange(1, 3);
            var next = new Point2DSeries(new Values<double>(new[] { 4d, 5d }), new Values<double>(new[] { 40d, 50d }), new Values<int>(new[] { 3, 4 }));
            next.XRange = new DoubleRange(4, 5);

            // FIFO with capacity 3: of the five combined points only the newest three stay, and
            // the X range and Y range narrow to them.
            series.Concat(next, true, 3);

            Assert.Equal(new[] { 3d, 4d, 5d }, series.XValues.ToArray());
            Assert.Equal(new[] { 30d, 40d, 50d }, series.YValues.ToArray());
            Assert.Equal(new[] { 2, 3, 4 }, series.Indexes.ToArray());
            Assert.Equal(new DoubleRange(3, 5), series.XRange);
            Assert.Equal(new DoubleRange(30, 50), series.GetYRange());

            series.Concat(next, false, 0);
            // Without FIFO the same two points are appended again, so the X values are no longer
            // sorted.
            Assert.Equal(new[] { 3d, 4d, 5d, 4d, 5d }, series.XValues.ToArray());
        }
    }
}
