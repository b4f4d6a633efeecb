/*
 * Turns a list of objects into parallel-coordinate lines, where each data item maps an object to
 * one value per axis and the axes sit at X positions 0, 1, 2 and so on. Setting or appending
 * objects calls Invalidate, which has every item Prepare over the full list before raising
 * SourceChanged. That way per-item state is current when ProcessedData is read afterwards.
 * ProcessedData recomputes each object's values lazily on every enumeration, in the current item
 * order, while ReorderItems swaps two items and raises CompositionChanged instead.
 */
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Visuals.Axes;
using SciChart.Data.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SciChart.Charting.Visuals.RenderableSeries
{
    public class ParallelCoordinateDataSource<TObject> : IParallelCoordinateDataSource
    {
        private List<TObject> values = new List<TObject>(0);
        private readonly IParallelCoordinateDataItem<TObject>[] items;
        private IParallelCoordinateAxisWrapper[] axisWrappers;
        private readonly double[] xValues;
        public event EventHandler<EventArgs> SourceChanged;
        public event EventHandler<EventArgs> CompositionChanged;

        public ParallelCoordinateDataSource(params IParallelCoordinateDataItem<TObject>[] items)
        {
            this.items = items;
            // Positions are fixed at construction, so 3 items give 0, 1, 2; reordering swaps items
            // but leaves these positions as they are.
            this.xValues = Enumerable.Range(0, this.items.Length).Select(i => (double)i).ToArray();
        }

        /// <summary>
        /// Pads one unit beyond the first and last axis: for 3 items, 0..2 becomes -1..3.
        /// </summary>
        public DoubleRange XRange => new DoubleRange(this.xValues.First() - 1, this.xValues.Last() + 1);

        /// <summary>
        /// Pads the 0..1 band by 0.1 on each side.
        /// </summary>
        public DoubleRange YRange => new DoubleRange(-0.1, 1.1);

        private void Prepare(IEnumerable<TObject> values)
        {
            for (var i = 0; i < this.items.Length; ++i)
            {
                this.items[i].Prepare(values);
            }
        }

        private double[] GetTransformedValues(TObject dataPoint)
        {
            var result = new double[this.items.Length];
            for (var i = 0; i < this.items.Length; ++i)
            {
                var val = this.items[i].GetValue(dataPoint);
                result[i] = val;
            }
            return result;
        }

        public double[] XValues => this.xValues;

        public IEnumerable<IParallelCoordinateAxisWrapper> AxisWrappers
        {
            get
            {
                // Every read of this property detaches the previous wrappers and builds a fresh
                // set, so two reads give two different wrapper arrays.
                if (this.axisWrappers != null && this.axisWrappers.Length > 0)
                {
                    for (var i = 0; i < this.axisWrappers.Length; ++i)
                    {
                        this.axisWrappers[i].Detach();
                    }
                }
                this.axisWrappers = new IParallelCoordinateAxisWrapper[this.items.Length];
                for (var i = 0; i < this.items.Length; ++i)
                {
                    this.axisWrappers[i] = this.items[i].GetAxisWrapper(i);
                }
                return this.axisWrappers;
            }
        }

        public void SetValues(IEnumerable<TObject> values)
        {
            // Copies the sequence into a new list, so later changes to the caller's collection do
            // not reach it, and null becomes an empty list.
            this.values = values == null ? new List<TObject>(0) : new List<TObject>(values);
            this.Invalidate();
        }

        public void AppendValue(TObject value)
        {
            // Adds to the same list and then re-prepares every item over all values, not just the
            // new one.
            this.values.Add(value);
            this.Invalidate();
        }

        public void ReorderItems(int oldIndex, int newIndex)
        {
            // Out-of-range or equal indices return silently, without raising CompositionChanged.
            if (oldIndex < 0 || oldIndex >= this.items.Length) return;
            if (newIndex < 0 || newIndex >= this.items.Length) return;
            if (oldIndex == newIndex) return;
            // This is a swap, not a move: ReorderItems(0, 2) on A, B, C gives C, B, A.
            var tempItem = this.items[oldIndex];
            this.items[oldIndex] = this.items[newIndex];
            this.items[newIndex] = tempItem;
            this.CompositionChanged?.Invoke(this, EventArgs.Empty);
        }


        public void Invalidate()
        {
            // Preparing must come before the event so listeners reading ProcessedData see prepared
            // items.
            Prepare(this.values);
            this.SourceChanged?.Invoke(this, EventArgs.Empty);
        }

        public IEnumerable<ParallelCoordinateItemData> ProcessedData
        {
            get
            {
                foreach (var value in this.values)
                {
                    yield return new ParallelCoordinateItemData(value, this.GetTransformedValues(value));
                }
            }
        }

        class AxisLabel : IAxisLabel
        {
            private readonly double xCoord;
            private readonly string label;
            public double XCoord { get { return this.xCoord; } }
            public string Label { get { return this.label; } }
            public AxisLabel(double xCoord, string label)
            {
                this.xCoord = xCoord;
                this.label = label;
            }
        }

        public IEnumerable<IAxisLabel> Labels
        {
            get
            {
                for (var i = 0; i < this.items.Length; ++i)
                {
                    // The label's X is the axis position index, and a null title becomes an empty
                    // string.
                    yield return new AxisLabel(i, this.items[i].Title ?? "");
                }
            }
        }
    }
}
