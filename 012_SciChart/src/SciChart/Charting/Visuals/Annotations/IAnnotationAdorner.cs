/*
 * Adorners attached to a single annotation, with hooks to initialize, clear and update positions.
 * The resize variant also exposes WPF Thumb markers.
 */
using System.Collections.Generic;
using System.Windows.Controls.Primitives;
using SciChart.Charting.Model.ChartSeries;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Core.Framework;
using SciChart.Data.Model;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.Annotations
{
    public interface IAnnotationAdorner
    {
        void Initialize();
        void Clear();
        void UpdatePositions();
        
        /// <summary>
        /// The annotation has only a getter, so it cannot be swapped through this interface.
        /// </summary>
        IAnnotation AdornedAnnotation { get; }
    }


    public interface IAnnotationResizeAdorner : IAnnotationAdorner
    {
        IEnumerable<Thumb> AdornerMarkers { get; }
    }
}
