using System.Collections.ObjectModel;
using System.Xml.Serialization;
using SciChart.Charting.Services;
using SciChart.Core.Framework;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.Annotations
{
    /// <summary>
    /// Composite annotation contains list of annoatations, that could be combined by the type
    /// </summary>
    public interface ICompositeAnnotation : IAnnotation, IHitTestable, IXmlSerializable
    {
        /// <summary>
        /// Gets or sets the collection of <see cref="IAnnotation"/> items
        /// </summary>
        ObservableCollection<IAnnotation> Annotations { get; set; }
    }
}
