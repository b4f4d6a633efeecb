/*
 * Box annotation that behaves like BoxAnnotation but looks up its default style under its own
 * type.
 */
using System.Windows;
using System.Windows.Markup;

namespace SciChart.Charting.Visuals.Annotations
{
    public class BoxAnnotationForMvvm : BoxAnnotation
    {
        public BoxAnnotationForMvvm()
        {
            DefaultStyleKey = typeof(BoxAnnotationForMvvm);
        }
    }
}
