namespace SciChart.Charting3D.Interop
{
	/// <summary>
	/// BRATETOR_TEXTURE_MAX is the count of textures, 4, and not a texture of its own.
	/// </summary>
	public enum eBRATETORTexture
	{
		BRATETOR_TEXTURE_SOLIDWHITE,
		BRATETOR_TEXTURE_CIRCLE,
		BRATETOR_TEXTURE_SQUARE,
		BRATETOR_TEXTURE_TRIANGLE,
		BRATETOR_TEXTURE_MAX
	}
}
