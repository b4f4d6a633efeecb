/*
 * Each member's value equals the number in its name: 1, 2 or 4.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eBRATETORGridMeshResolution
	{
		BRATETOR_GRID_MESH_RES_X1 = 1,
		BRATETOR_GRID_MESH_RES_X2 = 2,
		BRATETOR_GRID_MESH_RES_X4 = 4
	}
}
