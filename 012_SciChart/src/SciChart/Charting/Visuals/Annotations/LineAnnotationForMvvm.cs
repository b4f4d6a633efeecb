/*
 * Line annotation that behaves like LineAnnotation but takes its default style from its own type
 * key.
 */
using System.Windows;
using System.Windows.Markup;

namespace SciChart.Charting.Visuals.Annotations
{
    public class LineAnnotationForMvvm : LineAnnotation
    {
        public LineAnnotationForMvvm()
        {
            DefaultStyleKey = typeof(LineAnnotationForMvvm);
        }

    }
}
