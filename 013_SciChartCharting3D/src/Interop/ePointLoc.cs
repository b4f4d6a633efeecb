/*
 * Three results from 0 to 2, in the same order as eSphereLoc.
 */
namespace SciChart.Charting3D.Interop
{
	public enum ePointLoc
	{
		ptFront,
		ptBack,
		ptCoplanar
	}
}
