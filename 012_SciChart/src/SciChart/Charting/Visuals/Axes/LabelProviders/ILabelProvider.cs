using System;
using SciChart.Data.Model;

namespace SciChart.Charting.Visuals.Axes.LabelProviders
{
    /// <summary>
    /// Defines a label provider interface which is associated with <see cref="Axis"/> to 
    /// return correct labels and modifier labels
    /// </summary>
    public interface ILabelProvider
    {
        /// <summary>
        /// Should initialize the label provider with the parent <see cref="Axis"/>
        /// </summary>
        /// <param name="parentAxis"></param>
        void Init(IAxisCore parentAxis);

        /// <summary>
        /// Overridable method notifying a new render pass has begun
        /// </summary>
        void OnBeginAxisDraw();

        /// <summary>
        /// Creates an data-context, passed to the <see cref="Axis.LabelTemplate"/> 
        /// to bind required label properties, tick content and label styles
        /// </summary>
        /// <param name="dataValue">Data value, for which is label is requested</param>
        /// <returns>Data-context, passed to the <see cref="Axis.LabelTemplate"/> 
        /// to bind required label properties, tick content and label styles</returns>
        ITickLabelViewModel CreateDataContext(IComparable dataValue);

        /// <summary>
        /// Updates data-context, passed to the <see cref="Axis.LabelTemplate"/> 
        /// to bind required label properties, tick content and label styles
        /// </summary>
        /// <param name="labelDataContext">Existing label data-context provided from <see cref="TickLabelViewModelPool"/></param>
        /// <param name="dataValue">Data-value, for which label is requested</param>
        /// <returns>Data-context, passed to the <see cref="Axis.LabelTemplate"/> 
        /// to bind required label properties, tick content and label styles</returns>
        ITickLabelViewModel UpdateDataContext(ITickLabelViewModel labelDataContext, IComparable dataValue);

        /// <summary>
        /// Formats textual content for label
        /// </summary>
        /// <param name="dataValue">Data-point value, for which is label is requested</param>
        /// <returns></returns>
        string FormatLabel(IComparable dataValue);

        /// <summary>
        /// Formats label content to display as a cursor
        /// </summary>
        /// <param name="dataValue">Data-point value, for which is label is requested</param>
        /// <returns></returns>
        string FormatCursorLabel(IComparable dataValue);
    }
}
