/*
 * Holds a WPF stroke colour and an anti-aliasing flag as settable properties.
 */
using System.Windows.Media;

namespace SciChart.Charting.Common.Helpers
{
	public class DefaultPointMarkerDataContext
	{
		public Color Stroke { get; set; }
		public bool AntiAliasing { get; set; }
	}
}
