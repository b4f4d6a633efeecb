/*
 * Turns a sorted array of values into an index calculator for an axis. It builds a
 * NativeIndexCalculator over the array, and it hands out the shared default calculator whenever no
 * calculator is built. The constructor validates the array and builds the calculator straight
 * away. IBatchable.End drops the built calculator and IBatchable.Begin rebuilds it from the same
 * array, so between End and Begin the IndexCalculator property returns the default. After Dispose,
 * every member that calls GuardNotNull throws InvalidOperationException.
 */
using System;

using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Core.Extensions;

namespace SciChart.Charting.Visuals.Axes.IndexDataProviders
{
    public class ArrayIndexDataProvider<T> : IIndexDataProvider, IBatchable, IDisposable where T : IComparable
    {
        /// <summary>
        /// One validator is shared by all instances with the same T, and it is used only to check
        /// ascending order in the constructor.
        /// </summary>
        private static readonly SortedArrayValidator<T> ourIndexHelper = ValueScanner.GetIndexHelper<T>();

        private NativeIndexCalculator myIndexCalculator;
        private bool myIsDisposed;
        private T[] myIndexData;

        public ArrayIndexDataProvider(T[] indexData)
        {
            if (indexData == null)
            {
                throw new ArgumentNullException("indexData", @"Must specify a non-null index data array");
            }
            // Order is checked only here; the array is kept by reference, and a later rebuild does
            // not check its contents again.
            if (!ourIndexHelper.IsSorted(indexData))
            {
                throw new ArgumentException(@"The index data must be sorted in ascending order", "indexData");
            }
            myIndexData = indexData;

            CreateCalculator();
        }

        private void CreateCalculator()
        {
            GuardNotNull();

            // The loop runs at most once: break sends the empty-array case to the disposal below,
            // and the return after a build skips that disposal.
            while (true)
            {
                // If the array is empty, fall back to the default index calculator
                if (myIndexData.Length == 0)
                {
                    break;
                }

                // An existing calculator is rebuilt in place rather than replaced.
                if (myIndexCalculator == null)
                {
                    myIndexCalculator = new NativeIndexCalculator();
                }

                // Update the index calculator
                myIndexCalculator.BuildIndex(myIndexData);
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

                // The default is returned when the array was empty or after End has discarded the
                // built calculator.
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
            myIndexData = null;
            myIndexCalculator.SafeDispose();
            myIndexCalculator = null;

            IsDisposed = true;
        }

        void IBatchable.Begin()
        {
            GuardNotNull();
            OnResumeUpdate();
        }

        void IBatchable.End()
        {
            GuardNotNull();
            OnSuspendUpdate();
        }

        private void OnResumeUpdate()
        {
            // myIndexData becomes null only in Dispose, and GuardNotNull in Begin has already
            // rejected a disposed instance.
            if (myIndexData != null)
            {
                CreateCalculator();
            }
        }

        private void OnSuspendUpdate()
        {
            myIndexCalculator.SafeDispose();
            myIndexCalculator = null;
        }

        private void GuardNotNull()
        {
            if (IsDisposed)
            {
                throw new InvalidOperationException("ArrayIndexDataProvider.IsDisposed");
            }
        }
    }
}
