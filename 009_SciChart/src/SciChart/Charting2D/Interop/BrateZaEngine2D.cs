/*
 * Gives static managed access to BrateZaEngine2D constants, global pointers, logging, vector
 * helpers and matrix inversion. Every member forwards to a static call on NativeBindings, then
 * checks ExceptionState for an exception recorded during that call and rethrows it on the calling
 * thread. Pointer results are wrapped in SWIG-style types whose second constructor argument, by
 * SWIG's convention, marks whether the wrapper owns the native memory. Because the first use of
 * NativeBindings runs its static constructor, native callbacks are registered before any of these
 * calls.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {
public class BrateZaEngine2D {
  /// <summary>
  /// The values come from calls made once when BrateZaEngine2D is first initialized, in textual
  /// order, so touching any static member of this class runs all of them first.
  /// </summary>
  public static readonly int NORMALIZED_BASE_INDEX = NativeBindings.och ();
  public static readonly int RESAMPLING_MODE_COUNT = NativeBindings.oci ();
  public static readonly int RESAMPLING_DATA_COUNT = NativeBindings.ocj ();
  public static readonly int SELLAVEX_VERTEXFORMAT_POSITION = NativeBindings.pyp ();
  public static readonly int SELLAVEX_VERTEXFORMAT_POSITION3D = NativeBindings.pyq ();
  public static readonly int SELLAVEX_VERTEXFORMAT_POSITION2D = NativeBindings.pyr ();
  public static readonly int SELLAVEX_VERTEXFORMAT_POSITION4D = NativeBindings.pys ();
  public static readonly int SELLAVEX_VERTEXFORMAT_TEXCOORD = NativeBindings.pyt ();
  public static readonly int SELLAVEX_VERTEXFORMAT_TEXCOORD0 = NativeBindings.pyu ();
  public static readonly int SELLAVEX_VERTEXFORMAT_TEXCOORD1 = NativeBindings.pyv ();
  public static readonly int SELLAVEX_VERTEXFORMAT_TEXCOORD2 = NativeBindings.pyw ();
  public static readonly int SELLAVEX_VERTEXFORMAT_TEXCOORD3 = NativeBindings.pyx ();
  public static readonly int SELLAVEX_VERTEXFORMAT_TEXCOORD4 = NativeBindings.pyy ();
  public static readonly int SELLAVEX_VERTEXFORMAT_TEXCOORD5 = NativeBindings.pyz ();
  public static readonly int SELLAVEX_VERTEXFORMAT_TEXCOORD6 = NativeBindings.pza ();
  public static readonly int SELLAVEX_VERTEXFORMAT_TEXCOORD7 = NativeBindings.pzb ();
  public static readonly int SELLAVEX_VERTEXFORMAT_NORMAL = NativeBindings.pzc ();
  public static readonly int SELLAVEX_VERTEXFORMAT_COLOR = NativeBindings.pzd ();
  public static readonly int SELLAVEX_BIND_STREAMOUT = NativeBindings.pze ();
  public static readonly int SELLAVEX_BIND_SHADERRRESOURCE = NativeBindings.pzf ();
  public static readonly int SELLAVEX_RENDERTARGETFLAGS_DEFAULT = NativeBindings.pzg ();
  public static readonly int SELLAVEX_RENDERTARGETFLAGS_CPU_READ = NativeBindings.pzh ();
  public static readonly int SELLAVEX_RENDERTARGETFLAGS_CPU_WRITE = NativeBindings.pzi ();
  public static readonly int SELLAVEX_CLEARFLAGS_COLOR = NativeBindings.pzl ();
  public static readonly int SELLAVEX_CLEARFLAGS_DEPTH = NativeBindings.pzm ();
  public static readonly int SELLAVEX_CLEARFLAGS_STENCIL = NativeBindings.pzn ();
  public static readonly int SELLAVEX_SHADERSTAGE_VERTEX = NativeBindings.qew ();
  public static readonly int SELLAVEX_SHADERSTAGE_HULL = NativeBindings.qex ();
  public static readonly int SELLAVEX_SHADERSTAGE_DOMAIN = NativeBindings.qey ();
  public static readonly int SELLAVEX_SHADERSTAGE_GEOMETRY = NativeBindings.qez ();
  public static readonly int SELLAVEX_SHADERSTAGE_PIXEL = NativeBindings.qfa ();
  public static readonly int SELLAVEX_SHADERSTAGE_ALL = NativeBindings.qfb ();
  public static readonly int SELLAVEX_SHADERSTAGE_COMPUTE = NativeBindings.qfc ();
  public static readonly int SELLAVEX_SHADERSTAGE_STREAMOUT = NativeBindings.qfd ();
  public static readonly int SELLAVEX_SHADER_RESOURCE_NAME_SIZE = NativeBindings.qge ();
  public static readonly int SELLAVEX_RENDERING_PIPELINE_DEPTH_PASS = NativeBindings.qhv ();
  public static readonly int SELLAVEX_RENDERING_PIPELINE_SHADOW_PASS = NativeBindings.qhw ();
  public static readonly int SELLAVEX_RENDERING_PIPELINE_SPOTSHADOWS_PASS = NativeBindings.qhx ();
  public static readonly int SELLAVEX_RENDERING_PIPELINE_PARTICLES_PASS = NativeBindings.qhy ();
  public static readonly int SELLAVEX_RENDERING_PIPELINE_SKYBOX_PASS = NativeBindings.qhz ();
  public static readonly int SELLAVEX_RENDERING_PIPELINE_ALPHA_PASS = NativeBindings.qia ();
  public static readonly int SELLAVEX_RENDERING_PIPELINE_SSAO_PASS = NativeBindings.qib ();
  public static readonly int SELLAVEX_RENDERING_PIPELINE_ANTIALIAS_PASS = NativeBindings.qic ();
  public static readonly int SELLAVEX_RENDERING_PIPELINE_SELECTION_PASS = NativeBindings.qid ();
  public static readonly int SELLAVEX_RENDERING_PIPELINE_TERRAINPAINT_PASS = NativeBindings.qie ();
  public static readonly int SELLAVEX_RENDERING_PIPELINE_DEBUG_PASS = NativeBindings.qif ();
  /// <summary>
  /// These are ints whose values are whatever the calls return, not C# bool literals.
  /// </summary>
  public static readonly int TRUE = NativeBindings.qla ();
  public static readonly int FALSE = NativeBindings.qlb ();
  /// <summary>
  /// Wraps a pointer-to-pointer with ownership false. Unlike the g_TwisterDataTypeSize getter,
  /// there is no zero check, so a wrapper is always returned.
  /// </summary>
  public static SWIGTYPE_p_p_BRATETORRenderContext MainBRATETORRenderContext () {
    SWIGTYPE_p_p_BRATETORRenderContext result = new SWIGTYPE_p_p_BRATETORRenderContext (NativeBindings.ptk (), false);
    // This check follows every native call in this class. An exception a native callback recorded
    // on this thread during the call is rethrown here and cleared from the slot.
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException ();
    return result;
  }

  /// <summary>
  /// Setter and getter each cross into native code once and apply the same pending-exception check
  /// afterward.
  /// </summary>
  public static SWIGTYPE_p_unsigned_int g_TwisterDataTypeSize {
    set {
      // HandleRef keeps the managed wrapper reachable for the duration of the native call.
      HandleRef handle = SWIGTYPE_p_unsigned_int.GetCPtr (value);
      NativeBindings.pzj (handle);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException ();
    }
    get {
      IntPtr pointer = NativeBindings.pzk ();
      // A zero pointer becomes null rather than a wrapper around an empty pointer, so callers must
      // handle null.
      SWIGTYPE_p_unsigned_int result = (pointer == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_int (pointer, false);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException ();
      return result;
    }
  }

  /// <summary>
  /// Same shape as MainBRATETORRenderContext: the pointer-to-pointer is wrapped without ownership
  /// and without a zero check.
  /// </summary>
  public static SWIGTYPE_p_p_SELLAVEXTextureManager TextureManager () {
    SWIGTYPE_p_p_SELLAVEXTextureManager result = new SWIGTYPE_p_p_SELLAVEXTextureManager (NativeBindings.qkh (), false);
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException ();
    return result;
  }

  /// <summary>
  /// The message string is marshalled by the native binding. The print, warn and fatal-error
  /// wrappers below differ only in which native call they make.
  /// </summary>
  public static void SELLAVEXPrint(string _pcMsg) {
    NativeBindings.qkq (_pcMsg);
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException ();
  }

  public static void SELLAVEXPrintln(string _pcMsg) {
    NativeBindings.qkr (_pcMsg);
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException ();
  }

  public static void SELLAVEXWarn(string _pcMsg) {
    NativeBindings.qks (_pcMsg);
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException ();
  }

  /// <summary>
  /// Whether this returns depends on the native side; if native code records an exception, it is
  /// thrown here like any other.
  /// </summary>
  public static void SELLAVEXFatalError(string _pcMsg) {
    NativeBindings.qkt (_pcMsg);
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException ();
  }

  public static void SELLAVEXSetLoggingEnabled(bool _bEnabled) {
    NativeBindings.qku (_bEnabled);
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException ();
  }

  public static void SELLAVEXSetLoggingFileName(string _strFilename) {
    NativeBindings.qkv (_strFilename);
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException ();
  }

  /// <summary>
  /// Only the native pointer is passed, so the caller must keep the managed logger object alive
  /// until SELLAVEXUnregisterLogger has been called with the same object.
  /// </summary>
  public static void SELLAVEXRegisterLogger(SELLAVEXLoggerInterface _pLogger) {
    // GetCPtr extracts the raw pointer, so only the native address crosses the boundary.
    NativeBindings.qkw (SELLAVEXLoggerInterface.GetCPtr (_pLogger));
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException ();
  }

  /// <summary>
  /// Passes the pointer obtained from the same object through GetCPtr, matching what registration
  /// passed.
  /// </summary>
  public static void SELLAVEXUnregisterLogger(SELLAVEXLoggerInterface _pLogger) {
    NativeBindings.qkx (SELLAVEXLoggerInterface.GetCPtr (_pLogger));
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException ();
  }

  /// <summary>
  /// Like the logger, only the native pointer of the thrower object is passed.
  /// </summary>
  public static void SELLAVEXRegisterExceptionThrower(SELLAVEXExcpetionThrowerInterface _pThrower) {
    NativeBindings.qky (SELLAVEXExcpetionThrowerInterface.GetCPtr (_pThrower));
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException ();
  }

  public static void SELLAVEXUnregisterExceptionThrower(SELLAVEXExcpetionThrowerInterface _pThrower) {
    NativeBindings.qkz (SELLAVEXExcpetionThrowerInterface.GetCPtr (_pThrower));
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException ();
  }

  public static bool Vector4Equality(SELLAVEXVector4 a, SELLAVEXVector4 b, float epsilon) {
    // Both vectors and epsilon are passed straight through; the bool result comes from the native
    // call.
    bool result = NativeBindings.qnr (SELLAVEXVector4.GetCPtr (a), SELLAVEXVector4.GetCPtr (b), epsilon);
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException ();
    return result;
  }

  public static SELLAVEXVector4 Vector4SelectWithMask(SELLAVEXVector4 _v1, SELLAVEXVector4 _v2, SWIGTYPE_p_unsigned_int _puiControlMask) {
    // The returned vector is wrapped with ownership true, and the control mask is passed as a
    // pointer handle, not a value. The min, max, floor and round wrappers below wrap their results
    // the same way.
    SELLAVEXVector4 result = new SELLAVEXVector4 (NativeBindings.qns (SELLAVEXVector4.GetCPtr (_v1), SELLAVEXVector4.GetCPtr (_v2), SWIGTYPE_p_unsigned_int.GetCPtr (_puiControlMask)), true);
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException ();
    return result;
  }

  public static SELLAVEXVector4 Vector4Max(SELLAVEXVector4 _a, SELLAVEXVector4 _b) {
    SELLAVEXVector4 result = new SELLAVEXVector4 (NativeBindings.qnt (SELLAVEXVector4.GetCPtr (_a), SELLAVEXVector4.GetCPtr (_b)), true);
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException ();
    return result;
  }

  public static SELLAVEXVector4 Vector4Min(SELLAVEXVector4 _a, SELLAVEXVector4 _b) {
    SELLAVEXVector4 result = new SELLAVEXVector4 (NativeBindings.qnu (SELLAVEXVector4.GetCPtr (_a), SELLAVEXVector4.GetCPtr (_b)), true);
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException ();
    return result;
  }

  public static SELLAVEXVector4 Vector4Floor(SELLAVEXVector4 _a) {
    SELLAVEXVector4 result = new SELLAVEXVector4 (NativeBindings.qnv (SELLAVEXVector4.GetCPtr (_a)), true);
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException ();
    return result;
  }

  public static SELLAVEXVector4 Vector4Round(SELLAVEXVector4 _a) {
    SELLAVEXVector4 result = new SELLAVEXVector4 (NativeBindings.qnw (SELLAVEXVector4.GetCPtr (_a)), true);
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException ();
    return result;
  }

  public static bool SELLAVEXMatrix4Invert(SELLAVEXMatrix4 src, SELLAVEXMatrix4 dst) {
    // Uses GetHandle rather than GetCPtr for both matrices; the bool returned is the native call's
    // own result.
    bool result = NativeBindings.qqr (SELLAVEXMatrix4.GetHandle (src), SELLAVEXMatrix4.GetHandle (dst));
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException ();
    return result;
  }

  /// <summary>
  /// Holds no state; every other member of this class is static.
  /// </summary>
  public BrateZaEngine2D () {}

  }
}
