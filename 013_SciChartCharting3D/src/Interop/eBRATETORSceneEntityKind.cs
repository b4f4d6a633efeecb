namespace SciChart.Charting3D.Interop
{
	public enum eBRATETORSceneEntityKind
	{
		BRATETOR_SCENE_ENTITY_KIND_OPAQUE,
		BRATETOR_SCENE_ENTITY_KIND_TRANSPARENT,
		BRATETOR_SCENE_ENTITY_KIND_HUD3D,
		BRATETOR_SCENE_ENTITY_KIND_HUD2D,
		/// <summary>
		/// A series entity placed at the centre of its data, as the series' scene entities test
		/// for it; the four kinds above are the render kinds of this binding.
		/// </summary>
		EK_BaseEntity3D,
		/// <summary>
		/// A surface mesh's entity, placed at the centre of its grid, as the surface mesh entity
		/// tests for it.
		/// </summary>
		BRATETOR_SCENE_ENTITY_KIND_GRIDMESH
	}
}
