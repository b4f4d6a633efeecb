namespace SciChart.Charting.Visuals.RenderableSeries
{
    using SciChart.Charting.Numerics.TickProviders;
    using SciChart.Charting.Visuals.Axes.LabelProviders;
    using SciChart.Data.Model;
    using System;
    using System.Collections.Generic;
    using System.Windows;

    /// <summary>
    /// Represents a generic data item for the <see cref="ParallelCoordinateSeries{TObject}"/> 
    /// </summary>
    /// <typeparam name="TObject">The type of data-object</typeparam>
    /// <typeparam name="TData">The type of coordinate value</typeparam>
    public class ParallelCoordinateDataItem<TObject, TData> : IParallelCoordinateDataItem<TObject, TData>
        where TData : IComparable<TData>
    {
        /// <summary>
        /// Typed to the record property; a null accessor only fails when Prepare or GetValue first
        /// calls it.
        /// </summary>
        private readonly Func<TObject, TData> accessor;
        private TData min;
        private TData max;

        /// <summary>
        /// Creates a new instance of <see cref="ParallelCoordinateDataItem{TObject,TData}"/>
        /// </summary>
        /// <param name="accessor">The accessor that returns a coordinate value relative to an X data-value</param>
        public ParallelCoordinateDataItem(Func<TObject, TData> accessor)
        {
            // Strings have no numeric position, so text categories need the string item, which
            // maps each distinct value to a slot.
            if (typeof(TData) == typeof(string))
            {
                throw new InvalidOperationException("String instead of IComparable is allowed as a second generic argument for this type. Use ParallelCoordinateDataItemString");
            }

            this.accessor = accessor;
        }

        /// <summary>
        /// Gets or sets the title of the axis this data item corresponds to
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the <see cref="Style"/> for the parallel axis this data item corresponds to 
        /// </summary>
        public Style AxisStyle { get; set; }

        /// <summary>
        /// Occurs when this data item has to be prepared before using it
        /// </summary>
        /// <param name="data">The collection of data</param>
        public void Prepare(IEnumerable<TObject> data)
        {
            // The first value seeds both bounds, so min and max always come from real data; with
            // empty data they keep their last or default values.
            bool firstItem = true;
            foreach (var item in data)
            {
                var value = this.accessor(item);

                if (firstItem)
                {
                    firstItem = false;
                    this.min = value;
                    this.max = value;

                    continue;
                }

                // Only the first match is stored, so among equal values the earlier one becomes
                // max and min.
                if (value.CompareTo(this.max) > 0)
                {
                    this.max = value;
                }

                if (value.CompareTo(this.min) < 0)
                {
                    this.min = value;
                }
            }
        }

        /// <summary>
        /// Gets the data-range corresponding to the axis of this data item
        /// </summary>
        /// <remarks>The range will be normalized by the overall algorithm</remarks>
        public IRange Range
        {
            get
            {
                // The casts through object unbox the generic field, which is valid only because
                // the type check has matched TData exactly.
                if (typeof(TData) == typeof(double))
                {
                    var min = (double)(object)this.min;
                    var max = (double)(object)this.max;

                    return new DoubleRange(min, max);
                }

                if (typeof(TData) == typeof(int))
                {
                    int min = (int)(object)this.min;
                    int max = (int)(object)this.max;

                    // Integer bounds go into a double range, so the axis handles them like the
                    // double case.
                    return new DoubleRange(min, max);
                }

                if (typeof(TData) == typeof(DateTime))
                {
                    DateTime min = (DateTime)(object)this.min;
                    DateTime max = (DateTime)(object)this.max;

                    return new DateRange(min, max);
                }

                // Flags always span 0 to 1 whatever the data holds, matching the 0 and 1 that
                // GetValue returns.
                if (typeof(TData) == typeof(bool))
                {
                    return new DoubleRange(0, 1);
                }

                // Only double, int, DateTime and bool are handled; any other TData fails here and
                // in GetValue.
                throw new NotSupportedException(StringResources.GetString(4294));
            }
        }

        /// <summary>
        /// Gets an <see cref="ILabelProvider"/> that transforms values of this axis into labels (if applicable)
        /// </summary>
        public ILabelProvider LabelProvider
        {
            get
            {
                // Flags get fixed "Off" and "On" labels at 0 and 1; other types return null and
                // keep the axis defaults.
                if (typeof(TData) == typeof(bool))
                {
                    var labeler = new TextLabelProvider();

                    labeler.AddLabel(0, "Off");
                    labeler.AddLabel(1, "On");

                    return labeler;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets an <see cref="ITickProvider"/> that provides precalculated tick values and corresponding labels (if applicable)
        /// </summary>
        public ITickProvider TickProvider
        {
            get
            {
                // Two fixed ticks keep a flag axis from drawing in-between values such as 0.5.
                if (typeof(TData) == typeof(bool))
                {
                    var tickProvider = new CustomTickProvider();

                    tickProvider.AddTick(0);
                    tickProvider.AddTick(1);

                    return tickProvider;
                }

                return null;
            }
        }

        /// <summary>
        /// Calculates the coordinate value (0..1) using the actual value of this coordinate and a source object
        /// </summary>
        /// <param name="source">Source object to retrieve a value from</param>
        /// <returns>Returns the actual coordinate value (0..1)</returns>
        public double GetValue(TObject source)
        {
            var data = this.accessor(source);

            if (typeof(TData) == typeof(double))
            {
                var value = (double)(object)data;

                var max = (double)(object)this.max;
                var min = (double)(object)this.min;

                // Values outside the range seen by Prepare throw, so Prepare must run on a set
                // that includes every record passed here.
                if (value > max || value < min)
                {
                    throw new InvalidOperationException(StringResources.GetString(4323));
                }

                // When every value is equal, den is 0 and the value sits in the middle (0.5);
                // values 2, 4, 10 give 4 → (4-2)/8 = 0.25.
                var den = max - min;

                return den == 0 ? 0.5 : (value - min) / den;
            }

            if (typeof(TData) == typeof(int))
            {
                var value = (int)(object)data;

                int max = (int)(object)this.max;
                int min = (int)(object)this.min;

                if (value > max || value < min)
                {
                    throw new InvalidOperationException(StringResources.GetString(4323));
                }

                // Worked in double, so bounds near int.MinValue and int.MaxValue do not overflow,
                // 3/8 gives 0.375, and den 0 places the value in the middle (0.5).
                double den = (double)max - min;

                return den == 0 ? 0.5 : ((double)value - min) / den;
            }

            if (typeof(TData) == typeof(DateTime))
            {
                DateTime value = (DateTime)(object)data;

                DateTime max = (DateTime)(object)this.max;
                DateTime min = (DateTime)(object)this.min;

                if (value > max || value < min)
                {
                    throw new InvalidOperationException(StringResources.GetString(4323));
                }

                var den = max - min;

                var num = value - min;

                // Ratio of elapsed seconds: min Jan 1, max Jan 11, value Jan 3 gives 2 days / 10
                // days = 0.2; a zero span gives the middle (0.5).
                return den.Ticks == 0 ? 0.5 : num.TotalSeconds / den.TotalSeconds;
            }

            if (typeof(TData) == typeof(bool))
            {
                return (bool)(object)data ? 1 : 0;
            }

            throw new NotSupportedException(StringResources.GetString(4116));
        }

        /// <summary>
        /// Occurs when a new parallel coordinates axis has to be created by the container series
        /// </summary>
        /// <param name="idx">The index the axis going to be located at</param>
        public IParallelCoordinateAxisWrapper GetAxisWrapper(int idx)
        {
            // Each call builds a new adapter bound to this item and the axis index.
            return new ParallelAxisAdapter<TObject, TData>(this, idx);
        }
    }
}
