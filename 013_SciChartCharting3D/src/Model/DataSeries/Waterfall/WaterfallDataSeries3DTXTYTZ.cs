/*
 * Extends the uniform grid with a per-slice Z value and a set of selected slice indices. Each
 * slice's Z comes from the array passed in, when there is one, and otherwise from the base uniform
 * spacing. The selection is kept under SyncRoot, changes to it raise SelectionChanged through
 * OnValuesChanged, and GetSelectedRows returns a sorted copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SciChart.Charting.Model.DataSeries;

namespace SciChart.Charting3D.Model.DataSeries.Waterfall
{
    /// <summary>
    /// A uniform grid drawn as slices, one per Z index, whose rows can be selected; the Z of each
    /// slice is given by StartZ and StepZ, or by the Z values passed in.
    /// </summary>
    public class WaterfallDataSeries3D<TX, TY, TZ> : UniformGridDataSeries3D<TX, TY, TZ>, IWaterfallDataSeries3D
        where TX : IComparable
        where TY : IComparable
        where TZ : IComparable
    {
        private readonly TZ[] _zValues;
        private readonly HashSet<int> _selectedRows = new HashSet<int>();

        public WaterfallDataSeries3D(int xSize, int zSize) : base(xSize, zSize)
        {
        }

        /// <summary>
        /// zSize is taken from the array length, so every slice has a Z value. The array is kept
        /// rather than copied, so later writes to it change what GetZ returns.
        /// </summary>
        public WaterfallDataSeries3D(int xSize, TZ[] zValues) : base(xSize, zValues.Length)
        {
            _zValues = zValues;
        }

        public override TZ GetZ(int j)
        {
            // With zValues {1, 4, 9}, GetZ(1) returns 4 whatever StartZ and StepZ are.
            return _zValues != null ? _zValues[j] : base.GetZ(j);
        }

        IComparable IWaterfallDataSeries3D.StartX
        {
            get { return StartX; }
        }

        IComparable IWaterfallDataSeries3D.StepX
        {
            get { return StepX; }
        }

        IComparable IWaterfallDataSeries3D.StartZ
        {
            get { return StartZ; }
        }

        IComparable IWaterfallDataSeries3D.StepZ
        {
            get { return StepZ; }
        }

        /// <summary>
        /// Adding an index already selected, or removing one that is not, leaves the set unchanged.
        /// Indices are not checked against ZSize.
        /// </summary>
        public void SelectRows(IList<int> zIndices, bool isSelected)
        {
            lock (SyncRoot)
            {
                foreach (var zIndex in zIndices)
                {
                    if (isSelected)
                    {
                        _selectedRows.Add(zIndex);
                    }
                    else
                    {
                        _selectedRows.Remove(zIndex);
                    }
                }
            }
            OnValuesChanged(DataSeriesUpdate.SelectionChanged, DataSeriesAction.Update);
        }

        public IList<int> GetSelectedRows()
        {
            lock (SyncRoot)
            {
                // Built as a new list under the lock, so the caller can keep it while the
                // selection changes: a selection of {5, 1, 3} returns [1, 3, 5].
                return _selectedRows.OrderBy(row => row).ToList();
            }
        }
    }
}
