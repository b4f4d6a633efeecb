/*
 * Three kinds from 0 to 2; White is 0, so it is the default.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eDefaultTextureType
	{
		DefaultTexture_White,
		DefaultTexture_Black,
		DefaultTexture_Normal
	}
}
