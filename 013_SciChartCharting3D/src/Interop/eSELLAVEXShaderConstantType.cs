/*
 * Numbered 0 to 25. Scalars and vectors are grouped by component count: Boolean to Boolean4 are 1
 * to 4, Int to Int4 are 5 to 8, and Float to Float4 are 9 to 12. So a member's value minus its
 * group's first value, plus one, gives its component count; for example, Float3 gives 11 − 9 + 1 =
 * 3. Matrices take 13 to 16, textures 17 to 21, and Sampler, Struct, Array and ConstantBuffer 22
 * to 25.
 */
namespace SciChart.Charting3D.Interop
{
	public enum eSELLAVEXShaderConstantType
	{
		eShaderConstantType_Unknown,
		eShaderConstantType_Boolean,
		eShaderConstantType_Boolean2,
		eShaderConstantType_Boolean3,
		eShaderConstantType_Boolean4,
		eShaderConstantType_Int,
		eShaderConstantType_Int2,
		eShaderConstantType_Int3,
		eShaderConstantType_Int4,
		eShaderConstantType_Float,
		eShaderConstantType_Float2,
		eShaderConstantType_Float3,
		eShaderConstantType_Float4,
		eShaderConstantType_Matrix3x3,
		eShaderConstantType_Matrix4x4,
		eShaderConstantType_Matrix4x3,
		eShaderConstantType_Matrix3x4,
		eShaderConstantType_Texture1D,
		eShaderConstantType_Texture2D,
		eShaderConstantType_Texture3D,
		eShaderConstantType_TextureCube,
		eShaderConstantType_Texture2DArray,
		eShaderConstantType_Sampler,
		eShaderConstantType_Struct,
		eShaderConstantType_Array,
		eShaderConstantType_ConstantBuffer
	}
}
