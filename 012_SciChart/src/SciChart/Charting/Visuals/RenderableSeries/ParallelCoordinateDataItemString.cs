namespace SciChart.Charting.Visuals.RenderableSeries
{
    using SciChart.Charting.Numerics.TickProviders;
    using SciChart.Charting.Visuals.Axes.LabelProviders;
    using SciChart.Data.Model;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;

    /// <summary>
    /// Represents a string data item for the <see cref="ParallelCoordinateSeries{TObject}"/> 
    /// </summary>
    /// <typeparam name="TObject">The type of data-object</typeparam>
    public class ParallelCoordinateDataItemString<TObject> : IParallelCoordinateDataItem<TObject, string>
    {
        /// <summary>
        /// One distinct category is put in the middle of the axis rather than at an end.
        /// </summary>
        private const double PaddingFraction = 0.5;
        private readonly Func<TObject, string> accessor;
        /// <summary>
        /// Maps each distinct text value to its 0..1 axis position; only Prepare fills it.
        /// </summary>
        private readonly Dictionary<string, double> stringMapper = new Dictionary<string, double>();

        /// <summary>
        /// Creates a new instance of <see cref="ParallelCoordinateDataItemString{TObject}"/> 
        /// </summary>
        /// <param name="accessor">The accessor that returns a coordinate value relative to an X data-value</param>
        public ParallelCoordinateDataItemString(Func<TObject, string> accessor)
        {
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

        private TextLabelProvider labelProvider = new TextLabelProvider();
        private CustomTickProvider tickProvider = new CustomTickProvider();

        /// <summary>
        /// Occurs when this data item has to be prepared before using it
        /// </summary>
        /// <param name="data">The collection of data</param>
        public void Prepare(IEnumerable<TObject> data)
        {
            // Mappings, labels and ticks are all rebuilt, so categories from earlier data don't
            // leave stray slots.
            this.stringMapper.Clear();
            this.labelProvider.ClearLabels();
            this.tickProvider.ClearTicks();

            foreach (var item in data)
            {
                var value = this.accessor(item);

                // Null can't be a dictionary key, so one null value stops the whole Prepare run
                // with an exception.
                if (value == null)
                {
                    throw new InvalidOperationException("The string data-item retrieved null string value when 'Prepare' step is performed. The item will be ignored in that case");
                }

                // Stores keys only for de-duplication; the placeholder value is replaced below
                // when there are two or more keys.
                this.stringMapper[value] = PaddingFraction;
            }

            // With no data, no ticks or labels exist and GetValue throws for every record.
            if (this.stringMapper.Count == 0)
            {
                return;
            }

            if (this.stringMapper.Count == 1)
            {
                this.labelProvider.AddLabel(PaddingFraction, this.stringMapper.Keys.Single());
                this.tickProvider.AddTick(PaddingFraction);

                return;
            }

            // n categories span 0 to 1 evenly: with 3, step 0.5 gives 0, 0.5, 1.
            var valueStep = 1.0 / (this.stringMapper.Count - 1);

            var position = 0.0;

            // Keys are copied first because assigning into the dictionary while walking Keys would
            // break that enumeration; order follows the dictionary's enumeration, not sorted text.
            var keys = this.stringMapper.Keys.ToArray();

            for (int i = 0; i < keys.Length; i++)
            {
                var key = keys[i];
                // Tick, label and mapping all take the same position, so each label sits on the
                // spot its records are drawn at.
                this.stringMapper[key] = position;

                this.tickProvider.AddTick(position);
                this.labelProvider.AddLabel(position, key);

                // Adding the step each time can leave the last position slightly off 1.0 from
                // rounding.
                position += valueStep;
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
                // Positions are already normalized, so the range is fixed at 0 to 1.
                return new DoubleRange(0, 1);
            }
        }

        /// <summary>
        /// Gets an <see cref="ILabelProvider"/> that transforms values of this axis into labels (if applicable)
        /// </summary>
        public ILabelProvider LabelProvider
        {
            get
            {
                return this.labelProvider;
            }
        }

        /// <summary>
        /// Gets an <see cref="ITickProvider"/> that provides precalculated tick values and corresponding labels (if applicable)
        /// </summary>
        public ITickProvider TickProvider
        {
            get
            {
                return this.tickProvider;
            }
        }

        /// <summary>
        /// Calculates the coordinate value (0..1) using the actual value of this coordinate and a source object
        /// </summary>
        /// <param name="source">Source object to retrieve a value from</param>
        /// <returns>Returns the actual coordinate value (0..1)</returns>
        public double GetValue(TObject source)
        {
            var key = this.accessor(source);

            var value = 0.0;

            // A null key throws from TryGetValue; a string not seen by Prepare throws below.
            if (this.stringMapper.TryGetValue(key, out value))
            {
                return value;
            }

            throw new InvalidOperationException("Parallel coordinates axis string wrapper failed to find a value corresponding to a string value retrieved from the data object");
        }

        /// <summary>
        /// Occurs when a new parallel coordinates axis has to be created by the container series
        /// </summary>
        /// <param name="idx">The index the axis going to be located at</param>
        public IParallelCoordinateAxisWrapper GetAxisWrapper(int idx)
        {
            return new ParallelAxisAdapter<TObject, string>(this, idx);
        }
    }
}
