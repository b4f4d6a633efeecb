/*
 * Declares the P/Invoke entry points into the BrateZaEngine2D library that the interop wrappers
 * call, listed by export name: callbacks, vertex fields, immediate drawing, palettes and pens,
 * render-context resources, pipeline descriptors, textures, native vectors, then the delete_ and
 * new_ entries and a run of short-named entries. Wrapper objects cross as HandleRef, which keeps
 * the managed wrapper reachable until the call returns, while raw addresses cross as IntPtr. A
 * wrapper makes one native call and then checks the pending-exception state this class shares with
 * NativeBindings, and the static constructor sees that NativeBindings is initialized before the
 * first call through this class.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

/// <summary>
/// The entry points of the native 2D engine that the BRATETOR/SELLAVEX wrappers of this namespace
/// call, declared as their call sites use them. They share the engine's exception callbacks and
/// pending-exception state with NativeBindings, which registers them.
/// </summary>
internal class NativeMethods : NativeBindings {
  /// <summary>
  /// Using a static member of NativeMethods runs this constructor, but running a derived type's
  /// static constructor does not run the base type's. RunClassConstructor forces NativeBindings'
  /// static initialization first, so whatever it sets up is in place before the first entry here is
  /// called. If that constructor has already run, RunClassConstructor does nothing more.
  /// </summary>
  static NativeMethods() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NativeBindings).TypeHandle);
  }

  /// <summary>
  /// The same per-thread pending exception as NativeBindings.ExceptionState, under SWIG's names.
  /// </summary>
  public class SWIGPendingException {
    /// <summary>
    /// Reads the same state that the wrappers in this document query as
    /// ExceptionState.HasPendingException, so both names give the same answer after a native call.
    /// </summary>
    public static bool Pending {
      get { return ExceptionState.HasPendingException; }
    }

    /// <summary>
    /// Callers test Pending first, as the wrappers here do with HasPendingException before they
    /// throw the exception they take.
    /// </summary>
    public static Exception Retrieve() {
      return ExceptionState.TakePendingException();
    }
  }

  /// <summary>
  /// No CallingConvention is given, so every entry in this class uses the default Winapi
  /// convention. Each names its export explicitly through EntryPoint, and none of these names
  /// carries the CSharp_ prefix used by the NativeBindings imports. The callbacks object comes back
  /// as a raw address that holds no ownership information.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOR2DCallbacks_GetCallBacks")]
  public static extern IntPtr BRATETOR2DCallbacks_GetCallBacks();
  /// <summary>
  /// The bool return uses default P/Invoke marshalling: a 4-byte Win32 BOOL in which any nonzero
  /// value reads as true. SetDrawFps passes its bool the same way.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOR2DCallbacks_GetDrawFps")]
  public static extern bool BRATETOR2DCallbacks_GetDrawFps(HandleRef arg0);
  /// <summary>
  /// Takes no handle, so its result does not depend on any managed wrapper. As with GetCallBacks,
  /// the code that wraps the address chooses through its cMemoryOwn flag whether the wrapper may
  /// delete it.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOR2DCallbacks_GetInstance")]
  public static extern IntPtr BRATETOR2DCallbacks_GetInstance();
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOR2DCallbacks_GetSELLAVEXVersion")]
  public static extern int BRATETOR2DCallbacks_GetSELLAVEXVersion();
  /// <summary>
  /// OnDrawFrame, OnDrawInterface, OnFileSystemInitialized and OnInitGraphics pass only the
  /// callbacks handle. OnEvent, OnInitEngine, OnShutdownEngine and SetRenderer also pass a second
  /// object by handle, and both wrappers stay reachable until the call returns.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOR2DCallbacks_OnDrawFrame")]
  public static extern void BRATETOR2DCallbacks_OnDrawFrame(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOR2DCallbacks_OnDrawInterface")]
  public static extern void BRATETOR2DCallbacks_OnDrawInterface(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOR2DCallbacks_OnEvent")]
  public static extern void BRATETOR2DCallbacks_OnEvent(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOR2DCallbacks_OnFileSystemInitialized")]
  public static extern void BRATETOR2DCallbacks_OnFileSystemInitialized(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOR2DCallbacks_OnInitEngine")]
  public static extern void BRATETOR2DCallbacks_OnInitEngine(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOR2DCallbacks_OnInitGraphics")]
  public static extern void BRATETOR2DCallbacks_OnInitGraphics(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOR2DCallbacks_OnShutdownEngine")]
  public static extern void BRATETOR2DCallbacks_OnShutdownEngine(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The two floats and the int go by value in declaration order; the marshaller neither checks nor
  /// converts them, so a NaN delta arrives as NaN.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOR2DCallbacks_OnTouchDelta")]
  public static extern void BRATETOR2DCallbacks_OnTouchDelta(HandleRef arg0, float arg1, float arg2, int arg3);
  /// <summary>
  /// Four ints follow the handle. Swapping two of them at a call site would still compile, because
  /// all four share one type.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOR2DCallbacks_OnTouchEvent")]
  public static extern void BRATETOR2DCallbacks_OnTouchEvent(HandleRef arg0, int arg1, int arg2, int arg3, int arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOR2DCallbacks_OnUpdate")]
  public static extern void BRATETOR2DCallbacks_OnUpdate(HandleRef arg0, float arg1);
  /// <summary>
  /// Takes and returns IntPtr rather than HandleRef, like BRATETORSolidBrush_SWIGUpcast: it
  /// converts an address before any wrapper exists, and its result is what a base wrapper stores.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOR2DCallbacks_SWIGUpcast")]
  public static extern IntPtr BRATETOR2DCallbacks_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOR2DCallbacks_SetDrawFps")]
  public static extern void BRATETOR2DCallbacks_SetDrawFps(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETOR2DCallbacks_SetRenderer")]
  public static extern void BRATETOR2DCallbacks_SetRenderer(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Each vertex field has a _get and a _set entry that reads or writes that one field through the
  /// vertex handle. The uint colour fields cross as raw 32-bit values with no conversion.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleVertex_m_fPositionX_get")]
  public static extern float BRATETORCandleVertex_m_fPositionX_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleVertex_m_fPositionX_set")]
  public static extern void BRATETORCandleVertex_m_fPositionX_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleVertex_m_uiFillColor_get")]
  public static extern uint BRATETORCandleVertex_m_uiFillColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleVertex_m_uiFillColor_set")]
  public static extern void BRATETORCandleVertex_m_uiFillColor_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleVertex_m_uiStrokeColor_get")]
  public static extern uint BRATETORCandleVertex_m_uiStrokeColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleVertex_m_uiStrokeColor_set")]
  public static extern void BRATETORCandleVertex_m_uiStrokeColor_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// Struct-typed fields differ from scalar ones: the getter returns the field's native address as
  /// IntPtr, and the setter takes the new value as another wrapper's handle rather than as numbers.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleVertex_m_vOHLCValues_get")]
  public static extern IntPtr BRATETORCandleVertex_m_vOHLCValues_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORCandleVertex_m_vOHLCValues_set")]
  public static extern void BRATETORCandleVertex_m_vOHLCValues_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Height and width are separate float fields, so changing both takes two native calls, each its
  /// own managed-to-native transition.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnVertex_m_fHeight_get")]
  public static extern float BRATETORColumnVertex_m_fHeight_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnVertex_m_fHeight_set")]
  public static extern void BRATETORColumnVertex_m_fHeight_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnVertex_m_fWidth_get")]
  public static extern float BRATETORColumnVertex_m_fWidth_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnVertex_m_fWidth_set")]
  public static extern void BRATETORColumnVertex_m_fWidth_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnVertex_m_uiFillColor_get")]
  public static extern uint BRATETORColumnVertex_m_uiFillColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnVertex_m_uiFillColor_set")]
  public static extern void BRATETORColumnVertex_m_uiFillColor_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnVertex_m_uiStrokeColor_get")]
  public static extern uint BRATETORColumnVertex_m_uiStrokeColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnVertex_m_uiStrokeColor_set")]
  public static extern void BRATETORColumnVertex_m_uiStrokeColor_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnVertex_m_vPosition_get")]
  public static extern IntPtr BRATETORColumnVertex_m_vPosition_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORColumnVertex_m_vPosition_set")]
  public static extern void BRATETORColumnVertex_m_vPosition_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORFrameRenderer2D_DrawFrame")]
  public static extern void BRATETORFrameRenderer2D_DrawFrame(HandleRef arg0);
  /// <summary>
  /// The delegate is marshalled to a native function pointer. The marshaller keeps the delegate
  /// alive only for this call, so the managed side has to hold its own reference for as long as the
  /// native renderer may call back; once collected, the function pointer no longer leads to live
  /// code.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORFrameRenderer2D_director_connect")]
  public static extern void BRATETORFrameRenderer2D_director_connect(HandleRef arg0, global::SciChart.Charting2D.Interop.BRATETORFrameRenderer2D.SwigDelegateBRATETORFrameRenderer2D_0 arg1);
  /// <summary>
  /// Begin and the other ImmediateDraw2D entries that take only numbers pass no object handle, so
  /// the drawing state they act on is selected inside the native library and not by a managed
  /// wrapper.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_Begin")]
  public static extern void BRATETORImmediateDraw2D_Begin(int arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_BeginDigitalLines")]
  public static extern void BRATETORImmediateDraw2D_BeginDigitalLines(float arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_BeginLineStrips")]
  public static extern void BRATETORImmediateDraw2D_BeginLineStrips(float arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_BeginLines")]
  public static extern void BRATETORImmediateDraw2D_BeginLines(float arg0, float arg1);
  /// <summary>
  /// Takes four floats where BeginLines, BeginLineStrips and BeginDigitalLines take two. All of
  /// them pass their floats by value in declaration order.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_BeginNanLineStrips")]
  public static extern void BRATETORImmediateDraw2D_BeginNanLineStrips(float arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_Clear")]
  public static extern void BRATETORImmediateDraw2D_Clear();
  /// <summary>
  /// The colour crosses as one raw uint; the managed side does no packing or validation.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_ColorARGB")]
  public static extern void BRATETORImmediateDraw2D_ColorARGB(uint arg0);
  /// <summary>
  /// Returns a raw address with no ownership attached; whoever wraps it chooses through cMemoryOwn
  /// whether the wrapper deletes it.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_CreateMesh")]
  public static extern IntPtr BRATETORImmediateDraw2D_CreateMesh();
  /// <summary>
  /// Both arguments go by handle, so both wrappers stay reachable until the native call returns.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_EndLines")]
  public static extern void BRATETORImmediateDraw2D_EndLines(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// End__SWIG_0 and End__SWIG_1 are two exports behind one overloaded name, told apart by their
  /// suffix: the first passes one object by handle, the second passes nothing.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_End__SWIG_0")]
  public static extern void BRATETORImmediateDraw2D_End__SWIG_0(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_End__SWIG_1")]
  public static extern void BRATETORImmediateDraw2D_End__SWIG_1();
  /// <summary>
  /// Init and Shutdown take no arguments and return nothing, so the only error channel in their
  /// signature is the pending-exception state a wrapper checks after the call.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_Init")]
  public static extern void BRATETORImmediateDraw2D_Init();
  /// <summary>
  /// The 3f and 4f forms pass separate floats by value, while the 3fv and 4fv forms pass one
  /// wrapper by handle instead.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_LineColor3f")]
  public static extern void BRATETORImmediateDraw2D_LineColor3f(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_LineColor3fv")]
  public static extern void BRATETORImmediateDraw2D_LineColor3fv(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_LineColor4f")]
  public static extern void BRATETORImmediateDraw2D_LineColor4f(float arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_LineColor4fv")]
  public static extern void BRATETORImmediateDraw2D_LineColor4fv(HandleRef arg0);
  /// <summary>
  /// LineColorARGB and ColorARGB share one uint signature but are separate exports, so a call to
  /// the wrong one still compiles.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_LineColorARGB")]
  public static extern void BRATETORImmediateDraw2D_LineColorARGB(uint arg0);
  /// <summary>
  /// LineVertex2f passes two floats by value, while LineVertex2fv and LineVertex3fv pass a single
  /// wrapper by handle.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_LineVertex2f")]
  public static extern void BRATETORImmediateDraw2D_LineVertex2f(float arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_LineVertex2fv")]
  public static extern void BRATETORImmediateDraw2D_LineVertex2fv(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_LineVertex3fv")]
  public static extern void BRATETORImmediateDraw2D_LineVertex3fv(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_Shutdown")]
  public static extern void BRATETORImmediateDraw2D_Shutdown();
  /// <summary>
  /// TexCoord2f and TexCoord2fv follow the same pattern as the vertex entries: two floats by value,
  /// or one wrapper by handle.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_TexCoord2f")]
  public static extern void BRATETORImmediateDraw2D_TexCoord2f(float arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_TexCoord2fv")]
  public static extern void BRATETORImmediateDraw2D_TexCoord2fv(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_Vertex2f")]
  public static extern void BRATETORImmediateDraw2D_Vertex2f(float arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORImmediateDraw2D_Vertex2fv")]
  public static extern void BRATETORImmediateDraw2D_Vertex2fv(HandleRef arg0);
  /// <summary>
  /// GetPointer and SetPointer move a raw address, not a handle. The garbage collector does not
  /// track it, and SetPointer passes whatever IntPtr it is given, IntPtr.Zero included, with no
  /// managed check.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMappedVertexData_GetPointer")]
  public static extern IntPtr BRATETORMappedVertexData_GetPointer(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMappedVertexData_SetPointer")]
  public static extern void BRATETORMappedVertexData_SetPointer(HandleRef arg0, IntPtr arg1);
  /// <summary>
  /// Begin-repeats, size in bytes and vertex count are uint fields, ranging from 0 to
  /// 4,294,967,295. A negative managed int needs checking before an unchecked cast to uint, because
  /// -1 becomes 4,294,967,295.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMappedVertexData_m_uiBeginRepeats_get")]
  public static extern uint BRATETORMappedVertexData_m_uiBeginRepeats_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMappedVertexData_m_uiBeginRepeats_set")]
  public static extern void BRATETORMappedVertexData_m_uiBeginRepeats_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMappedVertexData_m_uiSizeInByte_get")]
  public static extern uint BRATETORMappedVertexData_m_uiSizeInByte_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMappedVertexData_m_uiSizeInByte_set")]
  public static extern void BRATETORMappedVertexData_m_uiSizeInByte_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// LockBandVertices and the other Lock methods pass their own uint count to psy, pta, ptc and
  /// pte, so the requested count and this field use the same unsigned range.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMappedVertexData_m_uiVertexCount_get")]
  public static extern uint BRATETORMappedVertexData_m_uiVertexCount_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORMappedVertexData_m_uiVertexCount_set")]
  public static extern void BRATETORMappedVertexData_m_uiVertexCount_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// The int index goes by value and a colour comes back as a raw uint. No range check happens on
  /// the managed side, so an out-of-range index reaches the native code unchanged.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPaletteColorProvider_GetOverrideColor")]
  public static extern uint BRATETORPaletteColorProvider_GetOverrideColor(HandleRef arg0, int arg1);
  /// <summary>
  /// Same lifetime rule as the frame renderer's director_connect: the managed side has to keep its
  /// own reference to the OverrideColorDelegate for as long as the native provider may invoke it.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPaletteColorProvider_director_connect")]
  public static extern void BRATETORPaletteColorProvider_director_connect(HandleRef arg0, global::SciChart.Charting2D.Interop.BRATETORPaletteColorProvider.OverrideColorDelegate arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPalette_GetNoOverrideColorCode")]
  public static extern uint BRATETORPalette_GetNoOverrideColorCode();
  /// <summary>
  /// A uint index goes in and a uint comes back, both by value, with the palette passed by handle.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPalette_GetOptimizedIndex")]
  public static extern uint BRATETORPalette_GetOptimizedIndex(HandleRef arg0, uint arg1);
  /// <summary>
  /// The size comes back as IntPtr, a pointer-width value: 4 bytes in a 32-bit process and 8 in a
  /// 64-bit one. In a 64-bit process, IntPtr.ToInt32 throws OverflowException for any value above
  /// 2,147,483,647.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPalette_GetPaletteSize")]
  public static extern IntPtr BRATETORPalette_GetPaletteSize(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPalette_GetTexture")]
  public static extern IntPtr BRATETORPalette_GetTexture(HandleRef arg0);
  /// <summary>
  /// The uint[] is a blittable array, so the marshaller passes a pointer to its first element for
  /// the duration of the call; a null array arrives as a null pointer. The uint and int after it go
  /// by value.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPalette_Init")]
  public static extern void BRATETORPalette_Init(HandleRef arg0, uint[] arg1, uint arg2, int arg3);
  /// <summary>
  /// Apart from the leading pen handle, its parameter list matches new_BRATETORPen__SWIG_1 and
  /// __SWIG_2 exactly: a uint, a float, two bools, a handle and an int.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_Initialize")]
  public static extern void BRATETORPen_Initialize(HandleRef arg0, uint arg1, float arg2, bool arg3, bool arg4, HandleRef arg5, int arg6);
  /// <summary>
  /// Like the other struct-typed fields, the dash pattern is read back as a raw address and written
  /// by passing another wrapper's handle.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_afDashPattern_get")]
  public static extern IntPtr BRATETORPen_m_afDashPattern_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_afDashPattern_set")]
  public static extern void BRATETORPen_m_afDashPattern_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The pen's bool fields use default BOOL marshalling both ways, 4 bytes on the wire, with any
  /// nonzero value read as true.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_bAntiAliased_get")]
  public static extern bool BRATETORPen_m_bAntiAliased_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_bAntiAliased_set")]
  public static extern void BRATETORPen_m_bAntiAliased_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_bGradient_get")]
  public static extern bool BRATETORPen_m_bGradient_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_bGradient_set")]
  public static extern void BRATETORPen_m_bGradient_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_bTransparent_get")]
  public static extern bool BRATETORPen_m_bTransparent_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_bTransparent_set")]
  public static extern void BRATETORPen_m_bTransparent_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_fDashTextureLength_get")]
  public static extern float BRATETORPen_m_fDashTextureLength_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_fDashTextureLength_set")]
  public static extern void BRATETORPen_m_fDashTextureLength_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_fThickness_get")]
  public static extern float BRATETORPen_m_fThickness_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_fThickness_set")]
  public static extern void BRATETORPen_m_fThickness_set(HandleRef arg0, float arg1);
  /// <summary>
  /// The line cap crosses as an int. An enum value has to be cast to int before the call, and the
  /// getter returns the raw int, which may match no member of a managed enum.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_iLineCap_get")]
  public static extern int BRATETORPen_m_iLineCap_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_iLineCap_set")]
  public static extern void BRATETORPen_m_iLineCap_set(HandleRef arg0, int arg1);
  /// <summary>
  /// Pointer-typed fields: the getter returns the stored address as IntPtr, and the setter passes
  /// the new object by handle. HandleRef keeps that wrapper reachable only until the setter
  /// returns; after that its lifetime rests on managed references alone.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_pRasterizerState_get")]
  public static extern IntPtr BRATETORPen_m_pRasterizerState_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_pRasterizerState_set")]
  public static extern void BRATETORPen_m_pRasterizerState_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_pTexture_get")]
  public static extern IntPtr BRATETORPen_m_pTexture_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_pTexture_set")]
  public static extern void BRATETORPen_m_pTexture_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The pen colour is a raw uint in both directions, with no managed packing.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_uiColor_get")]
  public static extern uint BRATETORPen_m_uiColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORPen_m_uiColor_set")]
  public static extern void BRATETORPen_m_uiColor_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// The render-context getters from here to GetSpritesShader each take the context handle and
  /// return a raw address. None returns ownership information, so a wrapper built on a result
  /// decides deletion by its own cMemoryOwn flag.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetCandleStickVertexDeclaration")]
  public static extern IntPtr BRATETORRenderContext_GetCandleStickVertexDeclaration(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetCandleVertexDeclaration")]
  public static extern IntPtr BRATETORRenderContext_GetCandleVertexDeclaration(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetCandlesShader")]
  public static extern IntPtr BRATETORRenderContext_GetCandlesShader(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetColumnInstanceDeclaration")]
  public static extern IntPtr BRATETORRenderContext_GetColumnInstanceDeclaration(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetColumnsVertexDeclaration")]
  public static extern IntPtr BRATETORRenderContext_GetColumnsVertexDeclaration(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetCompoundCandleStickVertexDeclaration")]
  public static extern IntPtr BRATETORRenderContext_GetCompoundCandleStickVertexDeclaration(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetCompoundColumnsVertexDeclaration")]
  public static extern IntPtr BRATETORRenderContext_GetCompoundColumnsVertexDeclaration(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetCompoundFixedSpriteVertexDeclaration")]
  public static extern IntPtr BRATETORRenderContext_GetCompoundFixedSpriteVertexDeclaration(HandleRef arg0);
  /// <summary>
  /// The Cpu-prefixed mesh getters and their plain-named counterparts are separate exports with
  /// identical signatures, so choosing the wrong one still compiles.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetCpuBandQuadMesh")]
  public static extern IntPtr BRATETORRenderContext_GetCpuBandQuadMesh(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetCpuDigitalBandQuadMesh")]
  public static extern IntPtr BRATETORRenderContext_GetCpuDigitalBandQuadMesh(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetCpuDigitalLinesQuadMesh")]
  public static extern IntPtr BRATETORRenderContext_GetCpuDigitalLinesQuadMesh(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetCpuLinesQuadMesh")]
  public static extern IntPtr BRATETORRenderContext_GetCpuLinesQuadMesh(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetCpuSpriteQuadMesh")]
  public static extern IntPtr BRATETORRenderContext_GetCpuSpriteQuadMesh(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetDigitalLinesQuadMesh")]
  public static extern IntPtr BRATETORRenderContext_GetDigitalLinesQuadMesh(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetEllipsesQuadVertexDeclaration")]
  public static extern IntPtr BRATETORRenderContext_GetEllipsesQuadVertexDeclaration(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetFixedSpriteQuadVertexDeclaration")]
  public static extern IntPtr BRATETORRenderContext_GetFixedSpriteQuadVertexDeclaration(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetFixedSpriteVertexDeclaration")]
  public static extern IntPtr BRATETORRenderContext_GetFixedSpriteVertexDeclaration(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetLinesQuadMesh")]
  public static extern IntPtr BRATETORRenderContext_GetLinesQuadMesh(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetLinesShader")]
  public static extern IntPtr BRATETORRenderContext_GetLinesShader(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetRectsShader")]
  public static extern IntPtr BRATETORRenderContext_GetRectsShader(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetSimpleLinesShader")]
  public static extern IntPtr BRATETORRenderContext_GetSimpleLinesShader(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetSpriteQuadMesh")]
  public static extern IntPtr BRATETORRenderContext_GetSpriteQuadMesh(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORRenderContext_GetSpritesShader")]
  public static extern IntPtr BRATETORRenderContext_GetSpritesShader(HandleRef arg0);
  /// <summary>
  /// Another raw-address upcast, taking and returning IntPtr so that it can be used before a
  /// wrapper exists.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORSpriteDirector_SWIGUpcast")]
  public static extern IntPtr BRATETORSpriteDirector_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// Sprite quad vertices have two uint colour fields and two struct fields, position and quad
  /// coordinates. The struct fields come back as addresses and are set from another wrapper's
  /// handle.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORSpriteQuadVertex_m_uiFillColor_get")]
  public static extern uint BRATETORSpriteQuadVertex_m_uiFillColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORSpriteQuadVertex_m_uiFillColor_set")]
  public static extern void BRATETORSpriteQuadVertex_m_uiFillColor_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORSpriteQuadVertex_m_uiStrokeColor_get")]
  public static extern uint BRATETORSpriteQuadVertex_m_uiStrokeColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORSpriteQuadVertex_m_uiStrokeColor_set")]
  public static extern void BRATETORSpriteQuadVertex_m_uiStrokeColor_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORSpriteQuadVertex_m_vPosition_get")]
  public static extern IntPtr BRATETORSpriteQuadVertex_m_vPosition_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORSpriteQuadVertex_m_vPosition_set")]
  public static extern void BRATETORSpriteQuadVertex_m_vPosition_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORSpriteQuadVertex_m_vQuadCoords_get")]
  public static extern IntPtr BRATETORSpriteQuadVertex_m_vQuadCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORSpriteQuadVertex_m_vQuadCoords_set")]
  public static extern void BRATETORSpriteQuadVertex_m_vQuadCoords_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Same pattern as the quad vertex without the quad-coordinate field: two uint colours, plus a
  /// position read as an address and set by handle.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORSpriteVertex_m_uiFillColor_get")]
  public static extern uint BRATETORSpriteVertex_m_uiFillColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORSpriteVertex_m_uiFillColor_set")]
  public static extern void BRATETORSpriteVertex_m_uiFillColor_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORSpriteVertex_m_uiStrokeColor_get")]
  public static extern uint BRATETORSpriteVertex_m_uiStrokeColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORSpriteVertex_m_uiStrokeColor_set")]
  public static extern void BRATETORSpriteVertex_m_uiStrokeColor_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORSpriteVertex_m_vPosition_get")]
  public static extern IntPtr BRATETORSpriteVertex_m_vPosition_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORSpriteVertex_m_vPosition_set")]
  public static extern void BRATETORSpriteVertex_m_vPosition_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The UV rectangle comes back as a raw address, not as numbers, so reading it means wrapping
  /// that address.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORSprite_GetUVRect")]
  public static extern IntPtr BRATETORSprite_GetUVRect(HandleRef arg0);
  /// <summary>
  /// Same raw-address upcast shape as the sprite director's, taking and returning IntPtr.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORTextureBrushDirector_SWIGUpcast")]
  public static extern IntPtr BRATETORTextureBrushDirector_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// The mapping mode comes back, and the sampler mode goes in, as a plain int; managed enum values
  /// need a cast at the call site.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORTextureBrush_GetMappingMode")]
  public static extern int BRATETORTextureBrush_GetMappingMode(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORTextureBrush_GetTexture")]
  public static extern IntPtr BRATETORTextureBrush_GetTexture(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORTextureBrush_SetSamplerMode")]
  public static extern void BRATETORTextureBrush_SetSamplerMode(HandleRef arg0, int arg1);
  /// <summary>
  /// Apply and Pop take only the transform handle and return nothing, so they have identical
  /// signatures and swapping them still compiles.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORVertexTransform_ApplyTransform")]
  public static extern void BRATETORVertexTransform_ApplyTransform(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORVertexTransform_PopTransform")]
  public static extern void BRATETORVertexTransform_PopTransform(HandleRef arg0);
  /// <summary>
  /// The axis-swap flag is a 4-byte BOOL under default marshalling in both directions.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORVertexTransform_m_bSwapAxis_get")]
  public static extern bool BRATETORVertexTransform_m_bSwapAxis_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORVertexTransform_m_bSwapAxis_set")]
  public static extern void BRATETORVertexTransform_m_bSwapAxis_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// The processor arguments have seven fields, each with its own getter and setter export, so
  /// filling all of them takes seven separate native calls.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXySpriteVertexProcessorArgs_m_bForceShaderMethod_get")]
  public static extern bool BRATETORXySpriteVertexProcessorArgs_m_bForceShaderMethod_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXySpriteVertexProcessorArgs_m_bForceShaderMethod_set")]
  public static extern void BRATETORXySpriteVertexProcessorArgs_m_bForceShaderMethod_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXySpriteVertexProcessorArgs_m_bVerticalChart_get")]
  public static extern bool BRATETORXySpriteVertexProcessorArgs_m_bVerticalChart_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXySpriteVertexProcessorArgs_m_bVerticalChart_set")]
  public static extern void BRATETORXySpriteVertexProcessorArgs_m_bVerticalChart_set(HandleRef arg0, bool arg1);
  /// <summary>
  /// Num and StartOffset are signed ints, unlike the uint counts of the mapped vertex data, so a
  /// negative value reaches the native side as is: a start offset of -1 arrives as -1, not as
  /// 4,294,967,295.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXySpriteVertexProcessorArgs_m_iNum_get")]
  public static extern int BRATETORXySpriteVertexProcessorArgs_m_iNum_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXySpriteVertexProcessorArgs_m_iNum_set")]
  public static extern void BRATETORXySpriteVertexProcessorArgs_m_iNum_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXySpriteVertexProcessorArgs_m_iStartOffset_get")]
  public static extern int BRATETORXySpriteVertexProcessorArgs_m_iStartOffset_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXySpriteVertexProcessorArgs_m_iStartOffset_set")]
  public static extern void BRATETORXySpriteVertexProcessorArgs_m_iStartOffset_set(HandleRef arg0, int arg1);
  /// <summary>
  /// XCalc and YCalc follow the pointer-field pattern: read back as a raw address, written by
  /// handle, with the passed wrapper reachable only during the call.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXySpriteVertexProcessorArgs_m_pXCalc_get")]
  public static extern IntPtr BRATETORXySpriteVertexProcessorArgs_m_pXCalc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXySpriteVertexProcessorArgs_m_pXCalc_set")]
  public static extern void BRATETORXySpriteVertexProcessorArgs_m_pXCalc_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXySpriteVertexProcessorArgs_m_pYCalc_get")]
  public static extern IntPtr BRATETORXySpriteVertexProcessorArgs_m_pYCalc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXySpriteVertexProcessorArgs_m_pYCalc_set")]
  public static extern void BRATETORXySpriteVertexProcessorArgs_m_pYCalc_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The default colour is a raw uint in both directions.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXySpriteVertexProcessorArgs_m_uiColorDefault_get")]
  public static extern uint BRATETORXySpriteVertexProcessorArgs_m_uiColorDefault_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXySpriteVertexProcessorArgs_m_uiColorDefault_set")]
  public static extern void BRATETORXySpriteVertexProcessorArgs_m_uiColorDefault_set(HandleRef arg0, uint arg1);
  /// <summary>
  /// Three objects go by handle and stay reachable until the call returns; an int and a uint follow
  /// by value, so a count held in one managed type needs a cast for the other.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="BRATETORXySpriteVertexProcessor_InterleaveVerticesAvx")]
  public static extern void BRATETORXySpriteVertexProcessor_InterleaveVerticesAvx(HandleRef arg0, HandleRef arg1, HandleRef arg2, int arg3, uint arg4);
  /// <summary>
  /// Both objects go by handle, and the result comes back as a raw address with no ownership
  /// attached.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilityTester_FindOptimalAdapter")]
  public static extern IntPtr GpuCapabilityTester_FindOptimalAdapter(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// The four output flags, console, debug, file and string, each have a bool getter and setter
  /// that use default 4-byte BOOL marshalling.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilityTester_GetOutputToConsole")]
  public static extern bool GpuCapabilityTester_GetOutputToConsole(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilityTester_GetOutputToDebug")]
  public static extern bool GpuCapabilityTester_GetOutputToDebug(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilityTester_GetOutputToFile")]
  public static extern bool GpuCapabilityTester_GetOutputToFile(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilityTester_GetOutputToString")]
  public static extern bool GpuCapabilityTester_GetOutputToString(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilityTester_SetOutputToConsole")]
  public static extern void GpuCapabilityTester_SetOutputToConsole(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilityTester_SetOutputToDebug")]
  public static extern void GpuCapabilityTester_SetOutputToDebug(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilityTester_SetOutputToFile")]
  public static extern void GpuCapabilityTester_SetOutputToFile(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="GpuCapabilityTester_SetOutputToString")]
  public static extern void GpuCapabilityTester_SetOutputToString(HandleRef arg0, bool arg1);
  /// <summary>
  /// The enable flags on the SELLAVEX descriptors are declared as sbyte, a single signed byte, not
  /// as bool. The marshaller passes the number unchanged, so a managed caller handles the raw byte
  /// value, and any value from -128 to 127 passes the managed side.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXBlendDescriptor_AlphaToCoverageEnable_get")]
  public static extern sbyte SELLAVEXBlendDescriptor_AlphaToCoverageEnable_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXBlendDescriptor_AlphaToCoverageEnable_set")]
  public static extern void SELLAVEXBlendDescriptor_AlphaToCoverageEnable_set(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXBlendDescriptor_IndependentBlendEnable_get")]
  public static extern sbyte SELLAVEXBlendDescriptor_IndependentBlendEnable_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXBlendDescriptor_IndependentBlendEnable_set")]
  public static extern void SELLAVEXBlendDescriptor_IndependentBlendEnable_set(HandleRef arg0, sbyte arg1);
  /// <summary>
  /// RenderTarget is a struct-typed field: read as an address, written from another wrapper's
  /// handle.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXBlendDescriptor_RenderTarget_get")]
  public static extern IntPtr SELLAVEXBlendDescriptor_RenderTarget_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXBlendDescriptor_RenderTarget_set")]
  public static extern void SELLAVEXBlendDescriptor_RenderTarget_set(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// BackFace and FrontFace follow the struct-field pattern: get returns an address, and set takes
  /// a handle.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilDescriptor_BackFace_get")]
  public static extern IntPtr SELLAVEXDepthStencilDescriptor_BackFace_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilDescriptor_BackFace_set")]
  public static extern void SELLAVEXDepthStencilDescriptor_BackFace_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilDescriptor_DepthEnable_get")]
  public static extern sbyte SELLAVEXDepthStencilDescriptor_DepthEnable_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilDescriptor_DepthEnable_set")]
  public static extern void SELLAVEXDepthStencilDescriptor_DepthEnable_set(HandleRef arg0, sbyte arg1);
  /// <summary>
  /// DepthFunc and DepthWriteMask are plain ints, while the stencil masks below are bytes, so the
  /// two kinds of mask need different managed types.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilDescriptor_DepthFunc_get")]
  public static extern int SELLAVEXDepthStencilDescriptor_DepthFunc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilDescriptor_DepthFunc_set")]
  public static extern void SELLAVEXDepthStencilDescriptor_DepthFunc_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilDescriptor_DepthWriteMask_get")]
  public static extern int SELLAVEXDepthStencilDescriptor_DepthWriteMask_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilDescriptor_DepthWriteMask_set")]
  public static extern void SELLAVEXDepthStencilDescriptor_DepthWriteMask_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilDescriptor_FrontFace_get")]
  public static extern IntPtr SELLAVEXDepthStencilDescriptor_FrontFace_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilDescriptor_FrontFace_set")]
  public static extern void SELLAVEXDepthStencilDescriptor_FrontFace_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilDescriptor_StencilEnable_get")]
  public static extern sbyte SELLAVEXDepthStencilDescriptor_StencilEnable_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilDescriptor_StencilEnable_set")]
  public static extern void SELLAVEXDepthStencilDescriptor_StencilEnable_set(HandleRef arg0, sbyte arg1);
  /// <summary>
  /// The stencil read and write masks are byte, unsigned 0 to 255. A managed int has to be narrowed
  /// first, and an unchecked cast turns 256 into 0.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilDescriptor_StencilReadMask_get")]
  public static extern byte SELLAVEXDepthStencilDescriptor_StencilReadMask_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilDescriptor_StencilReadMask_set")]
  public static extern void SELLAVEXDepthStencilDescriptor_StencilReadMask_set(HandleRef arg0, byte arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilDescriptor_StencilWriteMask_get")]
  public static extern byte SELLAVEXDepthStencilDescriptor_StencilWriteMask_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilDescriptor_StencilWriteMask_set")]
  public static extern void SELLAVEXDepthStencilDescriptor_StencilWriteMask_set(HandleRef arg0, byte arg1);
  /// <summary>
  /// The four stencil operation fields are ints, each with its own getter and setter, so a full
  /// operation descriptor takes eight entries.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilOpDescriptor_StencilDepthFailOp_get")]
  public static extern int SELLAVEXDepthStencilOpDescriptor_StencilDepthFailOp_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilOpDescriptor_StencilDepthFailOp_set")]
  public static extern void SELLAVEXDepthStencilOpDescriptor_StencilDepthFailOp_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilOpDescriptor_StencilFailOp_get")]
  public static extern int SELLAVEXDepthStencilOpDescriptor_StencilFailOp_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilOpDescriptor_StencilFailOp_set")]
  public static extern void SELLAVEXDepthStencilOpDescriptor_StencilFailOp_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilOpDescriptor_StencilFunc_get")]
  public static extern int SELLAVEXDepthStencilOpDescriptor_StencilFunc_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilOpDescriptor_StencilFunc_set")]
  public static extern void SELLAVEXDepthStencilOpDescriptor_StencilFunc_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilOpDescriptor_StencilPassOp_get")]
  public static extern int SELLAVEXDepthStencilOpDescriptor_StencilPassOp_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXDepthStencilOpDescriptor_StencilPassOp_set")]
  public static extern void SELLAVEXDepthStencilOpDescriptor_StencilPassOp_set(HandleRef arg0, int arg1);
  /// <summary>
  /// The rasterizer mixes field types: enable flags as sbyte, cull and fill modes and DepthBias as
  /// int, and the bias clamp, slope-scaled bias, line width and point size as float.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_AntialiasedLineEnable_get")]
  public static extern sbyte SELLAVEXRasterizerDescriptor_AntialiasedLineEnable_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_AntialiasedLineEnable_set")]
  public static extern void SELLAVEXRasterizerDescriptor_AntialiasedLineEnable_set(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_CullMode_get")]
  public static extern int SELLAVEXRasterizerDescriptor_CullMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_CullMode_set")]
  public static extern void SELLAVEXRasterizerDescriptor_CullMode_set(HandleRef arg0, int arg1);
  /// <summary>
  /// DepthBias is an int, while DepthBiasClamp and SlopeScaledDepthBias are floats, so the same
  /// setting family takes two numeric types.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_DepthBiasClamp_get")]
  public static extern float SELLAVEXRasterizerDescriptor_DepthBiasClamp_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_DepthBiasClamp_set")]
  public static extern void SELLAVEXRasterizerDescriptor_DepthBiasClamp_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_DepthBias_get")]
  public static extern int SELLAVEXRasterizerDescriptor_DepthBias_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_DepthBias_set")]
  public static extern void SELLAVEXRasterizerDescriptor_DepthBias_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_DepthClipEnable_get")]
  public static extern sbyte SELLAVEXRasterizerDescriptor_DepthClipEnable_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_DepthClipEnable_set")]
  public static extern void SELLAVEXRasterizerDescriptor_DepthClipEnable_set(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_FillMode_get")]
  public static extern int SELLAVEXRasterizerDescriptor_FillMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_FillMode_set")]
  public static extern void SELLAVEXRasterizerDescriptor_FillMode_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_FrontIsCounterClockwise_get")]
  public static extern sbyte SELLAVEXRasterizerDescriptor_FrontIsCounterClockwise_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_FrontIsCounterClockwise_set")]
  public static extern void SELLAVEXRasterizerDescriptor_FrontIsCounterClockwise_set(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_LineWidth_get")]
  public static extern float SELLAVEXRasterizerDescriptor_LineWidth_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_LineWidth_set")]
  public static extern void SELLAVEXRasterizerDescriptor_LineWidth_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_MultisampleEnable_get")]
  public static extern sbyte SELLAVEXRasterizerDescriptor_MultisampleEnable_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_MultisampleEnable_set")]
  public static extern void SELLAVEXRasterizerDescriptor_MultisampleEnable_set(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_PointSize_get")]
  public static extern float SELLAVEXRasterizerDescriptor_PointSize_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_PointSize_set")]
  public static extern void SELLAVEXRasterizerDescriptor_PointSize_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_ScissorEnable_get")]
  public static extern sbyte SELLAVEXRasterizerDescriptor_ScissorEnable_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_ScissorEnable_set")]
  public static extern void SELLAVEXRasterizerDescriptor_ScissorEnable_set(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_SlopeScaledDepthBias_get")]
  public static extern float SELLAVEXRasterizerDescriptor_SlopeScaledDepthBias_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRasterizerDescriptor_SlopeScaledDepthBias_set")]
  public static extern void SELLAVEXRasterizerDescriptor_SlopeScaledDepthBias_set(HandleRef arg0, float arg1);
  /// <summary>
  /// BlendEnable uses the sbyte flag form of the other descriptors; the blend factors and
  /// operations below are ints.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_BlendEnable_get")]
  public static extern sbyte SELLAVEXRenderTargetBlendDescriptor_BlendEnable_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_BlendEnable_set")]
  public static extern void SELLAVEXRenderTargetBlendDescriptor_BlendEnable_set(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_BlendOpAlpha_get")]
  public static extern int SELLAVEXRenderTargetBlendDescriptor_BlendOpAlpha_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_BlendOpAlpha_set")]
  public static extern void SELLAVEXRenderTargetBlendDescriptor_BlendOpAlpha_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_BlendOp_get")]
  public static extern int SELLAVEXRenderTargetBlendDescriptor_BlendOp_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_BlendOp_set")]
  public static extern void SELLAVEXRenderTargetBlendDescriptor_BlendOp_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_DestBlendAlpha_get")]
  public static extern int SELLAVEXRenderTargetBlendDescriptor_DestBlendAlpha_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_DestBlendAlpha_set")]
  public static extern void SELLAVEXRenderTargetBlendDescriptor_DestBlendAlpha_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_DestBlend_get")]
  public static extern int SELLAVEXRenderTargetBlendDescriptor_DestBlend_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_DestBlend_set")]
  public static extern void SELLAVEXRenderTargetBlendDescriptor_DestBlend_set(HandleRef arg0, int arg1);
  /// <summary>
  /// The write mask is an unsigned byte from 0 to 255, passed and returned unchanged.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_RenderTargetWriteMask_get")]
  public static extern byte SELLAVEXRenderTargetBlendDescriptor_RenderTargetWriteMask_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_RenderTargetWriteMask_set")]
  public static extern void SELLAVEXRenderTargetBlendDescriptor_RenderTargetWriteMask_set(HandleRef arg0, byte arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_SrcBlendAlpha_get")]
  public static extern int SELLAVEXRenderTargetBlendDescriptor_SrcBlendAlpha_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_SrcBlendAlpha_set")]
  public static extern void SELLAVEXRenderTargetBlendDescriptor_SrcBlendAlpha_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_SrcBlend_get")]
  public static extern int SELLAVEXRenderTargetBlendDescriptor_SrcBlend_get(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_SrcBlend_set")]
  public static extern void SELLAVEXRenderTargetBlendDescriptor_SrcBlend_set(HandleRef arg0, int arg1);
  /// <summary>
  /// Aquire is exported three times, each form dropping one trailing argument: string, int and
  /// bool; then string and int; then string alone. No CharSet is given, so the string uses the
  /// default Ansi marshalling, and null arrives as a null pointer.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_Aquire__SWIG_0")]
  public static extern IntPtr SELLAVEXTextureManager_Aquire__SWIG_0(HandleRef arg0, string arg1, int arg2, bool arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_Aquire__SWIG_1")]
  public static extern IntPtr SELLAVEXTextureManager_Aquire__SWIG_1(HandleRef arg0, string arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_Aquire__SWIG_2")]
  public static extern IntPtr SELLAVEXTextureManager_Aquire__SWIG_2(HandleRef arg0, string arg1);
  /// <summary>
  /// Returns void: the two uints go by value and the two trailing objects by handle.
  /// EncodeFloatsIntoRGBA below has the same shape with one more handle.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_CalculatePackedFloatParams")]
  public static extern void SELLAVEXTextureManager_CalculatePackedFloatParams(HandleRef arg0, uint arg1, uint arg2, HandleRef arg3, HandleRef arg4);
  /// <summary>
  /// The two Create3DTexture exports share three uints and a bool, then differ: __SWIG_0 ends with
  /// an Ansi string, __SWIG_1 with an int and a handle.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_Create3DTexture__SWIG_0")]
  public static extern IntPtr SELLAVEXTextureManager_Create3DTexture__SWIG_0(HandleRef arg0, uint arg1, uint arg2, uint arg3, bool arg4, string arg5);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_Create3DTexture__SWIG_1")]
  public static extern IntPtr SELLAVEXTextureManager_Create3DTexture__SWIG_1(HandleRef arg0, uint arg1, uint arg2, uint arg3, bool arg4, int arg5, HandleRef arg6);
  /// <summary>
  /// The source object goes by handle, and the two uints and the bool by value; the new texture
  /// comes back as a raw address.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_CreateArrayTexture")]
  public static extern IntPtr SELLAVEXTextureManager_CreateArrayTexture(HandleRef arg0, HandleRef arg1, uint arg2, uint arg3, bool arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_CreateGradientTexture")]
  public static extern IntPtr SELLAVEXTextureManager_CreateGradientTexture(HandleRef arg0, uint arg1, bool arg2, HandleRef arg3);
  /// <summary>
  /// The heightmap create entries return a new texture address, while the matching Update entries
  /// further down return a bool through default 4-byte BOOL marshalling.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_CreateHeightmapOffsetsTexture")]
  public static extern IntPtr SELLAVEXTextureManager_CreateHeightmapOffsetsTexture(HandleRef arg0, uint arg1, uint arg2, HandleRef arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_CreateHeightmapTexture")]
  public static extern IntPtr SELLAVEXTextureManager_CreateHeightmapTexture(HandleRef arg0, uint arg1, uint arg2, HandleRef arg3, HandleRef arg4);
  /// <summary>
  /// The two CreateInternalTexture exports take either an Ansi string or a handle followed by a
  /// uint.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_CreateInternalTexture__SWIG_0")]
  public static extern IntPtr SELLAVEXTextureManager_CreateInternalTexture__SWIG_0(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_CreateInternalTexture__SWIG_1")]
  public static extern IntPtr SELLAVEXTextureManager_CreateInternalTexture__SWIG_1(HandleRef arg0, HandleRef arg1, uint arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_EncodeFloatsIntoRGBA")]
  public static extern void SELLAVEXTextureManager_EncodeFloatsIntoRGBA(HandleRef arg0, uint arg1, uint arg2, HandleRef arg3, HandleRef arg4, HandleRef arg5);
  /// <summary>
  /// GetBlack, GetWhite and GetDefaultNormal take only the manager handle and return raw addresses
  /// with no ownership attached.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_GetBlack")]
  public static extern IntPtr SELLAVEXTextureManager_GetBlack(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_GetDefaultNormal")]
  public static extern IntPtr SELLAVEXTextureManager_GetDefaultNormal(HandleRef arg0);
  /// <summary>
  /// Takes no handle, so the manager address it returns does not come from any managed wrapper.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_GetInstance")]
  public static extern IntPtr SELLAVEXTextureManager_GetInstance();
  /// <summary>
  /// The queue length is a uint, 0 to 4,294,967,295; casting it to int turns anything above
  /// 2,147,483,647 negative.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_GetQueueLength")]
  public static extern uint SELLAVEXTextureManager_GetQueueLength(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_GetWhite")]
  public static extern IntPtr SELLAVEXTextureManager_GetWhite(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_Update")]
  public static extern void SELLAVEXTextureManager_Update(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_UpdateHeightmapOffsetTexture")]
  public static extern bool SELLAVEXTextureManager_UpdateHeightmapOffsetTexture(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTextureManager_UpdateHeightmapTexture")]
  public static extern bool SELLAVEXTextureManager_UpdateHeightmapTexture(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3);
  /// <summary>
  /// The pixel data goes as a raw IntPtr, not as a handle or array, so memory behind that address
  /// has to stay valid and unmoved until the call returns. The bool result uses default BOOL
  /// marshalling.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTexture_Create")]
  public static extern bool SELLAVEXTexture_Create(HandleRef arg0, uint arg1, uint arg2, int arg3, int arg4, IntPtr arg5, bool arg6);
  /// <summary>
  /// Width and height come back as uint, so their product in uint arithmetic can overflow: 70,000
  /// by 70,000 is 4,900,000,000, which wraps past 4,294,967,295 unless widened to ulong first.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTexture_GetHeight")]
  public static extern uint SELLAVEXTexture_GetHeight(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="SELLAVEXTexture_GetWidth")]
  public static extern uint SELLAVEXTexture_GetWidth(HandleRef arg0);
  /// <summary>
  /// The Vectord entries mirror a list API over a native vector of doubles. Indices and counts go
  /// in as int, while size and capacity come back as uint, so a size above 2,147,483,647 cannot
  /// serve as an int index.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_Add")]
  public static extern void Vectord_Add(HandleRef arg0, double arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_AddRange")]
  public static extern void Vectord_AddRange(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_Clear")]
  public static extern void Vectord_Clear(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_Contains")]
  public static extern bool Vectord_Contains(HandleRef arg0, double arg1);
  /// <summary>
  /// GetRange and Repeat return a native vector as a raw address; whether the wrapper around it
  /// deletes it is set by cMemoryOwn where it is wrapped.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_GetRange")]
  public static extern IntPtr Vectord_GetRange(HandleRef arg0, int arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_IndexOf")]
  public static extern int Vectord_IndexOf(HandleRef arg0, double arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_Insert")]
  public static extern void Vectord_Insert(HandleRef arg0, int arg1, double arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_InsertRange")]
  public static extern void Vectord_InsertRange(HandleRef arg0, int arg1, HandleRef arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_LastIndexOf")]
  public static extern int Vectord_LastIndexOf(HandleRef arg0, double arg1);
  /// <summary>
  /// Remove reports its outcome as a 4-byte BOOL under default marshalling.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_Remove")]
  public static extern bool Vectord_Remove(HandleRef arg0, double arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_RemoveAt")]
  public static extern void Vectord_RemoveAt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_RemoveRange")]
  public static extern void Vectord_RemoveRange(HandleRef arg0, int arg1, int arg2);
  /// <summary>
  /// Repeat takes no vector handle: the value and the count go by value, and a new vector address
  /// comes back.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_Repeat")]
  public static extern IntPtr Vectord_Repeat(double arg0, int arg1);
  /// <summary>
  /// Reverse__SWIG_0 takes only the handle, while Reverse__SWIG_1 adds two int arguments passed by
  /// value.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_Reverse__SWIG_0")]
  public static extern void Vectord_Reverse__SWIG_0(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_Reverse__SWIG_1")]
  public static extern void Vectord_Reverse__SWIG_1(HandleRef arg0, int arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_SetRange")]
  public static extern void Vectord_SetRange(HandleRef arg0, int arg1, HandleRef arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_capacity")]
  public static extern uint Vectord_capacity(HandleRef arg0);
  /// <summary>
  /// getitem and getitemcopy share one signature, an int index in and a double out, and the managed
  /// side does no bounds check on the index.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_getitem")]
  public static extern double Vectord_getitem(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_getitemcopy")]
  public static extern double Vectord_getitemcopy(HandleRef arg0, int arg1);
  /// <summary>
  /// reserve takes a uint, so a negative int cast unchecked to it becomes a very large request: -1
  /// turns into 4,294,967,295.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_reserve")]
  public static extern void Vectord_reserve(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_setitem")]
  public static extern void Vectord_setitem(HandleRef arg0, int arg1, double arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectord_size")]
  public static extern uint Vectord_size(HandleRef arg0);
  /// <summary>
  /// Vectorf, Vectori and Vectorui export only Add, Clear and size, plus getitem for Vectorf, and
  /// their size returns int, not uint as for Vectord and Vectorul.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorf_Add")]
  public static extern void Vectorf_Add(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorf_Clear")]
  public static extern void Vectorf_Clear(HandleRef arg0);
  /// <summary>
  /// The int index is passed unchanged; a negative value is not caught on the managed side.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorf_getitem")]
  public static extern float Vectorf_getitem(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorf_size")]
  public static extern int Vectorf_size(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectori_Add")]
  public static extern void Vectori_Add(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectori_Clear")]
  public static extern void Vectori_Clear(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectori_size")]
  public static extern int Vectori_size(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorui_Add")]
  public static extern void Vectorui_Add(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorui_Clear")]
  public static extern void Vectorui_Clear(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorui_size")]
  public static extern int Vectorui_size(HandleRef arg0);
  /// <summary>
  /// Vectorul repeats the Vectord list API with ulong elements, which are 64 bits in every process,
  /// unlike IntPtr.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_Add")]
  public static extern void Vectorul_Add(HandleRef arg0, ulong arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_AddRange")]
  public static extern void Vectorul_AddRange(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_Clear")]
  public static extern void Vectorul_Clear(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_Contains")]
  public static extern bool Vectorul_Contains(HandleRef arg0, ulong arg1);
  /// <summary>
  /// As with Vectord, GetRange and Repeat return a new native vector as a raw address, and indices
  /// and counts are ints.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_GetRange")]
  public static extern IntPtr Vectorul_GetRange(HandleRef arg0, int arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_IndexOf")]
  public static extern int Vectorul_IndexOf(HandleRef arg0, ulong arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_Insert")]
  public static extern void Vectorul_Insert(HandleRef arg0, int arg1, ulong arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_InsertRange")]
  public static extern void Vectorul_InsertRange(HandleRef arg0, int arg1, HandleRef arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_LastIndexOf")]
  public static extern int Vectorul_LastIndexOf(HandleRef arg0, ulong arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_Remove")]
  public static extern bool Vectorul_Remove(HandleRef arg0, ulong arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_RemoveAt")]
  public static extern void Vectorul_RemoveAt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_RemoveRange")]
  public static extern void Vectorul_RemoveRange(HandleRef arg0, int arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_Repeat")]
  public static extern IntPtr Vectorul_Repeat(ulong arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_Reverse__SWIG_0")]
  public static extern void Vectorul_Reverse__SWIG_0(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_Reverse__SWIG_1")]
  public static extern void Vectorul_Reverse__SWIG_1(HandleRef arg0, int arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_SetRange")]
  public static extern void Vectorul_SetRange(HandleRef arg0, int arg1, HandleRef arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_capacity")]
  public static extern uint Vectorul_capacity(HandleRef arg0);
  /// <summary>
  /// getitem and getitemcopy take an int index and return the ulong by value; size and capacity
  /// remain uint.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_getitem")]
  public static extern ulong Vectorul_getitem(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_getitemcopy")]
  public static extern ulong Vectorul_getitemcopy(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_reserve")]
  public static extern void Vectorul_reserve(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_setitem")]
  public static extern void Vectorul_setitem(HandleRef arg0, int arg1, ulong arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="Vectorul_size")]
  public static extern uint Vectorul_size(HandleRef arg0);
  /// <summary>
  /// The delete_ entries are what wrappers call to release an owned native object. The Dispose
  /// methods in this document call theirs only while swigCMemOwn is true, clear it first and then
  /// zero their handle, so those wrappers do not pass the same address here twice.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETOR2DCallbacks")]
  public static extern void delete_BRATETOR2DCallbacks(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORCandleVertex")]
  public static extern void delete_BRATETORCandleVertex(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORColorTextureVertex")]
  public static extern void delete_BRATETORColorTextureVertex(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORColumnVertex")]
  public static extern void delete_BRATETORColumnVertex(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORFrameRenderer2D")]
  public static extern void delete_BRATETORFrameRenderer2D(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORImmediateDraw2D")]
  public static extern void delete_BRATETORImmediateDraw2D(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORMappedVertexData")]
  public static extern void delete_BRATETORMappedVertexData(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORPalette")]
  public static extern void delete_BRATETORPalette(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORPaletteColorProvider")]
  public static extern void delete_BRATETORPaletteColorProvider(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORPen")]
  public static extern void delete_BRATETORPen(HandleRef arg0);
  /// <summary>
  /// Called from BRATETORSeriesDrawingProvider.Dispose inside lock(this), and only while that
  /// wrapper owns the native object.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORSeriesDrawingProvider")]
  public static extern void delete_BRATETORSeriesDrawingProvider(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORSprite")]
  public static extern void delete_BRATETORSprite(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORSpriteQuadVertex")]
  public static extern void delete_BRATETORSpriteQuadVertex(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORSpriteVertex")]
  public static extern void delete_BRATETORSpriteVertex(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORTextureBrush")]
  public static extern void delete_BRATETORTextureBrush(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORVertexTransform")]
  public static extern void delete_BRATETORVertexTransform(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORXySpriteVertexProcessor")]
  public static extern void delete_BRATETORXySpriteVertexProcessor(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_BRATETORXySpriteVertexProcessorArgs")]
  public static extern void delete_BRATETORXySpriteVertexProcessorArgs(HandleRef arg0);
  /// <summary>
  /// Called from DiscontinuousCalender.Dispose under the same rule: inside lock(this), and only
  /// while ownership is set.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="delete_DiscontinuousCalender")]
  public static extern void delete_DiscontinuousCalender(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_GpuCapabilityTester")]
  public static extern void delete_GpuCapabilityTester(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_NativeCoordinateScale")]
  public static extern void delete_NativeCoordinateScale(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXBlendDescriptor")]
  public static extern void delete_SELLAVEXBlendDescriptor(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXDepthStencilDescriptor")]
  public static extern void delete_SELLAVEXDepthStencilDescriptor(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXDepthStencilOpDescriptor")]
  public static extern void delete_SELLAVEXDepthStencilOpDescriptor(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXRasterizerDescriptor")]
  public static extern void delete_SELLAVEXRasterizerDescriptor(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXRenderTargetBlendDescriptor")]
  public static extern void delete_SELLAVEXRenderTargetBlendDescriptor(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXRenderingPipeline")]
  public static extern void delete_SELLAVEXRenderingPipeline(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXTexture")]
  public static extern void delete_SELLAVEXTexture(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_SELLAVEXTextureManager")]
  public static extern void delete_SELLAVEXTextureManager(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_VectorCTVertex")]
  public static extern void delete_VectorCTVertex(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_VectorCVertex")]
  public static extern void delete_VectorCVertex(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_VectorTsrv4")]
  public static extern void delete_VectorTsrv4(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_Vectord")]
  public static extern void delete_Vectord(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_Vectorf")]
  public static extern void delete_Vectorf(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_Vectori")]
  public static extern void delete_Vectori(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_Vectorui")]
  public static extern void delete_Vectorui(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="delete_Vectorul")]
  public static extern void delete_Vectorul(HandleRef arg0);
  /// <summary>
  /// The new_ entries return the native object's address as IntPtr. A wrapper built with cMemoryOwn
  /// true, as the public constructors of BRATETORSettings2D and BRATETORSolidBrush do with their
  /// own imports, later passes it to the matching delete_.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETOR2DCallbacks")]
  public static extern IntPtr new_BRATETOR2DCallbacks();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORCandleVertex")]
  public static extern IntPtr new_BRATETORCandleVertex();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORColumnVertex")]
  public static extern IntPtr new_BRATETORColumnVertex();
  /// <summary>
  /// The no-argument constructor is exported without a suffix, while the two-float form carries
  /// __SWIG_1.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORColumnVertex__SWIG_1")]
  public static extern IntPtr new_BRATETORColumnVertex__SWIG_1(float arg0, float arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORFrameRenderer2D__SWIG_0")]
  public static extern IntPtr new_BRATETORFrameRenderer2D__SWIG_0();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORImmediateDraw2D")]
  public static extern IntPtr new_BRATETORImmediateDraw2D();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORMappedVertexData")]
  public static extern IntPtr new_BRATETORMappedVertexData();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORPaletteColorProvider")]
  public static extern IntPtr new_BRATETORPaletteColorProvider();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORPalette__SWIG_0")]
  public static extern IntPtr new_BRATETORPalette__SWIG_0();
  /// <summary>
  /// The first argument is a raw address, not a handle or array, so the memory it points to has to
  /// stay valid for the call; __SWIG_2 drops the trailing int.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORPalette__SWIG_1")]
  public static extern IntPtr new_BRATETORPalette__SWIG_1(IntPtr arg0, uint arg1, int arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORPalette__SWIG_2")]
  public static extern IntPtr new_BRATETORPalette__SWIG_2(IntPtr arg0, uint arg1);
  /// <summary>
  /// __SWIG_1 and __SWIG_2 have identical managed signatures but different exports, so only the
  /// entry point name selects between them.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORPen__SWIG_0")]
  public static extern IntPtr new_BRATETORPen__SWIG_0(uint arg0, float arg1, bool arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORPen__SWIG_1")]
  public static extern IntPtr new_BRATETORPen__SWIG_1(uint arg0, float arg1, bool arg2, bool arg3, HandleRef arg4, int arg5);
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORPen__SWIG_2")]
  public static extern IntPtr new_BRATETORPen__SWIG_2(uint arg0, float arg1, bool arg2, bool arg3, HandleRef arg4, int arg5);
  /// <summary>
  /// new_BRATETORSprite takes two handles, while __SWIG_1 and __SWIG_2 take a raw address, two
  /// uints and a handle, with __SWIG_1 adding an int.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORSprite")]
  public static extern IntPtr new_BRATETORSprite(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORSpriteQuadVertex__SWIG_0")]
  public static extern IntPtr new_BRATETORSpriteQuadVertex__SWIG_0();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORSpriteQuadVertex__SWIG_1")]
  public static extern IntPtr new_BRATETORSpriteQuadVertex__SWIG_1(float arg0, float arg1, uint arg2, uint arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORSpriteVertex__SWIG_0")]
  public static extern IntPtr new_BRATETORSpriteVertex__SWIG_0();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORSpriteVertex__SWIG_1")]
  public static extern IntPtr new_BRATETORSpriteVertex__SWIG_1(float arg0, float arg1, uint arg2, uint arg3);
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORSprite__SWIG_1")]
  public static extern IntPtr new_BRATETORSprite__SWIG_1(IntPtr arg0, uint arg1, uint arg2, HandleRef arg3, int arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORSprite__SWIG_2")]
  public static extern IntPtr new_BRATETORSprite__SWIG_2(IntPtr arg0, uint arg1, uint arg2, HandleRef arg3);
  /// <summary>
  /// __SWIG_0 to __SWIG_2 start from a handle and drop one trailing argument at a time; __SWIG_3
  /// and __SWIG_4 start from a raw address, two uints, an int and a float, with __SWIG_3 adding a
  /// final int.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORTextureBrush__SWIG_0")]
  public static extern IntPtr new_BRATETORTextureBrush__SWIG_0(HandleRef arg0, int arg1, float arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORTextureBrush__SWIG_1")]
  public static extern IntPtr new_BRATETORTextureBrush__SWIG_1(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORTextureBrush__SWIG_2")]
  public static extern IntPtr new_BRATETORTextureBrush__SWIG_2(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORTextureBrush__SWIG_3")]
  public static extern IntPtr new_BRATETORTextureBrush__SWIG_3(IntPtr arg0, uint arg1, uint arg2, int arg3, float arg4, int arg5);
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORTextureBrush__SWIG_4")]
  public static extern IntPtr new_BRATETORTextureBrush__SWIG_4(IntPtr arg0, uint arg1, uint arg2, int arg3, float arg4);
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORXySpriteVertexProcessor")]
  public static extern IntPtr new_BRATETORXySpriteVertexProcessor();
  [DllImport("BrateZaEngine2D", EntryPoint="new_BRATETORXySpriteVertexProcessorArgs")]
  public static extern IntPtr new_BRATETORXySpriteVertexProcessorArgs();
  /// <summary>
  /// The tester and descriptor constructors take no arguments, so their initial field values come
  /// from the native side and are changed afterwards through the field setters above.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_GpuCapabilityTester")]
  public static extern IntPtr new_GpuCapabilityTester();
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXBlendDescriptor")]
  public static extern IntPtr new_SELLAVEXBlendDescriptor();
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXDepthStencilDescriptor")]
  public static extern IntPtr new_SELLAVEXDepthStencilDescriptor();
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXDepthStencilOpDescriptor")]
  public static extern IntPtr new_SELLAVEXDepthStencilOpDescriptor();
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXRasterizerDescriptor")]
  public static extern IntPtr new_SELLAVEXRasterizerDescriptor();
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXRenderTargetBlendDescriptor")]
  public static extern IntPtr new_SELLAVEXRenderTargetBlendDescriptor();
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXTexture")]
  public static extern IntPtr new_SELLAVEXTexture();
  [DllImport("BrateZaEngine2D", EntryPoint="new_SELLAVEXTextureManager")]
  public static extern IntPtr new_SELLAVEXTextureManager();
  /// <summary>
  /// Three Vectord constructors: empty, from another vector passed by handle, or from an int passed
  /// by value.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_Vectord__SWIG_0")]
  public static extern IntPtr new_Vectord__SWIG_0();
  [DllImport("BrateZaEngine2D", EntryPoint="new_Vectord__SWIG_1")]
  public static extern IntPtr new_Vectord__SWIG_1(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="new_Vectord__SWIG_2")]
  public static extern IntPtr new_Vectord__SWIG_2(int arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="new_Vectorf")]
  public static extern IntPtr new_Vectorf();
  [DllImport("BrateZaEngine2D", EntryPoint="new_Vectori")]
  public static extern IntPtr new_Vectori();
  [DllImport("BrateZaEngine2D", EntryPoint="new_Vectorui")]
  public static extern IntPtr new_Vectorui();
  /// <summary>
  /// The Vectorul constructors mirror the Vectord ones: empty, from a handle, or from an int.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="new_Vectorul__SWIG_0")]
  public static extern IntPtr new_Vectorul__SWIG_0();
  [DllImport("BrateZaEngine2D", EntryPoint="new_Vectorul__SWIG_1")]
  public static extern IntPtr new_Vectorul__SWIG_1(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="new_Vectorul__SWIG_2")]
  public static extern IntPtr new_Vectorul__SWIG_2(int arg0);
  /// <summary>
  /// BRATETORRenderContext reads this once, in the static initializer of s_uiNeutralColor; it takes
  /// no arguments and returns a raw uint.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="pjw")]
  public static extern uint pjw();
  /// <summary>
  /// prn through prz share one shape, a single handle in and a raw address out, like the
  /// render-context getters; the wrapping call site supplies the managed type and the ownership
  /// flag.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="prn")]
  public static extern IntPtr prn(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="pro")]
  public static extern IntPtr pro(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="prp")]
  public static extern IntPtr prp(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="prq")]
  public static extern IntPtr prq(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="prr")]
  public static extern IntPtr prr(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="prs")]
  public static extern IntPtr prs(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="prt")]
  public static extern IntPtr prt(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="pru")]
  public static extern IntPtr pru(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="prv")]
  public static extern IntPtr prv(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="prw")]
  public static extern IntPtr prw(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="prx")]
  public static extern IntPtr prx(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="pry")]
  public static extern IntPtr pry(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="prz")]
  public static extern IntPtr prz(HandleRef arg0);
  /// <summary>
  /// From psa to pso the entries mostly alternate between a void call that passes two objects by
  /// handle and a call that returns an address from one handle.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="psa")]
  public static extern void psa(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="psb")]
  public static extern IntPtr psb(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="pse")]
  public static extern void pse(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="psf")]
  public static extern IntPtr psf(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="psg")]
  public static extern void psg(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="psh")]
  public static extern IntPtr psh(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="psi")]
  public static extern IntPtr psi(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="psj")]
  public static extern void psj(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="psk")]
  public static extern IntPtr psk(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="psl")]
  public static extern void psl(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="psm")]
  public static extern IntPtr psm(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="psn")]
  public static extern void psn(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="pso")]
  public static extern IntPtr pso(HandleRef arg0);
  /// <summary>
  /// psu and psw return an address after taking extra arguments by value, an int and a uint or a
  /// uint alone, while psv returns nothing.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="psu")]
  public static extern IntPtr psu(HandleRef arg0, int arg1, uint arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="psv")]
  public static extern void psv(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="psw")]
  public static extern IntPtr psw(HandleRef arg0, uint arg1);
  /// <summary>
  /// UnlockSpritesVertices calls this after its zero-handle check and tests the pending-exception
  /// state right after the call.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="psx")]
  public static extern void psx(HandleRef arg0);
  /// <summary>
  /// LockBandVertices passes its _uiCount here unchanged and wraps a nonzero result as non-owning
  /// BRATETORMappedVertexData; UnlockBandVertices calls psz.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="psy")]
  public static extern IntPtr psy(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="psz")]
  public static extern void psz(HandleRef arg0);
  /// <summary>
  /// pta and ptb serve LockRectVertices and UnlockRectVertices, with the same count and wrapping
  /// rules as psy.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="pta")]
  public static extern IntPtr pta(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="ptb")]
  public static extern void ptb(HandleRef arg0);
  /// <summary>
  /// ptc and ptd serve LockColumnVertices and UnlockColumnVertices.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ptc")]
  public static extern IntPtr ptc(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="ptd")]
  public static extern void ptd(HandleRef arg0);
  /// <summary>
  /// pte and ptf serve LockCandleVertices and UnlockCandleVertices.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="pte")]
  public static extern IntPtr pte(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine2D", EntryPoint="ptf")]
  public static extern void ptf(HandleRef arg0);
  /// <summary>
  /// CreateTextTextureColored passes the font key by handle, the text as an Ansi string under the
  /// default CharSet, and both colours as raw uints; a null string arrives as a null pointer.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ptg")]
  public static extern IntPtr ptg(HandleRef arg0, HandleRef arg1, string arg2, uint arg3, uint arg4);
  /// <summary>
  /// CreateTextTexture calls this with the same key and text as ptg, minus the two colours, and
  /// wraps the result as a non-owning texture.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="pth")]
  public static extern IntPtr pth(HandleRef arg0, HandleRef arg1, string arg2);
  /// <summary>
  /// CreateTextSprite calls this and wraps a nonzero result as a non-owning BRATETORSprite.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="pti")]
  public static extern IntPtr pti(HandleRef arg0, HandleRef arg1, string arg2);
  /// <summary>
  /// AquireFont passes the key by handle and wraps a nonzero address as a non-owning font; a zero
  /// address becomes null.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ptj")]
  public static extern IntPtr ptj(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Takes no arguments and returns a raw address, so nothing on the managed side selects which
  /// object comes back.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ptl")]
  public static extern IntPtr ptl();
  [DllImport("BrateZaEngine2D", EntryPoint="ptm")]
  public static extern void ptm(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="ptn")]
  public static extern void ptn(HandleRef arg0);
  [DllImport("BrateZaEngine2D", EntryPoint="pto")]
  public static extern void pto(HandleRef arg0, HandleRef arg1);
  /// <summary>
  /// Two uints go by value after the handle, so values above 2,147,483,647 need no sign handling
  /// here.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ptp")]
  public static extern void ptp(HandleRef arg0, uint arg1, uint arg2);
  [DllImport("BrateZaEngine2D", EntryPoint="ptq")]
  public static extern void ptq(HandleRef arg0);
  /// <summary>
  /// Like ptl, it takes no arguments and returns a raw address with no ownership attached.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="ptw")]
  public static extern IntPtr ptw();
  [DllImport("BrateZaEngine2D", EntryPoint="ptx")]
  public static extern void ptx(HandleRef arg0);
  /// <summary>
  /// Seven objects go by handle, and HandleRef keeps each of the seven wrappers reachable until the
  /// call returns.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="pty")]
  public static extern void pty(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4, HandleRef arg5, HandleRef arg6);
  /// <summary>
  /// Takes and returns a raw IntPtr, the same shape as the upcast entries, so it can run on an
  /// address that no wrapper holds yet.
  /// </summary>
  [DllImport("BrateZaEngine2D", EntryPoint="rbt")]
  public static extern IntPtr rbt(IntPtr arg0);
}

}
