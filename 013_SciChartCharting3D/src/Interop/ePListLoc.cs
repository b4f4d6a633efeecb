/*
 * Four results from 0 to 3; plistSplit is a case that ePointLoc lacks.
 */
namespace SciChart.Charting3D.Interop
{
	public enum ePListLoc
	{
		plistFront,
		plistBack,
		plistSplit,
		plistCoplanar
	}
}
