using System.Windows;

namespace SciChart.Charting.Visuals
{
    /// <summary>
    /// Static, so a new value reaches every chart in the application domain. The setters store any
    /// double as given, including zero or negative.
    /// </summary>
    public static class ManipulationMargins
    {
        /// <summary>
        /// Gets or sets the size of the thumbs displayed on the annotation aka the draggable handles. If
        /// you have a thick annotation you may want to set this to a larger value to make them more draggable
        /// </summary>
        public static double AnnotationResizingThumbSize { get; set; }
        
        /// <summary>
        /// Gets or sets the maximum size of the the annotation resizing thumbs in pixels
        /// </summary>
        public static double AnnotationResizingMaxSize { get; set; }

        /// <summary>
        /// Gets or sets the maximum width of the vertical and horizontal line annotations in device independent pixels.
        /// If line width increases over this value, then the only draggable and transformable area will be bounded to <see cref="AnnotationLineWidth"/>.
        /// Thicker lines can block all other mouse events, that are not line transformations by dragging. 
        /// </summary>
        public static double AnnotationLineWidth { get; set; }

        /// <summary>
        /// Runs once before any member is first read, so callers see 7, 9 and 11 until they assign
        /// their own values.
        /// </summary>
        static ManipulationMargins()
        {
            AnnotationResizingThumbSize = 7;
            AnnotationResizingMaxSize = 9;
            AnnotationLineWidth = 11;
        }
    }
}
