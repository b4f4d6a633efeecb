/*
 * Unknown is 0, so it is the default value; Effect is 7.
 */
namespace SciChart.Charting3D.Interop
{
	public enum SELLAVEXShaderType
	{
		Unknown,
		Vertex,
		Pixel,
		Geometry,
		Hull,
		Domain,
		Compute,
		Effect
	}
}
