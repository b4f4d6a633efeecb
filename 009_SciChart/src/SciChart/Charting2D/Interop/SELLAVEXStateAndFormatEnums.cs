/*
 * Declares the render-state, data-format and input enums. Several enums end with an END member
 * that is one past their last real value, and two end with a FORCE_DWORD of 0x7fffffff. The enums
 * without explicit numbers take their values from their position, so inserting or reordering a
 * member shifts every later value. Some enums start at 1 or 2, and for those the default value 0
 * matches no named member.
 */
#pragma warning disable 1591 // "Missing XML comment for publicly visible type or member"

namespace SciChart.Charting2D.Interop
{
    /// <summary>
    /// Numbered implicitly from Unknown 0 to ConstantBuffer 25; for example Float is 9 and
    /// Matrix4x4 is 14.
    /// </summary>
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
        eShaderConstantType_ConstantBuffer,
    }

    public enum eSELLAVEXStencilOp
    {
        /// <summary>
        /// Runs from 1 to 8 with no zero member.
        /// </summary>
        SELLAVEX_STENCIL_OP_KEEP = 1,
        SELLAVEX_STENCIL_OP_ZERO = 2,
        SELLAVEX_STENCIL_OP_REPLACE = 3,
        SELLAVEX_STENCIL_OP_INCR_SAT = 4,
        SELLAVEX_STENCIL_OP_DECR_SAT = 5,
        SELLAVEX_STENCIL_OP_INVERT = 6,
        SELLAVEX_STENCIL_OP_INCR = 7,
        SELLAVEX_STENCIL_OP_DECR = 8
    }

    public enum eSELLAVEXDepthWriteMask
    {
        /// <summary>
        /// ZERO is 0 and ALL is 1, so the enum's default value is ZERO.
        /// </summary>
        SELLAVEX_DEPTH_WRITE_MASK_ZERO = 0,
        SELLAVEX_DEPTH_WRITE_MASK_ALL = 1,
    }

    public enum eSELLAVEXFillMode
    {
        /// <summary>
        /// Starts at 2, so values 0 and 1 match no member.
        /// </summary>
        SELLAVEX_FILL_WIREFRAME = 2,
        SELLAVEX_FILL_SOLID = 3,
        SELLAVEX_FILL_POINTS = 4,
    }

    public enum eSELLAVEXFilter
    {
        /// <summary>
        /// END is 4, one past ANISOTROPIC, so every valid filter is below END.
        /// </summary>
        SELLAVEX_FILTER_NONE = 0,
        SELLAVEX_FILTER_POINT = 1,
        SELLAVEX_FILTER_LINEAR = 2,
        SELLAVEX_FILTER_ANISOTROPIC = 3,
        SELLAVEX_FILTER_END = 4
    }

    public enum eSELLAVEXAddressingMode
    {
        /// <summary>
        /// Runs from 0 to 6, and END is 7, one past CLAMPTOZERO.
        /// </summary>
        SELLAVEX_ADDRESSINGMODE_WRAP = 0,
        SELLAVEX_ADDRESSINGMODE_MIRROR = 1,
        SELLAVEX_ADDRESSINGMODE_CLAMP = 2,
        SELLAVEX_ADDRESSINGMODE_BORDER = 3,
        SELLAVEX_ADDRESSINGMODE_MIRRORONCE = 4,
        SELLAVEX_ADDRESSINGMODE_MIRRORCLAMP = 5,
        SELLAVEX_ADDRESSINGMODE_CLAMPTOZERO = 6,
        SELLAVEX_ADDRESSINGMODE_END = 7,
    }

    public enum eSELLAVEXCullMode
    {
        /// <summary>
        /// Runs from 1 to 3, and default(eSELLAVEXCullMode) is 0, which matches no member.
        /// </summary>
        SELLAVEX_CULL_NONE = 1,
        SELLAVEX_CULL_FRONT = 2,
        SELLAVEX_CULL_BACK = 3,
    }

    public enum eSELLAVEXCompareFunc
    {
        /// <summary>
        /// FORCE_DWORD equals int.MaxValue and is not a comparison. The real functions run from 1
        /// to 8.
        /// </summary>
        SELLAVEX_COMPARE_NEVER = 1,
        SELLAVEX_COMPARE_LESS = 2,
        SELLAVEX_COMPARE_EQUAL = 3,
        SELLAVEX_COMPARE_LESSEQUAL = 4,
        SELLAVEX_COMPARE_GREATER = 5,
        SELLAVEX_COMPARE_NOTEQUAL = 6,
        SELLAVEX_COMPARE_GREATEREQUAL = 7,
        SELLAVEX_COMPARE_ALWAYS = 8,
        SELLAVEX_COMPARE_FORCE_DWORD = 0x7fffffff
    }

    public enum eSELLAVEXDataType
    {
        /// <summary>
        /// Implicit numbering gives FLOAT 0, DOUBLE 4, HALF 9, UINT8_BGRA 10 and END 11.
        /// </summary>
        SELLAVEX_DATATYPE_FLOAT = 0,
        SELLAVEX_DATATYPE_UINT32,
        SELLAVEX_DATATYPE_UINT16,
        SELLAVEX_DATATYPE_UINT8,
        SELLAVEX_DATATYPE_DOUBLE,
        SELLAVEX_DATATYPE_LONG,
        SELLAVEX_DATATYPE_INT32,
        SELLAVEX_DATATYPE_INT16,
        SELLAVEX_DATATYPE_INT8,
        SELLAVEX_DATATYPE_HALF,
        SELLAVEX_DATATYPE_UINT8_BGRA,
        SELLAVEX_DATATYPE_END
    }

    public enum eSELLAVEXDataUsage
    {
        /// <summary>
        /// Implicit numbering runs from POSITION 0 to WORLDPOS 14, with END at 15.
        /// </summary>
        SELLAVEX_DATAUSAGE_POSITION = 0,
        SELLAVEX_DATAUSAGE_BLENDWEIGHTS,
        SELLAVEX_DATAUSAGE_BLENDINDICES,
        SELLAVEX_DATAUSAGE_NORMAL,
        SELLAVEX_DATAUSAGE_PSIZE,
        SELLAVEX_DATAUSAGE_TEXCOORD,
        SELLAVEX_DATAUSAGE_TANGENT,
        SELLAVEX_DATAUSAGE_BINORMAL,
        SELLAVEX_DATAUSAGE_TESSFACTOR,
        SELLAVEX_DATAUSAGE_POSITIONT,
        SELLAVEX_DATAUSAGE_COLOR,
        SELLAVEX_DATAUSAGE_FOG,
        SELLAVEX_DATAUSAGE_DEPTH,
        SELLAVEX_DATAUSAGE_SAMPLE,
        SELLAVEX_DATAUSAGE_WORLDPOS,
        SELLAVEX_DATAUSAGE_END
    }

    public enum eSELLAVEXLockMode
    {
        /// <summary>
        /// READ_AND_WRITE is 3, the same value as READ_ONLY | WRITE_ONLY.
        /// </summary>
        SELLAVEX_LOCK_READ_ONLY = 0x00000001,
        SELLAVEX_LOCK_WRITE_ONLY = 0x00000002,
        SELLAVEX_LOCK_READ_AND_WRITE = 0x00000003,
    }

    public enum eSELLAVEXMatrixMode
    {
        /// <summary>
        /// TEXTURE and TEXTURE0 share the value 3, so they compare equal.
        /// </summary>
        SELLAVEX_MATRIXMODE_WORLD = 0,
        SELLAVEX_MATRIXMODE_VIEW = 1,
        SELLAVEX_MATRIXMODE_PROJECTION = 2,
        SELLAVEX_MATRIXMODE_TEXTURE = 3,
        SELLAVEX_MATRIXMODE_TEXTURE0 = 3,
        SELLAVEX_MATRIXMODE_TEXTURE1 = 4,
    }

    public enum SELLAVEXShaderType
    {
        /// <summary>
        /// Unknown is 0, and the shader stages run from Vertex 1 to Effect 7.
        /// </summary>
        Unknown = 0,
        Vertex = 1,
        Pixel = 2,
        Geometry = 3,
        Hull = 4,
        Domain = 5,
        Compute = 6,
        Effect = 7,
    }

    public enum eSELLAVEXTextureDimension
    {
        /// <summary>
        /// UNKNOWN is 0, the enum's default value.
        /// </summary>
        SELLAVEX_TEXTUREDIMENSION_UNKNOWN = 0,
        SELLAVEX_TEXTUREDIMENSION_1D = 1,
        SELLAVEX_TEXTUREDIMENSION_2D = 2,
        SELLAVEX_TEXTUREDIMENSION_3D = 3,
        SELLAVEX_TEXTUREDIMENSION_CUBE = 4,
        SELLAVEX_TEXTUREDIMENSION_2DARRAY = 5,
        SELLAVEX_TEXTUREDIMENSION_3DARRAY = 6
    }

    public enum eSELLAVEXTextureFormat
    {
        /// <summary>
        /// NONE is 0, and the implicit values run from R8G8B8 1 to PVRTC_RGB_2BPP 16.
        /// </summary>
        SELLAVEX_TEXTUREFORMAT_NONE = 0,

        // Uncompressed
        SELLAVEX_TEXTUREFORMAT_R8G8B8,
        SELLAVEX_TEXTUREFORMAT_A8R8G8B8,
        SELLAVEX_TEXTUREFORMAT_A8B8G8R8,
        SELLAVEX_TEXTUREFORMAT_A32B32G32R32F,
        SELLAVEX_TEXTUREFORMAT_A16B16G16R16F,
        SELLAVEX_TEXTUREFORMAT_R32G32F,
        SELLAVEX_TEXTUREFORMAT_R16G16F,
        SELLAVEX_TEXTUREFORMAT_R32F,
        SELLAVEX_TEXTUREFORMAT_R16F,
        SELLAVEX_TEXTUREFORMAT_A8,

        // Compressed
        SELLAVEX_TEXTUREFORMAT_DXT1,
        SELLAVEX_TEXTUREFORMAT_DXT5,
        SELLAVEX_TEXTUREFORMAT_ETC1,
        SELLAVEX_TEXTUREFORMAT_PVRTC_RGB_4BPP,
        SELLAVEX_TEXTUREFORMAT_PVRTC_RGBA_4BPP,
        SELLAVEX_TEXTUREFORMAT_PVRTC_RGB_2BPP,
        /// <summary>
        /// This explicit 32 breaks the running count. From here each format is a power of two: 32,
        /// 64, 128, 256, 512, 1024.
        /// </summary>
        SELLAVEX_TEXTUREFORMAT_PVRTC_RGBA_2BPP = 32,

        // Depth formats
        SELLAVEX_TEXTUREFORMAT_D32F = 64,
        SELLAVEX_TEXTUREFORMAT_D16_UNORM = 128,
        SELLAVEX_TEXTUREFORMAT_D24_UNORM_S8_UINT = 256,

        // 16-bits per channel unsigned normalized
        SELLAVEX_TEXTUREFORMAT_A16B16G16R16_UNORM = 512,
        SELLAVEX_TEXTUREFORMAT_R16G16_UNORM = 1024,
        /// <summary>
        /// END follows R16G16_UNORM implicitly and so is 1025.
        /// </summary>
        SELLAVEX_TEXTUREFORMAT_END
    }

    public enum eSELLAVEXConstantBufferType
    {
        /// <summary>
        /// Numbered implicitly from FRAME 0 to CUSTOM 4.
        /// </summary>
        SELLAVEX_CONSTANTSBUFFER_TYPE_FRAME = 0,
        SELLAVEX_CONSTANTSBUFFER_TYPE_VIEW,
        SELLAVEX_CONSTANTSBUFFER_TYPE_LIGHTING,
        SELLAVEX_CONSTANTSBUFFER_TYPE_OBJECT,
        SELLAVEX_CONSTANTSBUFFER_TYPE_CUSTOM
    };

    public enum eBRATETORBrushType
    {
        /// <summary>
        /// SolidBrush is 0 and TextureBrush is 1, so a default value means SolidBrush.
        /// </summary>
        SolidBrush,
        TextureBrush
    }

    public enum eBRATETORBrushMappingMode
    {
        /// <summary>
        /// PerPrimitive is 0 and PerScreen is 1.
        /// </summary>
        PerPrimitive,
        PerScreen,
    }

    public enum eBRATETORBlendMode
    {
        /// <summary>
        /// BlendDisabled is 0, so a default value turns blending off; the other modes run from 1 to
        /// 4.
        /// </summary>
        BlendDisabled,
        BlendDefault,
        BlendAdditiveColor,
        BlendAdditiveAlpha,
        BlendAdditiveOneAlpha,
    }

    public enum eSELLAVEXTouchEventType
    {
        /// <summary>
        /// Undefined is 0, and Down, Up and Move are 1 to 3.
        /// </summary>
        Undefined = 0,
        Down = 1,
        Up = 2,
        Move = 3,
    }

}
