/*
 * Keeps an index calculator in step with a sorted data series, rebuilding it from the series' X
 * values each time the series raises DataSeriesChanged. The constructor subscribes and then runs
 * the handler once, so the index exists before any change arrives. IBatchable.End unsubscribes and
 * discards the calculator, so IndexCalculator returns the shared default until IBatchable.Begin
 * subscribes again and rebuilds. Dispose unsubscribes, drops the series and the calculator, and
 * makes later guarded calls throw InvalidOperationException.
 */
using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals.Axes.IndexDataProviders
{
    public class DataSeriesIndexDataProvider : IIndexDataProvider, IBatchable, IDisposable
    {
        private NativeIndexCalculator myIndexCalculator;
        private IDataSeries myIndexBaseDataSeries;
        private bool myIsDisposed;

        public DataSeriesIndexDataProvider(IDataSeries indexBaseDataSeries)
        {
            if (indexBaseDataSeries == null)
            {
                throw new ArgumentNullException("indexBaseDataSeries", @"Must specify a non-null index base datasereis");
            }
            if (!indexBaseDataSeries.IsSorted)
            {
                throw new ArgumentException(@"The times of the index data must be sorted in ascending order", "indexBaseDataSeries");
            }
            myIndexBaseDataSeries = indexBaseDataSeries;

            myIndexBaseDataSeries.DataSeriesChanged += OnDataSeriesChanged;

            // Null sender and arguments are passed because the handler reads neither; it rebuilds
            // from the current state of the series.
            OnDataSeriesChanged(null, null);
        }
        
        private void OnDataSeriesChanged(object sender, DataSeriesChangedEventArgs e)
        {
            GuardNotNull();

            // The order is checked again on every change, because the series can be edited after
            // construction.
            ArgumentGuard.Assert(myIndexBaseDataSeries.IsSorted, "The index base DataSeries is not sorted");
            // The loop runs at most once: break leads to disposing the calculator for an empty
            // series, and the return after a rebuild skips that.
            while (true)
            {
                // If the index base DataSeries is empty, fall back to the default index calculator
                if (myIndexBaseDataSeries.Count <= 0)
                {
                    break;
                }

                if (myIndexCalculator == null)
                {
                    myIndexCalculator = new NativeIndexCalculator();
                }

                // Update the index calculator
                myIndexCalculator.BuildIndex(myIndexBaseDataSeries.XValues);
                return;
            }

            myIndexCalculator.SafeDispose();
            myIndexCalculator = null;
        }
        
        public IIndexCalculator IndexCalculator
        {
            get
            {
                GuardNotNull();

                return myIndexCalculator ?? DefaultDataSeriesIndexDataProvider.DefaultIndexCalculator;
            }
        }
        
        public bool IsDisposed
        {
            get { return myIsDisposed; }
            private set { myIsDisposed = value; }
        }

        public void Dispose()
        {
            // The field is read into a local once, and the unsubscription works on that local.
            IDataSeries temp = myIndexBaseDataSeries;
            if (temp != null)
            {
                temp.DataSeriesChanged -= OnDataSeriesChanged;
            }

            myIndexBaseDataSeries = null;
            myIndexCalculator.SafeDispose();
            myIndexCalculator = null;

            IsDisposed = true;
        }

        void IBatchable.Begin()
        {
            GuardNotNull();

            if (myIndexBaseDataSeries == null)
            {
                return;
            }

            // Removing the handler before adding it means that two Begin calls without an End
            // leave a single subscription, so one change triggers one rebuild rather than two.
            myIndexBaseDataSeries.DataSeriesChanged -= OnDataSeriesChanged;
            myIndexBaseDataSeries.DataSeriesChanged += OnDataSeriesChanged;
            OnDataSeriesChanged(null, null);
        }

        void IBatchable.End()
        {
            GuardNotNull();

            // The series is null only after Dispose, which GuardNotNull has already rejected.
            if (myIndexBaseDataSeries != null)
            {
                myIndexBaseDataSeries.DataSeriesChanged -= OnDataSeriesChanged;
            }

            // With the calculator gone, IndexCalculator returns the default until Begin rebuilds
            // it.
            myIndexCalculator.SafeDispose();
            myIndexCalculator = null;
        }
        
        private void GuardNotNull()
        {
            if (IsDisposed)
            {
                throw new InvalidOperationException("DataSeriesIndexDataProvider.IsDisposed");
            }
        }
    }
}
