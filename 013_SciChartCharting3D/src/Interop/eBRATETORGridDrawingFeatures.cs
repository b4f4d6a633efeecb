/*
 * The values are distinct bits, so SOLID | WIREFRAME as a bitwise OR gives 3.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eBRATETORGridDrawingFeatures
	{
		BRATETOR_GRID_DRAWING_FEATURES_SOLID = 1,
		BRATETOR_GRID_DRAWING_FEATURES_WIREFRAME = 2,
		BRATETOR_GRID_DRAWING_FEATURES_CONTOURS = 4,
		BRATETOR_GRID_DRAWING_FEATURES_SKIRT = 8
	}
}
