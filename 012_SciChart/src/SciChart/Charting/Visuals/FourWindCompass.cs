/*
 * Enum of four diagonal directions, listed clockwise from NE, valued 0 to 3.
 */
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Annotations;
namespace SciChart.Charting.Visuals {
	public enum FourWindCompass {
		NE,
		SE,
		SW,
		NW,
	}
}
