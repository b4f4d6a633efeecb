/*
 * Date axis for a parallel-coordinates chart that also stores its column index and label. Both are
 * plain fields, so setting them raises no property change and causes no redraw. The explicit IAxis
 * and IHitTestable members pass straight through to the inherited element properties of the same
 * names.
 */
using SciChart.Core.Framework;
using SciChart.Core.Utility;
using System.Windows;

namespace SciChart.Charting.Visuals.Axes
{
    public class ParallelDateTimeAxis : DateTimeAxis, IParallelAxis, IAxis, IHitTestable
    {
        private int _axisIndex;
        private string _axisLabel;
        /// <summary>
        /// Nothing in this class reads it; it is only held for callers.
        /// </summary>
        public int AxisIndex
        {
            get
            {
                return this._axisIndex;
            }
            set
            {
                this._axisIndex = value;
            }
        }

        public string AxisLabel
        {
            get
            {
                return this._axisLabel;
            }
            set
            {
                this._axisLabel = value;
            }
        }
        /// <summary>
        /// Adds nothing to DateTimeAxis construction; all defaults come from the base class.
        /// </summary>
        public ParallelDateTimeAxis()
        {
        }

        /// <summary>
        /// Reading or writing through IAxis is the same as using the element's own property.
        /// </summary>
        object IAxis.DataContext
        {
            get
            {
                return this.DataContext;
            }
            set
            {
                this.DataContext = value;
            }
        }

        HorizontalAlignment IAxis.HorizontalAlignment
        {
            get
            {
                return this.HorizontalAlignment;
            }
            set
            {
                this.HorizontalAlignment = value;
            }
        }

        VerticalAlignment IAxis.VerticalAlignment
        {
            get
            {
                return this.VerticalAlignment;
            }
            set
            {
                this.VerticalAlignment = value;
            }
        }

        Visibility IAxis.Visibility
        {
            get
            {
                return this.Visibility;
            }
            set
            {
                this.Visibility = value;
            }
        }

        /// <summary>
        /// Reports the laid-out size, which stays zero until the first layout pass.
        /// </summary>
        double IHitTestable.ActualWidth
        {
            get
            {
                return this.ActualWidth;
            }
        }

        double IHitTestable.ActualHeight
        {
            get
            {
                return this.ActualHeight;
            }
        }
    }
}
