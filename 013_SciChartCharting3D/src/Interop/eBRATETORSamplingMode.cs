/*
 * Point is 0, the default value; Linear is 1.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eBRATETORSamplingMode
	{
		Point,
		Linear
	}
}
