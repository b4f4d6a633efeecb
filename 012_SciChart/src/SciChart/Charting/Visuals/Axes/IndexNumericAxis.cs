using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using SciChart.Charting.Licensing;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Numerics.TickProviders;
using SciChart.Charting.Services;
using SciChart.Charting.Visuals.Axes.IndexDataProviders;
using SciChart.Charting.Visuals.Axes.LabelProviders;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes
{
    /// <summary>
    /// Represents an <see cref="IAxis"/> which is an <see cref="Double"/> axis with evenly spaced intervals
    /// between <see cref="int"/> values starting at 0.0 and incrementing by 1 for each category (point-of-view)
    /// </summary>    
    /// <example>0->1->2->3->4</example>
    [LicenseProvider(typeof(AxisQuasaliaLicenseProvider))]
    public class IndexNumericAxis : NumericAxis, IIndexAxis
    {
        /// <summary>
        /// Represents an <see cref="IIndexDataProvider"/> instance that is used to create
        /// the index <see cref="IDataSeries"/> for this index axis.
        /// </summary>
        /// <remarks>Index axes cannot be data bound to a data source. As such, in order to provide the index axis
        /// with a datasource, data from a <see cref="IDataSeries"/> must be mapped onto the index <see cref="IDataSeries"/> which are provided by
        /// <see cref="IIndexDataProvider"/>. The default index data provider is <see cref="DefaultDataSeriesIndexDataProvider"/>, which
        /// provides an <see cref="EvenlySpacedDoubleSeries"/> meaning the index axis is evenly spaced based on the number of points
        /// in the currently attached <see cref="RenderableSeriesBase.DataSeries"/></remarks>
        public static readonly DependencyProperty IndexDataProviderProperty;

        private static readonly List<Type> SupportedTypes;

        static IndexNumericAxis()
        {
            IndexDataProviderProperty = DependencyProperty.Register("IndexDataProvider",
                typeof(IIndexDataProvider),
                typeof(IndexNumericAxis),
                new PropertyMetadata(null, OnIndexDataProviderChanged));

            // Data of any of these numeric types is accepted. One list is shared by all instances.
            SupportedTypes = new List<Type> { typeof(int), typeof(double), typeof(decimal), typeof(ulong), typeof(long), typeof(float), typeof(short), typeof(byte), typeof(uint), typeof(ushort), typeof(sbyte) };
            // AutoTicks defaults to true on this axis. Every change to it swaps the tick provider,
            // so that while it is true, ticks fall on point indices.
            AutoTicksProperty.OverrideMetadata(typeof(IndexNumericAxis), new PropertyMetadata(true, OnAutoTicksPropertyChanged));
        }

        private static void OnAutoTicksPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var axis = d as IndexNumericAxis;
            if (axis != null)
            {
                var autoTicks = (bool)e.NewValue;
                // True installs the index tick provider and clears both deltas to null, so that
                // provider computes them in CalculateDelta.
                if (autoTicks)
                {
                    axis.SetCurrentValue(TickProviderProperty, new IndexNumericTickProvider());
                    // The two delta writes run inside one suspended-updates scope, so they take
                    // effect together.
                    using (axis.SuspendUpdates())
                    {
                        axis.SetCurrentValue(MajorDeltaProperty, null);
                        axis.SetCurrentValue(MinorDeltaProperty, null);
                    }
                }
                else
                {
                    // False restores a plain NumericTickProvider. Invalidating the deltas
                    // re-evaluates them from their other value sources, so they do not stay null.
                    axis.SetCurrentValue(TickProviderProperty, new NumericTickProvider());
                    using (axis.SuspendUpdates())
                    {
                        axis.InvalidateProperty(MajorDeltaProperty);
                        axis.InvalidateProperty(MinorDeltaProperty);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="IndexNumericAxis"/> class.
        /// </summary>
        public IndexNumericAxis()
        {
            DefaultStyleKey = typeof(IndexNumericAxis);

            DefaultLabelProvider = new NumericLabelProvider();
            // Null deltas leave the tick spacing to the index tick provider.
            base.SetCurrentValue(MajorDeltaProperty, null);
            base.SetCurrentValue(MinorDeltaProperty, null);

            // This raises OnIndexDataProviderChanged with no old value, so the default provider
            // gets its suggested values and Begin. SetCurrentValue keeps the value source, so a
            // style or binding can still supply another provider.
            SetCurrentValue(IndexDataProviderProperty, new DefaultDataSeriesIndexDataProvider());
            SetCurrentValue(TickProviderProperty, new IndexNumericTickProvider());
        }

        /// <summary>
        /// Gets or sets an <see cref="IIndexDataProvider"/> which is used to create the index <see cref="IDataSeries"/> for this index axis.
        /// </summary>       
        /// <value>An instance of an <see cref="EvenlySpacedDoubleSeries"/> containing the X index values.</value>
        /// <remarks>Index axes cannot be data bound to a data source. As such, in order to provide the index axis
        /// with a datasource, data from a <see cref="IDataSeries"/> must be mapped onto the index <see cref="IDataSeries"/> which are provided by
        /// <see cref="IIndexDataProvider"/>. The default index data provider is <see cref="DefaultDataSeriesIndexDataProvider"/>, which
        /// provides an <see cref="EvenlySpacedDoubleSeries"/> meaning the index axis is evenly spaced based on the number of points
        /// in the currently attached <see cref="RenderableSeriesBase.DataSeries"/></remarks>
        public IIndexDataProvider IndexDataProvider
        {
            get { return (IIndexDataProvider)GetValue(IndexDataProviderProperty); }
            set { SetValue(IndexDataProviderProperty, value); }
        }

        /// <summary>
        /// Gets if this is an index axis
        /// </summary>
        /// <value>
        /// <c>true</c> if this is an index axis; otherwise, <c>false</c>.
        /// </value>
        public override bool IsCategoryAxis { get { return true; } }

        /// <summary>
        ///Is called when the axis is attached to a parent
        /// </summary>
        internal override void OnAttached()
        {
            base.OnAttached();

            // This runs after base.OnAttached, so placing this axis as a Y axis fails at attach
            // time rather than during rendering.
            if (!IsXAxis)
                throw new InvalidOperationException("IndexNumericAxis is not supported as a YAxis.");
        }

        /// <summary>
        /// CalculateYRange is not supported on index axis, throws an exception
        /// </summary>
        public override IRange CalculateYRange(RenderPassInfo renderPassInfo)
        {
            // This always throws, because the axis may only serve as an X axis.
            throw new InvalidOperationException("CalculateYRange on an IIndexAxis is not supported.");
        }

        /// <summary>
        /// Returns the maximum range; throws an exception when the index axis is used as a YAxis
        /// </summary>
        public override IRange GetMaximumRange()
        {
            if (!IsXAxis)
                throw new InvalidOperationException("GetMaximumRange on an IIndexAxis is not supported when it is a YAxis.");

            return base.GetMaximumRange();
        }

        /// <summary>
        /// Create a clone of this <see cref="IndexNumericAxis"/>.
        /// </summary>
        public override IAxis Clone()
        {
            // Only VisibleRange and GrowBy are copied. The clone gets its own new
            // DefaultDataSeriesIndexDataProvider and tick provider from the constructor, and
            // AutoTicks at its default of true.
            var clonedAxis = new IndexNumericAxis();
            if (VisibleRange != null)
                clonedAxis.VisibleRange = (IRange)VisibleRange.Clone();
            if (GrowBy != null)
                clonedAxis.GrowBy = (IRange<double>)GrowBy.Clone();

            return clonedAxis;
        }

        /// <summary>
        /// Calculates the delta value used to render gridlines for the axis.
        /// </summary>
        protected override void CalculateDelta()
        {
            // With AutoTicks off, MajorDelta and MinorDelta are used exactly as set.
            if (!AutoTicks)
                return;

            // A TickProvider assigned by hand while AutoTicks is true must implement
            // IAxisDeltaCalculator, or every delta pass throws.
            if (TickProvider is IAxisDeltaCalculator)
                ((IAxisDeltaCalculator)TickProvider).CalculateDelta(this);
            else
                throw new InvalidOperationException("TickProvider.CalculateDelta failed because the TickProvider class is not of the correct type.");
        }

        /// <summary>
        /// Converts the tick value back into a data-value, which is a double in this case.
        /// Uses <see cref="IComparableExtensions.ToDouble"/>
        /// </summary>
        /// <param name="value">The tick value.</param>
        /// <returns>The data value</returns>
        protected override IComparable ConvertTickToDataValue(IComparable value)
        {
            // Any comparable tick becomes a double; for example, an int tick of 3 becomes the data
            // value 3.0.
            return value.ToDouble();            
        }

        /// <summary>
        /// Check whether a specified range is assignable to the DataContext
        /// </summary>
        /// <param name="range">Specified range</param>
        /// <returns>Boolean result</returns>
        public override bool IsOfValidType(IRange range)
        {
            // Only a DoubleRange passes, and any other range type is rejected.
            return (range is DoubleRange);
        }

        /// <summary>
        /// Returns a copy of <see cref="AxisParams"/> from this axis.
        /// </summary>
        /// <returns>Object representing axis core parameters.</returns>
        public override AxisParams GetAxisParams()
        {
            // Base values come first. ApplyIndexAxisParams runs last, so it works on the base
            // values and both flags set here.
            var axisParams = base.GetAxisParams();
            axisParams.IsPointsIndexData = true;
            axisParams.IsIndexAxis = true;
            AxisParamExtensions.ApplyIndexAxisParams(this, ref axisParams);
            return axisParams;
        }

        /// <summary>
        /// Returns a list of supported types on this axis
        /// </summary>
        protected override List<Type> GetSupportedTypes()
        {
            // The same static list is returned on every call, so a change made by a caller affects
            // every IndexNumericAxis.
            return SupportedTypes;
        }

        private static void OnIndexDataProviderChanged(DependencyObject d, DependencyPropertyChangedEventArgs args)
        {
            var oldVal = args.OldValue as IIndexDataProvider;
            if (oldVal != null)
            {
                // Providers that are not IBatchable get no suggested values and no Begin or End
                // call.
                var modifier = oldVal as IBatchable;
                var axis = (IndexNumericAxis)d;
                if (modifier != null)
                {
                    // Suggested values are removed before End closes the batch, which is the
                    // reverse of the order used for a new provider.
                    axis.UnApplySuggestedPropertyValues(modifier);

                    modifier.End();
                    // Only a DefaultDataSeriesIndexDataProvider is disposed, including one
                    // assigned from outside. Any other provider stays owned by whoever set it.
                    var defaultProvider = modifier as DefaultDataSeriesIndexDataProvider;
                    if (defaultProvider != null)
                        defaultProvider.Dispose();
                }
            }
            
            var newVal = args.NewValue as IIndexDataProvider;
            // A null new value leaves the axis with no provider and opens no batch.
            if (newVal != null)
            {
                var modifier = newVal as IBatchable;
                if (modifier != null)
                {
                    var axis = (IndexNumericAxis)d;
                    // Suggested values are applied before Begin opens the batch.
                    axis.ApplySuggestedPropertyValues(modifier);
                    modifier.Begin();
                }
            }
            
            (d as IndexNumericAxis).InvalidateElement();
        }
    }
}
