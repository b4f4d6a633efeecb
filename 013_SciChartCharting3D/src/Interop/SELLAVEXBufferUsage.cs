/*
 * Four implicit values from 0 to 3, with Default at 0.
 */
namespace SciChart.Charting3D.Interop
{
	public enum SELLAVEXBufferUsage
	{
		Default,
		Immutable,
		Dynamic,
		Staging
	}
}
