/*
 * Declares the managed entry points into the native BrateZaEngine3D library's immediate-mode
 * drawing functions, one static extern method per symbol named in its EntryPoint. No method has
 * managed logic; each one only marshals its arguments. Scalars pass by value, native objects pass
 * as HandleRef so the owning wrapper stays reachable until the call returns, and IntPtr results
 * hand back raw native pointers for the caller to wrap. The declarations fall into families that
 * share a prefix: colour and vertex submission (unprefixed, Line, Lit, Point, Instance), shader
 * and render-state getters, Push/Pop state calls, selection-id helpers and heightmap setters. The
 * class has no fields, so any drawing state these calls share is held by the native side.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

/// <summary>
/// The entry points of the native 3D engine's immediate-mode drawing (BRATETORImmediateDraw),
/// declared as in BrateZaEngine3DPINVOKE.
/// </summary>
internal class Charting3DPINVOKE : A.SwigPInvokeBase {
  /// <summary>
  /// Because this is an explicit static constructor, the runtime runs it just before the first
  /// static member is used. That ensures the base type's initializer has run before the first
  /// native call leaves through this class. RunClassConstructor does nothing if that initializer
  /// has already run, so repeated or concurrent first use is harmless.
  /// </summary>
  static Charting3DPINVOKE() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(A.SwigPInvokeBase).TypeHandle);
  }

  /// <summary>
  /// The library name has no extension, so the runtime resolves the platform-specific file. The
  /// library loads lazily on the first call to any entry point here. A missing library or export
  /// surfaces only at that moment, as DllNotFoundException or EntryPointNotFoundException, not when
  /// the class loads. Input and result are both 32-bit words, and the bits are handled entirely on
  /// the native side.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_ArgbToAbgr")]
  public static extern uint BRATETORImmediateDraw_ArgbToAbgr(uint arg0);
  /// <summary>
  /// The int is interpreted natively and is not range-checked here. By naming, the unprefixed
  /// Color*, TexCoord* and Vertex* calls further down belong with this call and with the two End
  /// overloads.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_Begin")]
  public static extern void BRATETORImmediateDraw_Begin(int arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_BeginInstances")]
  public static extern void BRATETORImmediateDraw_BeginInstances();
  /// <summary>
  /// Under default marshalling a C# bool crosses as a 4-byte Win32 BOOL. The matching native
  /// parameter must therefore be 4 bytes wide, or the following stack or register contents are
  /// misread. The same holds for every bool in this class.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_BeginLineStrips")]
  public static extern void BRATETORImmediateDraw_BeginLineStrips(float arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_BeginLines")]
  public static extern void BRATETORImmediateDraw_BeginLines(float arg0, bool arg1);
  /// <summary>
  /// Takes an int like Begin. The Lit-prefixed calls below add normals and texture coordinates to
  /// the position and colour calls the other families have.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_BeginLit")]
  public static extern void BRATETORImmediateDraw_BeginLit(int arg0);
  /// <summary>
  /// Unlike the line families, this takes one float and no bool, and it has its own EndPoints with
  /// no arguments.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_BeginPoints")]
  public static extern void BRATETORImmediateDraw_BeginPoints(float arg0);
  /// <summary>
  /// Each HandleRef passes the wrapped native pointer and keeps the wrapper object alive until the
  /// call returns. A HandleRef around a zero handle reaches native code as a null pointer, and
  /// nothing here rejects that.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_BillBoardCornerVertex")]
  public static extern void BRATETORImmediateDraw_BillBoardCornerVertex(HandleRef arg0, HandleRef arg1, float arg2, HandleRef arg3, uint arg4, HandleRef arg5);
  /// <summary>
  /// Same leading three arguments as BillBoardCornerVertex, but it ends with two handles instead of
  /// a uint colour and a handle.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_BillBoardQuad")]
  public static extern void BRATETORImmediateDraw_BillBoardQuad(HandleRef arg0, HandleRef arg1, float arg2, HandleRef arg3, HandleRef arg4);
  /// <summary>
  /// Each colour setter comes in up to four forms. The 3f and 4f forms take separate floats, the fv
  /// forms take one native vector through a HandleRef, and ARGB takes a single packed uint.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_Color3f")]
  public static extern void BRATETORImmediateDraw_Color3f(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_Color3fv")]
  public static extern void BRATETORImmediateDraw_Color3fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_Color4f")]
  public static extern void BRATETORImmediateDraw_Color4f(float arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_Color4fv")]
  public static extern void BRATETORImmediateDraw_Color4fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_ColorARGB")]
  public static extern void BRATETORImmediateDraw_ColorARGB(uint arg0);
  /// <summary>
  /// Each Create*Mesh call returns a raw native pointer, and the declaration gives managed code no
  /// ownership rule. The caller chooses how to wrap and release it, and a zero result is not
  /// checked here.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_CreateInstancesMesh")]
  public static extern IntPtr BRATETORImmediateDraw_CreateInstancesMesh();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_CreateLinesMesh")]
  public static extern IntPtr BRATETORImmediateDraw_CreateLinesMesh();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_CreateLitMesh")]
  public static extern IntPtr BRATETORImmediateDraw_CreateLitMesh();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_CreateMesh")]
  public static extern IntPtr BRATETORImmediateDraw_CreateMesh();
  /// <summary>
  /// The __SWIG_0 and __SWIG_1 suffixes mark separate exports of one overloaded native function.
  /// This form splits a 64-bit id into two 32-bit outputs, the widths that EncodeSelectionId and
  /// GetSelectionID take. The out parameters pass pointers to the caller's variables, which native
  /// code writes.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_DecodeSelectionId__SWIG_0")]
  public static extern void BRATETORImmediateDraw_DecodeSelectionId__SWIG_0(ulong arg0, out uint arg1, out uint arg2);
  /// <summary>
  /// This form yields one 32-bit and two 16-bit outputs. The 16-bit pair has the same widths as the
  /// two indices EncodeHeightmapIndices takes and GetHeightmapIndices returns.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_DecodeSelectionId__SWIG_1")]
  public static extern void BRATETORImmediateDraw_DecodeSelectionId__SWIG_1(ulong arg0, out uint arg1, out ushort arg2, out ushort arg3);
  /// <summary>
  /// Two 16-bit values go in and one 32-bit value comes out, so both inputs fit. A C# caller
  /// holding an int must cast it to ushort first, and under unchecked arithmetic 70000 becomes
  /// 70000 - 65536 = 4464 before it ever reaches native code.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_EncodeHeightmapIndices")]
  public static extern uint BRATETORImmediateDraw_EncodeHeightmapIndices(ushort arg0, ushort arg1);
  /// <summary>
  /// Two 32-bit values go in and one 64-bit id comes out. The id has the width consumed by the
  /// *SelectionColor calls and by SetSelectionColorConstant.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_EncodeSelectionId")]
  public static extern ulong BRATETORImmediateDraw_EncodeSelectionId(uint arg0, uint arg1);
  /// <summary>
  /// Takes two handles, unlike the other End calls, so the result of an instance batch is handed
  /// over through native objects passed in here.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_EndInstances")]
  public static extern void BRATETORImmediateDraw_EndInstances(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// No EndLineStrips is declared, so among the shown names this is the only closing call available
  /// after BeginLineStrips as well as after BeginLines.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_EndLines")]
  public static extern void BRATETORImmediateDraw_EndLines();
  /// <summary>
  /// One export takes a handle and the other takes nothing, so a caller picks the form by whether
  /// it has a native object to pass.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_EndLit__SWIG_0")]
  public static extern void BRATETORImmediateDraw_EndLit__SWIG_0(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_EndLit__SWIG_1")]
  public static extern void BRATETORImmediateDraw_EndLit__SWIG_1();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_EndPoints")]
  public static extern void BRATETORImmediateDraw_EndPoints();
  /// <summary>
  /// Same pattern as EndLit: one export takes a handle and the other takes none.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_End__SWIG_0")]
  public static extern void BRATETORImmediateDraw_End__SWIG_0(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_End__SWIG_1")]
  public static extern void BRATETORImmediateDraw_End__SWIG_1();
  /// <summary>
  /// The shader, rasterizer, depth-stencil, blend-state and vertex-declaration getters all take no
  /// handle. They return raw pointers to objects the native library provides, and a zero result is
  /// not checked here.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetAntiAliasLinesShader")]
  public static extern IntPtr BRATETORImmediateDraw_GetAntiAliasLinesShader();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetBackfaceCullRasterizerState")]
  public static extern IntPtr BRATETORImmediateDraw_GetBackfaceCullRasterizerState();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetCoplanarLinesRasterizerState")]
  public static extern IntPtr BRATETORImmediateDraw_GetCoplanarLinesRasterizerState();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetDefaultDepthStencilState")]
  public static extern IntPtr BRATETORImmediateDraw_GetDefaultDepthStencilState();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetDefaultVertexDeclaration")]
  public static extern IntPtr BRATETORImmediateDraw_GetDefaultVertexDeclaration();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetDepthTestDisabledWriteDisabledState")]
  public static extern IntPtr BRATETORImmediateDraw_GetDepthTestDisabledWriteDisabledState();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetDepthTestDisabledWriteEnabledState")]
  public static extern IntPtr BRATETORImmediateDraw_GetDepthTestDisabledWriteEnabledState();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetDepthTestEnabledWriteDisabledState")]
  public static extern IntPtr BRATETORImmediateDraw_GetDepthTestEnabledWriteDisabledState();
  /// <summary>
  /// The bool picks a native variant and crosses as a 4-byte BOOL, as do the bools of the
  /// grid-textured, pixel-points and points shader getters.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetFreeSurfaceShader")]
  public static extern IntPtr BRATETORImmediateDraw_GetFreeSurfaceShader(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetGridTexturedShader")]
  public static extern IntPtr BRATETORImmediateDraw_GetGridTexturedShader(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetGridTexturedSkirtShader")]
  public static extern IntPtr BRATETORImmediateDraw_GetGridTexturedSkirtShader(bool arg0);
  /// <summary>
  /// The bool result is unmarshalled from a 4-byte BOOL. Both out values hold whatever native code
  /// writes, and the declaration makes no promise about them when the result is false.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetHeightmapIndices")]
  public static extern bool BRATETORImmediateDraw_GetHeightmapIndices(uint arg0, uint arg1, out ushort arg2, out ushort arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetInstanceColumnsHeightMapShader")]
  public static extern IntPtr BRATETORImmediateDraw_GetInstanceColumnsHeightMapShader();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetInstanceColumnsShader")]
  public static extern IntPtr BRATETORImmediateDraw_GetInstanceColumnsShader();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetInstanceModelsInvAlphaShader")]
  public static extern IntPtr BRATETORImmediateDraw_GetInstanceModelsInvAlphaShader();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetInstanceModelsShader")]
  public static extern IntPtr BRATETORImmediateDraw_GetInstanceModelsShader();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetLinesShader")]
  public static extern IntPtr BRATETORImmediateDraw_GetLinesShader();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetLinesVertexDeclaration")]
  public static extern IntPtr BRATETORImmediateDraw_GetLinesVertexDeclaration();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetLitVertexDeclaration")]
  public static extern IntPtr BRATETORImmediateDraw_GetLitVertexDeclaration();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetPixelPointsShader")]
  public static extern IntPtr BRATETORImmediateDraw_GetPixelPointsShader(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetPointsShader")]
  public static extern IntPtr BRATETORImmediateDraw_GetPointsShader(bool arg0);
  /// <summary>
  /// Same signature as EncodeSelectionId: two 32-bit inputs and a 64-bit result.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetSelectionID")]
  public static extern ulong BRATETORImmediateDraw_GetSelectionID(uint arg0, uint arg1);
  /// <summary>
  /// The int index is passed through unchecked, so a negative or out-of-range value reaches native
  /// code as is. The same holds for GetTemplateTexture.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetTemplateMesh")]
  public static extern IntPtr BRATETORImmediateDraw_GetTemplateMesh(int arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetTemplateTexture")]
  public static extern IntPtr BRATETORImmediateDraw_GetTemplateTexture(int arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetTextBlendState")]
  public static extern IntPtr BRATETORImmediateDraw_GetTextBlendState();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetTexturedLitVertexColorShader")]
  public static extern IntPtr BRATETORImmediateDraw_GetTexturedLitVertexColorShader();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetTexturedVertexColorShader")]
  public static extern IntPtr BRATETORImmediateDraw_GetTexturedVertexColorShader();
  /// <summary>
  /// Results go into the native object passed as the last argument, which the HandleRef keeps alive
  /// during the call. The four uints are interpreted natively.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetUniqueSelectionIDs")]
  public static extern void BRATETORImmediateDraw_GetUniqueSelectionIDs(uint arg0, uint arg1, uint arg2, uint arg3, HandleRef arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetWallBlendState")]
  public static extern IntPtr BRATETORImmediateDraw_GetWallBlendState();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetWallBlendStateKeepSelectionBuffer")]
  public static extern IntPtr BRATETORImmediateDraw_GetWallBlendStateKeepSelectionBuffer();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetWaterFallMarkersShader")]
  public static extern IntPtr BRATETORImmediateDraw_GetWaterFallMarkersShader();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetWaterFallSolidShader")]
  public static extern IntPtr BRATETORImmediateDraw_GetWaterFallSolidShader();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetWaterFallStrokeShader")]
  public static extern IntPtr BRATETORImmediateDraw_GetWaterFallStrokeShader();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_GetWaterFallTexturedStrokeShader")]
  public static extern IntPtr BRATETORImmediateDraw_GetWaterFallTexturedStrokeShader();
  /// <summary>
  /// Takes no arguments and returns nothing, so whatever it sets up lives in the native library.
  /// Shutdown has the same shape.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_Init")]
  public static extern void BRATETORImmediateDraw_Init();
  /// <summary>
  /// The packed-uint colour setter for the instance family, which has no float colour forms.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_InstanceColorARGB")]
  public static extern void BRATETORImmediateDraw_InstanceColorARGB(uint arg0);
  /// <summary>
  /// Position goes through a native vector handle with one float size. The plural form takes two
  /// floats.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_InstancePositionSize")]
  public static extern void BRATETORImmediateDraw_InstancePositionSize(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_InstancePositionSizes")]
  public static extern void BRATETORImmediateDraw_InstancePositionSizes(HandleRef arg0, float arg1, float arg2);
  /// <summary>
  /// Selection colours are 64-bit, the width EncodeSelectionId produces. The Line, LitMesh and
  /// unprefixed SelectionColor setters share that width.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_InstanceSelectionColor")]
  public static extern void BRATETORImmediateDraw_InstanceSelectionColor(ulong arg0);
  /// <summary>
  /// The buffer is a raw IntPtr rather than a HandleRef, so nothing keeps its owner alive or
  /// pinned. The memory must stay valid until the call returns. The int count is not checked
  /// against the buffer size or for negatives here.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_InstanceVertices")]
  public static extern void BRATETORImmediateDraw_InstanceVertices(IntPtr arg0, int arg1);
  /// <summary>
  /// The line family repeats the colour setter forms described for Color3f, so float, vector-handle
  /// and packed ARGB colours are all available for lines.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LineColor3f")]
  public static extern void BRATETORImmediateDraw_LineColor3f(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LineColor3fv")]
  public static extern void BRATETORImmediateDraw_LineColor3fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LineColor4f")]
  public static extern void BRATETORImmediateDraw_LineColor4f(float arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LineColor4fv")]
  public static extern void BRATETORImmediateDraw_LineColor4fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LineColorARGB")]
  public static extern void BRATETORImmediateDraw_LineColorARGB(uint arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LineSelectionColor")]
  public static extern void BRATETORImmediateDraw_LineSelectionColor(ulong arg0);
  /// <summary>
  /// Line positions come only in 3-component forms, as separate floats or one vector handle.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LineVertex3f")]
  public static extern void BRATETORImmediateDraw_LineVertex3f(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LineVertex3fv")]
  public static extern void BRATETORImmediateDraw_LineVertex3fv(HandleRef arg0);
  /// <summary>
  /// Lit colours also repeat the 3f, 4f, fv and ARGB forms.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LitColor3f")]
  public static extern void BRATETORImmediateDraw_LitColor3f(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LitColor3fv")]
  public static extern void BRATETORImmediateDraw_LitColor3fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LitColor4f")]
  public static extern void BRATETORImmediateDraw_LitColor4f(float arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LitColor4fv")]
  public static extern void BRATETORImmediateDraw_LitColor4fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LitColorARGB")]
  public static extern void BRATETORImmediateDraw_LitColorARGB(uint arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LitMeshSelectionColor")]
  public static extern void BRATETORImmediateDraw_LitMeshSelectionColor(ulong arg0);
  /// <summary>
  /// Normals exist only for the lit family, as three floats or one vector handle.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LitNormal3f")]
  public static extern void BRATETORImmediateDraw_LitNormal3f(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LitNormal3fv")]
  public static extern void BRATETORImmediateDraw_LitNormal3fv(HandleRef arg0);
  /// <summary>
  /// Lit texture coordinates take two floats or one vector handle.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LitTexCoord2f")]
  public static extern void BRATETORImmediateDraw_LitTexCoord2f(float arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LitTexCoord2fv")]
  public static extern void BRATETORImmediateDraw_LitTexCoord2fv(HandleRef arg0);
  /// <summary>
  /// Lit positions come in 2-, 3- and 4-component forms, each either as floats or as one vector
  /// handle.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LitVertex2f")]
  public static extern void BRATETORImmediateDraw_LitVertex2f(float arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LitVertex2fv")]
  public static extern void BRATETORImmediateDraw_LitVertex2fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LitVertex3f")]
  public static extern void BRATETORImmediateDraw_LitVertex3f(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LitVertex3fv")]
  public static extern void BRATETORImmediateDraw_LitVertex3fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LitVertex4f")]
  public static extern void BRATETORImmediateDraw_LitVertex4f(float arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_LitVertex4fv")]
  public static extern void BRATETORImmediateDraw_LitVertex4fv(HandleRef arg0);
  /// <summary>
  /// Single point positions take three floats or one vector handle.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_PointVertex3f")]
  public static extern void BRATETORImmediateDraw_PointVertex3f(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_PointVertex3fv")]
  public static extern void BRATETORImmediateDraw_PointVertex3fv(HandleRef arg0);
  /// <summary>
  /// Unlike InstanceVertices, the source here is a HandleRef, so its wrapper is kept alive for the
  /// call. The int count is still unchecked.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_PointVertices")]
  public static extern void BRATETORImmediateDraw_PointVertices(HandleRef arg0, int arg1);
  /// <summary>
  /// The Pop calls take no argument, so the native side keeps what was pushed. Matching each Push
  /// with a Pop of the same kind keeps that native state balanced.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_PopBlendState")]
  public static extern void BRATETORImmediateDraw_PopBlendState();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_PopDepthStencilState")]
  public static extern void BRATETORImmediateDraw_PopDepthStencilState();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_PopRasterizerState")]
  public static extern void BRATETORImmediateDraw_PopRasterizerState();
  /// <summary>
  /// Each Push takes one native state object through a HandleRef. The pointers returned by the
  /// state getters above have matching raw types.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_PushBlendState")]
  public static extern void BRATETORImmediateDraw_PushBlendState(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_PushDepthStencilState")]
  public static extern void BRATETORImmediateDraw_PushDepthStencilState(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_PushRasterizerState")]
  public static extern void BRATETORImmediateDraw_PushRasterizerState(HandleRef arg0);
  /// <summary>
  /// The full-screen and unit quad calls each take a native object through a HandleRef. The
  /// textured form takes a second one.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_RenderFullScreenQuad")]
  public static extern void BRATETORImmediateDraw_RenderFullScreenQuad(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_RenderFullScreenTexturedQuad")]
  public static extern void BRATETORImmediateDraw_RenderFullScreenTexturedQuad(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_RenderUnitQuad")]
  public static extern void BRATETORImmediateDraw_RenderUnitQuad(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_SelectionColor")]
  public static extern void BRATETORImmediateDraw_SelectionColor(ulong arg0);
  /// <summary>
  /// These Set* calls hand native objects to the library through HandleRef. Each reference is held
  /// only for the duration of the call, so nothing here keeps the wrapper alive afterwards.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_SetCellInfoTexture")]
  public static extern void BRATETORImmediateDraw_SetCellInfoTexture(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_SetGradientParams")]
  public static extern void BRATETORImmediateDraw_SetGradientParams(HandleRef arg0);
  /// <summary>
  /// Two floats, passed unchecked. Nothing here enforces their order.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_SetGradientYMinMax")]
  public static extern void BRATETORImmediateDraw_SetGradientYMinMax(float arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_SetGridParams")]
  public static extern void BRATETORImmediateDraw_SetGridParams(HandleRef arg0);
  /// <summary>
  /// The heightmap setters split into two-float calls and handle-based calls for offsets, scale and
  /// textures.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_SetHeightmapHeightsScaleAndOffset")]
  public static extern void BRATETORImmediateDraw_SetHeightmapHeightsScaleAndOffset(float arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_SetHeightmapMeshSize")]
  public static extern void BRATETORImmediateDraw_SetHeightmapMeshSize(float arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_SetHeightmapOffsetScale")]
  public static extern void BRATETORImmediateDraw_SetHeightmapOffsetScale(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_SetHeightmapOffsetsTexture")]
  public static extern void BRATETORImmediateDraw_SetHeightmapOffsetsTexture(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_SetHeightmapTexture")]
  public static extern void BRATETORImmediateDraw_SetHeightmapTexture(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_SetIndexingTexture")]
  public static extern void BRATETORImmediateDraw_SetIndexingTexture(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_SetLitAmbientColorConstant")]
  public static extern void BRATETORImmediateDraw_SetLitAmbientColorConstant(HandleRef arg0);
  /// <summary>
  /// A single float, passed without range checks.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_SetPointsSize")]
  public static extern void BRATETORImmediateDraw_SetPointsSize(float arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_SetSelectionColorConstant")]
  public static extern void BRATETORImmediateDraw_SetSelectionColorConstant(ulong arg0);
  /// <summary>
  /// Two ints, passed unchecked, so zero or negative dimensions reach native code unchanged.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_SetTextureDimensions")]
  public static extern void BRATETORImmediateDraw_SetTextureDimensions(int arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_SetWorldXZOffsetSize")]
  public static extern void BRATETORImmediateDraw_SetWorldXZOffsetSize(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_Shutdown")]
  public static extern void BRATETORImmediateDraw_Shutdown();
  /// <summary>
  /// Same signature as DecodeSelectionId__SWIG_0: one 64-bit id in, two 32-bit outputs written
  /// through pointers to the caller's variables.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_SplitSelectionId")]
  public static extern void BRATETORImmediateDraw_SplitSelectionId(ulong arg0, out uint arg1, out uint arg2);
  /// <summary>
  /// Texture coordinates for the unprefixed family take two floats or one vector handle.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_TexCoord2f")]
  public static extern void BRATETORImmediateDraw_TexCoord2f(float arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_TexCoord2fv")]
  public static extern void BRATETORImmediateDraw_TexCoord2fv(HandleRef arg0);
  /// <summary>
  /// Unprefixed positions come in 2-, 3- and 4-component forms, each either as floats or as one
  /// vector handle.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_Vertex2f")]
  public static extern void BRATETORImmediateDraw_Vertex2f(float arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_Vertex2fv")]
  public static extern void BRATETORImmediateDraw_Vertex2fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_Vertex3f")]
  public static extern void BRATETORImmediateDraw_Vertex3f(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_Vertex3fv")]
  public static extern void BRATETORImmediateDraw_Vertex3fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_Vertex4f")]
  public static extern void BRATETORImmediateDraw_Vertex4f(float arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImmediateDraw_Vertex4fv")]
  public static extern void BRATETORImmediateDraw_Vertex4fv(HandleRef arg0);
  /// <summary>
  /// The native counterpart of new_BRATETORImmediateDraw. It takes the handle of the object whose
  /// lifetime that call started.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORImmediateDraw")]
  public static extern void delete_BRATETORImmediateDraw(HandleRef arg0);
  /// <summary>
  /// Returns a raw native pointer that the caller wraps, and the wrapper later passes it to
  /// delete_BRATETORImmediateDraw.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORImmediateDraw")]
  public static extern IntPtr new_BRATETORImmediateDraw();
}

}
