namespace SciChart.Charting3D.Interop
{
	/// <summary>
	/// BRATETOR_MESH_MAX is the count of meshes, 4, and not a mesh of its own.
	/// </summary>
	public enum eBRATETORMesh
	{
		BRATETOR_MESH_CUBE,
		BRATETOR_MESH_SPHERE,
		BRATETOR_MESH_PYRAMID,
		BRATETOR_MESH_CYLINDER,
		BRATETOR_MESH_MAX
	}
}
