using System;
using System.Windows.Media;

namespace SciChart.Charting.Visuals.PaletteProviders
{
    /// <summary>
    /// Stores the optional Stroke and Fill colors of some visual element.
    /// </summary>
    public struct PointPaletteInfo
    {
        /// <summary>
        /// Null means no stroke colour is set, as in default(PointPaletteInfo).
        /// </summary>
        public Nullable<Color> Stroke { get; set; }

        public Nullable<Color> Fill { get; set; }
    }
}
