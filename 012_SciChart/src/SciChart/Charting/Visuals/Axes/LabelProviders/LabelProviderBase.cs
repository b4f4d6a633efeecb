using System;

namespace SciChart.Charting.Visuals.Axes.LabelProviders
{
    /// <summary>
    /// The base of the label providers, which turn tick and cursor values into text. A derived
    /// provider overrides <see cref="FormatLabel"/>, and <see cref="FormatCursorLabel"/> where a
    /// cursor label differs from a tick label; the label data contexts are filled from them.
    /// </summary>
    public abstract class LabelProviderBase : ILabelProvider
    {
        /// <summary>
        /// The axis this provider serves, set by <see cref="Init"/>.
        /// </summary>
        public IAxisCore ParentAxis { get; private set; }

        public virtual void Init(IAxisCore parentAxis)
        {
            ParentAxis = parentAxis;
        }

        public virtual void OnBeginAxisDraw()
        {
        }

        public virtual ITickLabelViewModel CreateDataContext(IComparable dataValue)
        {
            return UpdateDataContext(new DefaultTickLabelViewModel(), dataValue);
        }

        public virtual ITickLabelViewModel UpdateDataContext(ITickLabelViewModel labelDataContext, IComparable dataValue)
        {
            labelDataContext.Text = FormatLabel(dataValue);
            return labelDataContext;
        }

        public abstract string FormatLabel(IComparable dataValue);

        public virtual string FormatCursorLabel(IComparable dataValue)
        {
            return FormatLabel(dataValue);
        }
    }
}
