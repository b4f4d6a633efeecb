/*
 * Arrow line annotation that inherits LineArrowAnnotation's behaviour but resolves its default
 * style under its own type.
 */
using System.Windows.Media.Animation;

namespace SciChart.Charting.Visuals.Annotations
{
    public class LineArrowAnnotationForMvvm : LineArrowAnnotation
    {
        public LineArrowAnnotationForMvvm()
        {
            DefaultStyleKey = typeof (LineArrowAnnotationForMvvm);
        }
    }
}
