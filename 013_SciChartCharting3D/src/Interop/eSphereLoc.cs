/*
 * Same order as ePointLoc: front, back and coplanar are 0 to 2.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eSphereLoc
	{
		sphereFront,
		sphereBack,
		sphereCoplanar
	}
}
