/*
 * Serves as the fallback index provider for an axis. It holds an optional data series, wraps it in
 * a DataSeriesIndexDataProvider, and forwards IndexCalculator and batching calls to that wrapper.
 * When no series is set, or the wrapper has no built index, it returns a shared
 * IdentityIndexCalculator. The other two providers use that same instance as their own fallback
 * through DefaultIndexCalculator.
 */
using System;

using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;

namespace SciChart.Charting.Visuals.Axes.IndexDataProviders
{
    public sealed class DefaultDataSeriesIndexDataProvider : IIndexDataProvider, IBatchable, IDisposable
    {
        /// <summary>
        /// A single instance is shared by every provider, and nothing in these classes disposes it.
        /// </summary>
        private static readonly IIndexCalculator ourDefaultIndexCalculator = new IdentityIndexCalculator();
        
        private DataSeriesIndexDataProvider myDataSeriesIndexDataProvider;
        private IDataSeries myIndexBaseDataSeries;
        private bool myIsDisposed;
        
        public IIndexCalculator IndexCalculator
        {
            get
            {
                GuardNotNull();
                
                // The wrapper itself returns the default when it holds no calculator, so both
                // paths end at the same identity calculator.
                return myDataSeriesIndexDataProvider?.IndexCalculator ?? ourDefaultIndexCalculator;
            }
        }

        internal static IIndexCalculator DefaultIndexCalculator
        {
            get { return ourDefaultIndexCalculator; }
        }

        public bool IsDisposed
        {
            get { return myIsDisposed; }
            private set { myIsDisposed = value; }
        }

        public void Dispose()
        {
            myDataSeriesIndexDataProvider?.Dispose();
            myDataSeriesIndexDataProvider = null;
            myIndexBaseDataSeries = null;

            IsDisposed = true;
        }

        private void GuardNotNull()
        {
            if (IsDisposed)
            {
                throw new InvalidOperationException("DefaultDataSeriesIndexDataProvider.IsDisposed");
            }
        }

        internal void SetDataSeries(IDataSeries indexBaseDataSeries)
        {
            GuardNotNull();

            // Setting the same series again keeps the existing wrapper and its event subscription.
            if (myIndexBaseDataSeries == indexBaseDataSeries)
            {
                return;
            }
            
            // The old wrapper is disposed so that it unsubscribes from the previous series before
            // a new one is attached.
            myDataSeriesIndexDataProvider?.Dispose();
            myDataSeriesIndexDataProvider = null;
            myIndexBaseDataSeries = null;

            // If the wrapper's constructor throws for an unsorted series, the old wrapper has
            // already been disposed and both fields are left null.
            if (indexBaseDataSeries != null)
            {
                myDataSeriesIndexDataProvider = new DataSeriesIndexDataProvider(indexBaseDataSeries);
            }

            myIndexBaseDataSeries = indexBaseDataSeries;
        }

        void IBatchable.Begin()
        {
            // After this check, batching calls are forwarded to the wrapper, and they do nothing
            // when no series is set.
            GuardNotNull();
            
            ((IBatchable) myDataSeriesIndexDataProvider)?.Begin();
        }

        void IBatchable.End()
        {
            GuardNotNull();
            
            ((IBatchable) myDataSeriesIndexDataProvider)?.End();
        }
    }
}
