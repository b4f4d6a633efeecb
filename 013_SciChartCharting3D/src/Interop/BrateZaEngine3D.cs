/*
 * Exposes a native 3D rendering engine to managed code as one static surface of thin wrappers,
 * each forwarding its arguments to a matching entry point on BrateZaEngine3DPINVOKE and handing
 * back the result. Engine constants are read from native getters once, when the class is first
 * initialized. After each native call the wrapper polls SWIGPendingException and rethrows any
 * error the native side recorded, so failures surface at the call that caused them. Native objects
 * return inside wrapper instances whose ownership flag decides whether disposing them frees native
 * memory. The class keeps no mutable state, so Begin/End and Push/Pop pairings are tracked only by
 * the native engine.
 */
namespace SciChart.Charting3D.Interop {
	using System;

	/// <summary>
	/// Every member is static and the type holds no instance fields, so all engine access goes
	/// through the class name; an instance would have nothing of its own to act on.
	/// </summary>
	public class BrateZaEngine3D {
  /// <summary>
  /// Each readonly field is filled from its native getter during type initialization, before any
  /// member of this class runs. Unlike the methods below, these reads are not followed by a
  /// pending-exception check, and any exception thrown inside a getter reaches callers as a
  /// TypeInitializationException on first use of the class. TRUE and FALSE hold whatever ints the
  /// native side reports, so compare against them rather than against literal 1 and 0.
  /// </summary>
  public static readonly int TRUE = BrateZaEngine3DPINVOKE.TRUE_get();
  public static readonly int FALSE = BrateZaEngine3DPINVOKE.FALSE_get();
  /// <summary>
  /// The vertex format values are plain ints read at startup; combining several with bitwise OR
  /// only gives a meaningful mask if the native values are distinct bits, and nothing on the
  /// managed side checks that.
  /// </summary>
  public static readonly int SELLAVEX_VERTEXFORMAT_POSITION = BrateZaEngine3DPINVOKE.SELLAVEX_VERTEXFORMAT_POSITION_get();
  public static readonly int SELLAVEX_VERTEXFORMAT_POSITION3D = BrateZaEngine3DPINVOKE.SELLAVEX_VERTEXFORMAT_POSITION3D_get();
  public static readonly int SELLAVEX_VERTEXFORMAT_POSITION2D = BrateZaEngine3DPINVOKE.SELLAVEX_VERTEXFORMAT_POSITION2D_get();
  public static readonly int SELLAVEX_VERTEXFORMAT_POSITION4D = BrateZaEngine3DPINVOKE.SELLAVEX_VERTEXFORMAT_POSITION4D_get();
  /// <summary>
  /// TEXCOORD and TEXCOORD0 to TEXCOORD7 are separate native values; which of them coincide, if
  /// any, is decided by the native getters.
  /// </summary>
  public static readonly int SELLAVEX_VERTEXFORMAT_TEXCOORD = BrateZaEngine3DPINVOKE.SELLAVEX_VERTEXFORMAT_TEXCOORD_get();
  public static readonly int SELLAVEX_VERTEXFORMAT_TEXCOORD0 = BrateZaEngine3DPINVOKE.SELLAVEX_VERTEXFORMAT_TEXCOORD0_get();
  public static readonly int SELLAVEX_VERTEXFORMAT_TEXCOORD1 = BrateZaEngine3DPINVOKE.SELLAVEX_VERTEXFORMAT_TEXCOORD1_get();
  public static readonly int SELLAVEX_VERTEXFORMAT_TEXCOORD2 = BrateZaEngine3DPINVOKE.SELLAVEX_VERTEXFORMAT_TEXCOORD2_get();
  public static readonly int SELLAVEX_VERTEXFORMAT_TEXCOORD3 = BrateZaEngine3DPINVOKE.SELLAVEX_VERTEXFORMAT_TEXCOORD3_get();
  public static readonly int SELLAVEX_VERTEXFORMAT_TEXCOORD4 = BrateZaEngine3DPINVOKE.SELLAVEX_VERTEXFORMAT_TEXCOORD4_get();
  public static readonly int SELLAVEX_VERTEXFORMAT_TEXCOORD5 = BrateZaEngine3DPINVOKE.SELLAVEX_VERTEXFORMAT_TEXCOORD5_get();
  public static readonly int SELLAVEX_VERTEXFORMAT_TEXCOORD6 = BrateZaEngine3DPINVOKE.SELLAVEX_VERTEXFORMAT_TEXCOORD6_get();
  public static readonly int SELLAVEX_VERTEXFORMAT_TEXCOORD7 = BrateZaEngine3DPINVOKE.SELLAVEX_VERTEXFORMAT_TEXCOORD7_get();
  public static readonly int SELLAVEX_VERTEXFORMAT_NORMAL = BrateZaEngine3DPINVOKE.SELLAVEX_VERTEXFORMAT_NORMAL_get();
  public static readonly int SELLAVEX_VERTEXFORMAT_COLOR = BrateZaEngine3DPINVOKE.SELLAVEX_VERTEXFORMAT_COLOR_get();
  /// <summary>
  /// The bind, render-target and clear groups follow the same pattern: fixed ints from native code,
  /// fixed for the life of the process once read.
  /// </summary>
  public static readonly int SELLAVEX_BIND_STREAMOUT = BrateZaEngine3DPINVOKE.SELLAVEX_BIND_STREAMOUT_get();
  public static readonly int SELLAVEX_BIND_SHADERRRESOURCE = BrateZaEngine3DPINVOKE.SELLAVEX_BIND_SHADERRRESOURCE_get();
  public static readonly int SELLAVEX_RENDERTARGETFLAGS_DEFAULT = BrateZaEngine3DPINVOKE.SELLAVEX_RENDERTARGETFLAGS_DEFAULT_get();
  public static readonly int SELLAVEX_RENDERTARGETFLAGS_CPU_READ = BrateZaEngine3DPINVOKE.SELLAVEX_RENDERTARGETFLAGS_CPU_READ_get();
  public static readonly int SELLAVEX_RENDERTARGETFLAGS_CPU_WRITE = BrateZaEngine3DPINVOKE.SELLAVEX_RENDERTARGETFLAGS_CPU_WRITE_get();
  /// <summary>
  /// Clear flags come as three separate values, so a call that clears colour, depth and stencil
  /// together needs all three combined by the caller.
  /// </summary>
  public static readonly int SELLAVEX_CLEARFLAGS_COLOR = BrateZaEngine3DPINVOKE.SELLAVEX_CLEARFLAGS_COLOR_get();
  public static readonly int SELLAVEX_CLEARFLAGS_DEPTH = BrateZaEngine3DPINVOKE.SELLAVEX_CLEARFLAGS_DEPTH_get();
  public static readonly int SELLAVEX_CLEARFLAGS_STENCIL = BrateZaEngine3DPINVOKE.SELLAVEX_CLEARFLAGS_STENCIL_get();
  /// <summary>
  /// SELLAVEX_SHADERSTAGE_ALL is its own native value rather than an OR of the other stages
  /// computed here, so a mask built by hand from the individual stages may differ from it.
  /// </summary>
  public static readonly int SELLAVEX_SHADERSTAGE_VERTEX = BrateZaEngine3DPINVOKE.SELLAVEX_SHADERSTAGE_VERTEX_get();
  public static readonly int SELLAVEX_SHADERSTAGE_HULL = BrateZaEngine3DPINVOKE.SELLAVEX_SHADERSTAGE_HULL_get();
  public static readonly int SELLAVEX_SHADERSTAGE_DOMAIN = BrateZaEngine3DPINVOKE.SELLAVEX_SHADERSTAGE_DOMAIN_get();
  public static readonly int SELLAVEX_SHADERSTAGE_GEOMETRY = BrateZaEngine3DPINVOKE.SELLAVEX_SHADERSTAGE_GEOMETRY_get();
  public static readonly int SELLAVEX_SHADERSTAGE_PIXEL = BrateZaEngine3DPINVOKE.SELLAVEX_SHADERSTAGE_PIXEL_get();
  public static readonly int SELLAVEX_SHADERSTAGE_ALL = BrateZaEngine3DPINVOKE.SELLAVEX_SHADERSTAGE_ALL_get();
  public static readonly int SELLAVEX_SHADERSTAGE_COMPUTE = BrateZaEngine3DPINVOKE.SELLAVEX_SHADERSTAGE_COMPUTE_get();
  public static readonly int SELLAVEX_SHADERSTAGE_STREAMOUT = BrateZaEngine3DPINVOKE.SELLAVEX_SHADERSTAGE_STREAMOUT_get();
  /// <summary>
  /// These three are limits rather than flags: sizes and counts the native engine reports, read
  /// once and never refreshed.
  /// </summary>
  public static readonly int SELLAVEX_SHADER_RESOURCE_NAME_SIZE = BrateZaEngine3DPINVOKE.SELLAVEX_SHADER_RESOURCE_NAME_SIZE_get();
  public static readonly int SELLAVEX_SHADER_CONSTANT_MAX_SIZE = BrateZaEngine3DPINVOKE.SELLAVEX_SHADER_CONSTANT_MAX_SIZE_get();
  public static readonly int SELLAVEX_MAX_SHADER_BONES_COUNT = BrateZaEngine3DPINVOKE.SELLAVEX_MAX_SHADER_BONES_COUNT_get();

  /// <summary>
  /// SELLAVEXPrint, SELLAVEXPrintln, SELLAVEXWarn and SELLAVEXFatalError hand the message string to the native logger.
  /// What SELLAVEXFatalError does after logging is decided natively; any error it records is rethrown by
  /// the check below.
  /// </summary>
  public static void SELLAVEXPrint(string _pcMsg) {
    // Native errors are recorded in SWIGPendingException rather than thrown across the interop
    // boundary, so every wrapper method below makes the native call first and then checks for a
    // recorded error on the next line.
    BrateZaEngine3DPINVOKE.SELLAVEXPrint(_pcMsg);
    // When Pending is true the wrapper throws instead of returning, so code after a wrapper call
    // never continues past a native failure unnoticed.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void SELLAVEXPrintln(string _pcMsg) {
    // Same forwarding as SELLAVEXPrint; the string goes to native code unchanged and any line
    // ending is added there, not here.
    BrateZaEngine3DPINVOKE.SELLAVEXPrintln(_pcMsg);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void SELLAVEXWarn(string _pcMsg) {
    BrateZaEngine3DPINVOKE.SELLAVEXWarn(_pcMsg);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void SELLAVEXFatalError(string _pcMsg) {
    BrateZaEngine3DPINVOKE.SELLAVEXFatalError(_pcMsg);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The bool is marshalled as is and no copy is kept on the managed side, so there is no managed
  /// getter for the current logging setting.
  /// </summary>
  public static void SELLAVEXSetLoggingEnabled(bool _bEnabled) {
    BrateZaEngine3DPINVOKE.SELLAVEXSetLoggingEnabled(_bEnabled);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The file name is forwarded without any path check or normalization here, so relative names are
  /// resolved however the native code resolves them.
  /// </summary>
  public static void SELLAVEXSetLoggingFileName(string _strFilename) {
    BrateZaEngine3DPINVOKE.SELLAVEXSetLoggingFileName(_strFilename);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only the native handle from getCPtr crosses the boundary; this class stores no reference to
  /// _pLogger, so nothing here keeps the managed logger reachable between SELLAVEXRegisterLogger
  /// and SELLAVEXUnregisterLogger.
  /// </summary>
  public static void SELLAVEXRegisterLogger(SELLAVEXLoggerInterface _pLogger) {
    BrateZaEngine3DPINVOKE.SELLAVEXRegisterLogger(SELLAVEXLoggerInterface.getCPtr(_pLogger));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only the native pointer from getCPtr is passed, so the logger is identified by that pointer
  /// and not by managed object identity.
  /// </summary>
  public static void SELLAVEXUnregisterLogger(SELLAVEXLoggerInterface _pLogger) {
    BrateZaEngine3DPINVOKE.SELLAVEXUnregisterLogger(SELLAVEXLoggerInterface.getCPtr(_pLogger));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Exception throwers are registered the same way as loggers: only the native handle is passed
  /// and no managed reference to _pThrower is kept in this class.
  /// </summary>
  public static void SELLAVEXRegisterExceptionThrower(SELLAVEXExcpetionThrowerInterface _pThrower) {
    BrateZaEngine3DPINVOKE.SELLAVEXRegisterExceptionThrower(SELLAVEXExcpetionThrowerInterface.getCPtr(_pThrower));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Mirrors SELLAVEXRegisterExceptionThrower; as with loggers, identification rests on the native
  /// pointer alone.
  /// </summary>
  public static void SELLAVEXUnregisterExceptionThrower(SELLAVEXExcpetionThrowerInterface _pThrower) {
    BrateZaEngine3DPINVOKE.SELLAVEXUnregisterExceptionThrower(SELLAVEXExcpetionThrowerInterface.getCPtr(_pThrower));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The getter and setter move a pointer wrapper, not a number: reading gives an opaque
  /// unsigned-int pointer, and writing hands a pointer back to native code.
  /// </summary>
  public static SWIGTYPE_p_unsigned_int g_TwisterDataTypeSize {
    set {
      // The setter passes the pointer held by value, not a copy of the data behind it.
      BrateZaEngine3DPINVOKE.g_TwisterDataTypeSize_set(SWIGTYPE_p_unsigned_int.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.g_TwisterDataTypeSize_get();
      // A zero native pointer becomes null; otherwise the wrapper is built with the ownership flag
      // false, so disposing it leaves the native global untouched.
      SWIGTYPE_p_unsigned_int ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_int(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The result is a pointer-to-pointer handle wrapped with ownership false and without a zero
  /// check, so this method never returns null, whatever the native pointer is.
  /// </summary>
  public static SWIGTYPE_p_p_SELLAVEXTextureManager TextureManager() {
    SWIGTYPE_p_p_SELLAVEXTextureManager ret = new SWIGTYPE_p_p_SELLAVEXTextureManager(BrateZaEngine3DPINVOKE.TextureManager(), false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// ShaderConstantsContainerObj and ShaderConstantsObj differ in indirection: this one returns a
  /// pointer-to-pointer handle, the next a SELLAVEXGlobalShaderConstants wrapper; neither checks
  /// for a zero pointer.
  /// </summary>
  public static SWIGTYPE_p_p_SELLAVEXGlobalShaderConstants ShaderConstantsContainerObj() {
    SWIGTYPE_p_p_SELLAVEXGlobalShaderConstants ret = new SWIGTYPE_p_p_SELLAVEXGlobalShaderConstants(BrateZaEngine3DPINVOKE.ShaderConstantsContainerObj(), false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Wrapped with ownership false, so the returned instance can be disposed or dropped without
  /// freeing the native constants object; each call builds a new managed wrapper.
  /// </summary>
  public static SELLAVEXGlobalShaderConstants ShaderConstantsObj() {
    SELLAVEXGlobalShaderConstants ret = new SELLAVEXGlobalShaderConstants(BrateZaEngine3DPINVOKE.ShaderConstantsObj(), false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same pattern as ShaderConstantsContainerObj: a pointer-to-pointer handle, no zero check,
  /// ownership false.
  /// </summary>
  public static SWIGTYPE_p_p_SELLAVEXGraphicsSubSystem Graphics() {
    SWIGTYPE_p_p_SELLAVEXGraphicsSubSystem ret = new SWIGTYPE_p_p_SELLAVEXGraphicsSubSystem(BrateZaEngine3DPINVOKE.Graphics(), false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a SELLAVEXGraphicsSubSystem wrapper with ownership false and no zero check, so the
  /// result is never null.
  /// </summary>
  public static SELLAVEXGraphicsSubSystem GraphicsObj() {
    SELLAVEXGraphicsSubSystem ret = new SELLAVEXGraphicsSubSystem(BrateZaEngine3DPINVOKE.GraphicsObj(), false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// epsilon is passed through unchanged and the tolerance rule is applied natively; a and b are
  /// passed by handle, so neither is copied on the managed side.
  /// </summary>
  public static bool Vector4Equality(SELLAVEXVector4 a, SELLAVEXVector4 b, float epsilon) {
    bool ret = BrateZaEngine3DPINVOKE.Vector4Equality(SELLAVEXVector4.getCPtr(a), SELLAVEXVector4.getCPtr(b), epsilon);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The control mask goes in as a raw unsigned-int pointer rather than by value; the returned
  /// vector is a new native object wrapped with the ownership flag true.
  /// </summary>
  public static SELLAVEXVector4 Vector4SelectWithMask(SELLAVEXVector4 _v1, SELLAVEXVector4 _v2, SWIGTYPE_p_unsigned_int _puiControlMask) {
    SELLAVEXVector4 ret = new SELLAVEXVector4(BrateZaEngine3DPINVOKE.Vector4SelectWithMask(SELLAVEXVector4.getCPtr(_v1), SELLAVEXVector4.getCPtr(_v2), SWIGTYPE_p_unsigned_int.getCPtr(_puiControlMask)), true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Vector results use the ownership flag true: each call yields a fresh native vector that its
  /// wrapper frees when disposed, so calling these in a tight loop allocates native memory once per
  /// call.
  /// </summary>
  public static SELLAVEXVector4 Vector4Max(SELLAVEXVector4 _a, SELLAVEXVector4 _b) {
    SELLAVEXVector4 ret = new SELLAVEXVector4(BrateZaEngine3DPINVOKE.Vector4Max(SELLAVEXVector4.getCPtr(_a), SELLAVEXVector4.getCPtr(_b)), true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same ownership rule as Vector4Max: a new owned vector per call, with no zero check before
  /// wrapping.
  /// </summary>
  public static SELLAVEXVector4 Vector4Min(SELLAVEXVector4 _a, SELLAVEXVector4 _b) {
    SELLAVEXVector4 ret = new SELLAVEXVector4(BrateZaEngine3DPINVOKE.Vector4Min(SELLAVEXVector4.getCPtr(_a), SELLAVEXVector4.getCPtr(_b)), true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Per-call native allocation, as for Vector4Max; the floor itself is computed natively.
  /// </summary>
  public static SELLAVEXVector4 Vector4Floor(SELLAVEXVector4 _a) {
    SELLAVEXVector4 ret = new SELLAVEXVector4(BrateZaEngine3DPINVOKE.Vector4Floor(SELLAVEXVector4.getCPtr(_a)), true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same ownership rule as Vector4Floor; the rounding rule is whatever the native function
  /// applies.
  /// </summary>
  public static SELLAVEXVector4 Vector4Round(SELLAVEXVector4 _a) {
    SELLAVEXVector4 ret = new SELLAVEXVector4(BrateZaEngine3DPINVOKE.Vector4Round(SELLAVEXVector4.getCPtr(_a)), true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Only a bool comes back and no new matrix is created here, so any result has to land in an
  /// object the caller already holds; src and dst are both passed by handle.
  /// </summary>
  public static bool SELLAVEXMatrix4Invert(SELLAVEXMatrix4 src, SELLAVEXMatrix4 dst) {
    bool ret = BrateZaEngine3DPINVOKE.SELLAVEXMatrix4Invert(SELLAVEXMatrix4.getCPtr(src), SELLAVEXMatrix4.getCPtr(dst));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Overload with explicit pipeline flags; the parameterless Init below calls a separate native
  /// entry point, so the flags it uses are chosen natively.
  /// </summary>
  public static void Init(uint _uiPipelineFlags) {
    BrateZaEngine3DPINVOKE.Init__SWIG_0(_uiPipelineFlags);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void Init() {
    BrateZaEngine3DPINVOKE.Init__SWIG_1();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Shutdown returns no status, so a native failure shows up only through the pending-exception
  /// check; wrapper objects obtained earlier still hold their native pointers afterwards.
  /// </summary>
  public static void Shutdown() {
    BrateZaEngine3DPINVOKE.Shutdown();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Starts an immediate-mode batch. The enum is passed as its int value, so eBRATETORRenderMode values
  /// must match the native numbering. Close the batch with End, using either overload.
  /// </summary>
  public static void Begin(eSELLAVEXRenderMode renderMode) {
    BrateZaEngine3DPINVOKE.Begin((int)renderMode);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// End with an effect passes that effect's handle; the parameterless End calls a different native
  /// entry point that takes no effect.
  /// </summary>
  public static void End(SELLAVEXShaderEffect _pEffect) {
    BrateZaEngine3DPINVOKE.End__SWIG_0(SELLAVEXShaderEffect.getCPtr(_pEffect));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void End() {
    BrateZaEngine3DPINVOKE.End__SWIG_1();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Immediate-mode calls send one vertex per call, and each call crosses the interop boundary and
  /// polls the pending exception, so a batch of n vertices costs n native calls.
  /// </summary>
  public static void Vertex4f(float _fX, float _fY, float _fZ, float _fW) {
    BrateZaEngine3DPINVOKE.Vertex4f(_fX, _fY, _fZ, _fW);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The fv variants pass only a float pointer with no count; the buffer behind it must hold as
  /// many floats as the native function reads.
  /// </summary>
  public static void Vertex4fv(SWIGTYPE_p_float _pData) {
    BrateZaEngine3DPINVOKE.Vertex4fv(SWIGTYPE_p_float.getCPtr(_pData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Three-component form of Vertex4f; no w value travels with it, so any default for w is set
  /// natively.
  /// </summary>
  public static void Vertex3f(float _fX, float _fY, float _fZ) {
    BrateZaEngine3DPINVOKE.Vertex3f(_fX, _fY, _fZ);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void Vertex3fv(SWIGTYPE_p_float _pData) {
    BrateZaEngine3DPINVOKE.Vertex3fv(SWIGTYPE_p_float.getCPtr(_pData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Two-component form; only x and y are sent.
  /// </summary>
  public static void Vertex2f(float _fX, float _fY) {
    BrateZaEngine3DPINVOKE.Vertex2f(_fX, _fY);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void Vertex2fv(SWIGTYPE_p_float _pafData) {
    BrateZaEngine3DPINVOKE.Vertex2fv(SWIGTYPE_p_float.getCPtr(_pafData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Texture coordinates are set by their own call; the managed side does not tie them to a vertex,
  /// so their order relative to Vertex calls is up to the caller.
  /// </summary>
  public static void TexCoord2f(float _fU, float _fV) {
    BrateZaEngine3DPINVOKE.TexCoord2f(_fU, _fV);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void TexCoord2fv(SWIGTYPE_p_float _pafData) {
    BrateZaEngine3DPINVOKE.TexCoord2fv(SWIGTYPE_p_float.getCPtr(_pafData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Colour can be set as 3 floats, 4 floats, their pointer forms, or one packed uint; all five
  /// forward straight to native code.
  /// </summary>
  public static void Color3f(float _fR, float _fG, float _fB) {
    BrateZaEngine3DPINVOKE.Color3f(_fR, _fG, _fB);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void Color3fv(SWIGTYPE_p_float _pafData) {
    BrateZaEngine3DPINVOKE.Color3fv(SWIGTYPE_p_float.getCPtr(_pafData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void Color4f(float r, float g, float b, float a) {
    BrateZaEngine3DPINVOKE.Color4f(r, g, b, a);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void Color4fv(SWIGTYPE_p_float _pafData) {
    BrateZaEngine3DPINVOKE.Color4fv(SWIGTYPE_p_float.getCPtr(_pafData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Colour packed into one uint; ArgbToAbgr further down converts packed values when a different
  /// channel order is needed.
  /// </summary>
  public static void ColorARGB(uint _uiColor) {
    BrateZaEngine3DPINVOKE.ColorARGB(_uiColor);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Lit batch, parallel to Begin/End but with its own native entry points; close it with EndLit
  /// rather than End, since the managed side does not track which kind of batch is open.
  /// </summary>
  public static void BeginLit(eSELLAVEXRenderMode renderMode) {
    BrateZaEngine3DPINVOKE.BeginLit((int)renderMode);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Like End, the lit close comes with and without an effect, each mapped to its own native
  /// function.
  /// </summary>
  public static void EndLit(SELLAVEXShaderEffect _pEffect) {
    BrateZaEngine3DPINVOKE.EndLit__SWIG_0(SELLAVEXShaderEffect.getCPtr(_pEffect));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void EndLit() {
    BrateZaEngine3DPINVOKE.EndLit__SWIG_1();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The Lit vertex setters mirror the unlit ones one for one, each going to its own native
  /// function rather than to the unlit one.
  /// </summary>
  public static void LitVertex4f(float _fX, float _fY, float _fZ, float _fW) {
    BrateZaEngine3DPINVOKE.LitVertex4f(_fX, _fY, _fZ, _fW);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LitVertex4fv(SWIGTYPE_p_float _pData) {
    BrateZaEngine3DPINVOKE.LitVertex4fv(SWIGTYPE_p_float.getCPtr(_pData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LitVertex3f(float _fX, float _fY, float _fZ) {
    BrateZaEngine3DPINVOKE.LitVertex3f(_fX, _fY, _fZ);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LitVertex3fv(SWIGTYPE_p_float _pData) {
    BrateZaEngine3DPINVOKE.LitVertex3fv(SWIGTYPE_p_float.getCPtr(_pData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LitVertex2f(float _fX, float _fY) {
    BrateZaEngine3DPINVOKE.LitVertex2f(_fX, _fY);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LitVertex2fv(SWIGTYPE_p_float _pafData) {
    BrateZaEngine3DPINVOKE.LitVertex2fv(SWIGTYPE_p_float.getCPtr(_pafData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Normals exist only in the Lit family; nothing here normalizes the vector before it is sent.
  /// </summary>
  public static void LitNormal3f(float _fX, float _fY, float _fZ) {
    BrateZaEngine3DPINVOKE.LitNormal3f(_fX, _fY, _fZ);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LitNormal3fv(SWIGTYPE_p_float _pData) {
    BrateZaEngine3DPINVOKE.LitNormal3fv(SWIGTYPE_p_float.getCPtr(_pData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Lit texture coordinates and the Lit colour setters below follow the same forms as their unlit
  /// counterparts.
  /// </summary>
  public static void LitTexCoord2f(float _fU, float _fV) {
    BrateZaEngine3DPINVOKE.LitTexCoord2f(_fU, _fV);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LitTexCoord2fv(SWIGTYPE_p_float _pafData) {
    BrateZaEngine3DPINVOKE.LitTexCoord2fv(SWIGTYPE_p_float.getCPtr(_pafData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LitColor3f(float _fR, float _fG, float _fB) {
    BrateZaEngine3DPINVOKE.LitColor3f(_fR, _fG, _fB);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LitColor3fv(SWIGTYPE_p_float _pafData) {
    BrateZaEngine3DPINVOKE.LitColor3fv(SWIGTYPE_p_float.getCPtr(_pafData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LitColor4f(float r, float g, float b, float a) {
    BrateZaEngine3DPINVOKE.LitColor4f(r, g, b, a);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LitColor4fv(SWIGTYPE_p_float _pafData) {
    BrateZaEngine3DPINVOKE.LitColor4fv(SWIGTYPE_p_float.getCPtr(_pafData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Packed-colour form for lit batches, with the same uint layout question answered natively as
  /// for ColorARGB.
  /// </summary>
  public static void LitColorARGB(uint _uiColor) {
    BrateZaEngine3DPINVOKE.LitColorARGB(_uiColor);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Thickness and anti-aliasing are given once when the batch opens; BeginLineStrips takes the
  /// same two values and both are closed by EndLines.
  /// </summary>
  public static void BeginLines(float _fThickness, bool bAntiAliased) {
    BrateZaEngine3DPINVOKE.BeginLines(_fThickness, bAntiAliased);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void BeginLineStrips(float _fThickness, bool bAntiAliased) {
    BrateZaEngine3DPINVOKE.BeginLineStrips(_fThickness, bAntiAliased);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A single EndLines serves both BeginLines and BeginLineStrips; the managed side does not record
  /// which one opened the batch.
  /// </summary>
  public static void EndLines() {
    BrateZaEngine3DPINVOKE.EndLines();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Line vertices exist only as 3D forms, unlike the Vertex and LitVertex families which also have
  /// 2D and 4D ones.
  /// </summary>
  public static void LineVertex3f(float _fX, float _fY, float _fZ) {
    BrateZaEngine3DPINVOKE.LineVertex3f(_fX, _fY, _fZ);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LineVertex3fv(SWIGTYPE_p_float _pData) {
    BrateZaEngine3DPINVOKE.LineVertex3fv(SWIGTYPE_p_float.getCPtr(_pData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Line colour setters come in ARGB, 3f, 3fv, 4f and 4fv forms.
  /// </summary>
  public static void LineColorARGB(uint _uiColor) {
    BrateZaEngine3DPINVOKE.LineColorARGB(_uiColor);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LineColor3f(float _fR, float _fG, float _fB) {
    BrateZaEngine3DPINVOKE.LineColor3f(_fR, _fG, _fB);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LineColor3fv(SWIGTYPE_p_float _pfColor) {
    BrateZaEngine3DPINVOKE.LineColor3fv(SWIGTYPE_p_float.getCPtr(_pfColor));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LineColor4fv(SWIGTYPE_p_float _pfColor) {
    BrateZaEngine3DPINVOKE.LineColor4fv(SWIGTYPE_p_float.getCPtr(_pfColor));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LineColor4f(float r, float g, float b, float a) {
    BrateZaEngine3DPINVOKE.LineColor4f(r, g, b, a);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A zero pointer yields null; otherwise the mesh wrapper is created with the ownership flag
  /// true, so disposing it frees the native mesh.
  /// </summary>
  public static SELLAVEXIndexedMesh CreateLinesMesh() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.CreateLinesMesh();
    SELLAVEXIndexedMesh ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXIndexedMesh(cPtr, true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Point size is given once per batch here; SetPointsSize further down sets it through a separate
  /// native call.
  /// </summary>
  public static void BeginPoints(float _fPointSize) {
    BrateZaEngine3DPINVOKE.BeginPoints(_fPointSize);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void PointVertex3fv(SWIGTYPE_p_float _pfVertex) {
    BrateZaEngine3DPINVOKE.PointVertex3fv(SWIGTYPE_p_float.getCPtr(_pfVertex));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void PointVertex3f(float _fX, float _fY, float _fZ) {
    BrateZaEngine3DPINVOKE.PointVertex3f(_fX, _fY, _fZ);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Bulk form that hands a pointer to iVertCount vertices to native code in one interop call
  /// instead of one PointVertex3f call per point; the count is a signed int forwarded without any
  /// check.
  /// </summary>
  public static void PointVertices(SWIGTYPE_p_sIMVertex pVertices, int iVertCount) {
    BrateZaEngine3DPINVOKE.PointVertices(SWIGTYPE_p_sIMVertex.getCPtr(pVertices), iVertCount);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void EndPoints() {
    BrateZaEngine3DPINVOKE.EndPoints();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// RenderFullScreenQuad and RenderUnitQuad take only an effect handle; the quad geometry is
  /// supplied natively.
  /// </summary>
  public static void RenderFullScreenQuad(SELLAVEXShaderEffect _pFullScreenEffect) {
    BrateZaEngine3DPINVOKE.RenderFullScreenQuad(SELLAVEXShaderEffect.getCPtr(_pFullScreenEffect));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void RenderUnitQuad(SELLAVEXShaderEffect _pFullScreenEffect) {
    BrateZaEngine3DPINVOKE.RenderUnitQuad(SELLAVEXShaderEffect.getCPtr(_pFullScreenEffect));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Adds a Vector4 argument to the full-screen draw, passed by handle like the effect.
  /// </summary>
  public static void RenderFullScreenTexturedQuad(SELLAVEXShaderEffect _pFullScreenEffect, SELLAVEXVector4 _uvMinMax) {
    BrateZaEngine3DPINVOKE.RenderFullScreenTexturedQuad(SELLAVEXShaderEffect.getCPtr(_pFullScreenEffect), SELLAVEXVector4.getCPtr(_uvMinMax));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes a texture handle only; no effect is passed, so the shader used is chosen natively.
  /// </summary>
  public static void RenderBackgroundTexture(SELLAVEXTexture _texture) {
    BrateZaEngine3DPINVOKE.RenderBackgroundTexture(SELLAVEXTexture.getCPtr(_texture));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes view right and up vectors, a size, a position, a corner index and a colour;
  /// BillBoardQuad below takes the same inputs except the corner index.
  /// </summary>
  public static void BillBoardCornerVertex(SELLAVEXVector3 _vViewRight, SELLAVEXVector3 _vViewUp, float _fBillBoardSize, SELLAVEXVector3 _vPartPos, uint _uiCornerIndex, SELLAVEXColor3 _vColor) {
    BrateZaEngine3DPINVOKE.BillBoardCornerVertex(SELLAVEXVector3.getCPtr(_vViewRight), SELLAVEXVector3.getCPtr(_vViewUp), _fBillBoardSize, SELLAVEXVector3.getCPtr(_vPartPos), _uiCornerIndex, SELLAVEXColor3.getCPtr(_vColor));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void BillBoardQuad(SELLAVEXVector3 _vViewRight, SELLAVEXVector3 _vViewUp, float _fBillBoardSize, SELLAVEXVector3 _vPartPos, SELLAVEXColor3 _vColor) {
    BrateZaEngine3DPINVOKE.BillBoardQuad(SELLAVEXVector3.getCPtr(_vViewRight), SELLAVEXVector3.getCPtr(_vViewUp), _fBillBoardSize, SELLAVEXVector3.getCPtr(_vPartPos), SELLAVEXColor3.getCPtr(_vColor));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Created with the ownership flag true, so disposing the returned wrapper frees the native mesh;
  /// a zero pointer yields null.
  /// </summary>
  public static SELLAVEXMesh CreateMesh() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.CreateMesh();
    SELLAVEXMesh ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXMesh(cPtr, true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike CreateMesh, the wrapper gets the ownership flag false, so disposing it does not free
  /// the native mesh and its lifetime is handled natively.
  /// </summary>
  public static SELLAVEXMesh CreateLitMesh() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.CreateLitMesh();
    SELLAVEXMesh ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXMesh(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Ownership false as with CreateLitMesh, despite the Create name; null on a zero pointer.
  /// </summary>
  public static BRATETORSolidMesh CreateSolidMesh() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.CreateSolidMesh();
    BRATETORSolidMesh ret = (cPtr == IntPtr.Zero) ? null : new BRATETORSolidMesh(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Lit counterpart of CreateSolidMesh with the same ownership flag false.
  /// </summary>
  public static BRATETORSolidMesh CreateSolidLitMesh() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.CreateSolidLitMesh();
    BRATETORSolidMesh ret = (cPtr == IntPtr.Zero) ? null : new BRATETORSolidMesh(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Sets point size outside a BeginPoints batch, through its own native entry point.
  /// </summary>
  public static void SetPointsSize(float _fSize) {
    BrateZaEngine3DPINVOKE.SetPointsSize(_fSize);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Shader getters return wrappers with ownership false, so disposing them never frees the native
  /// effect; _bUseClipPlanes selects the variant natively, and each call builds a new managed
  /// wrapper.
  /// </summary>
  public static SELLAVEXShaderEffect GetPointsShader(bool _bUseClipPlanes) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetPointsShader(_bUseClipPlanes);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Selection variants take no clip-plane flag, unlike the matching draw shaders.
  /// </summary>
  public static SELLAVEXShaderEffect GetPointsSelectionShader() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetPointsSelectionShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same pattern as GetPointsShader: clip-plane flag forwarded, ownership false, null on a zero
  /// pointer.
  /// </summary>
  public static SELLAVEXShaderEffect GetPixelPointsShader(bool _bUseClipPlanes) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetPixelPointsShader(_bUseClipPlanes);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetPixelPointsSelectionShader() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetPixelPointsSelectionShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Line shaders come in plain and anti-aliased forms, each with the clip-plane flag.
  /// </summary>
  public static SELLAVEXShaderEffect GetLinesShader(bool _bUseClipPlanes) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetLinesShader(_bUseClipPlanes);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetAntiAliasLinesShader(bool _bUseClipPlanes) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetAntiAliasLinesShader(_bUseClipPlanes);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Columns shaders and the height-map shaders below take no arguments; the native side returns
  /// the one variant it has.
  /// </summary>
  public static SELLAVEXShaderEffect GetColumnsShader() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetColumnsShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetColumnsSelectionShader() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetColumnsSelectionShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetVolumetricRenderingShader() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetVolumetricRenderingShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetInstanceColumnsHeightMapShader() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetInstanceColumnsHeightMapShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetColumnsHeightMapShader() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetColumnsHeightMapShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Two independent flags are forwarded, so up to four combinations are chosen natively from a
  /// single entry point.
  /// </summary>
  public static SELLAVEXShaderEffect GetGridMeshShader(bool _bUseClipPlanes, bool _bUsePSNormals) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetGridMeshShader(_bUseClipPlanes, _bUsePSNormals);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetGridMeshContoursShader(bool _bUseClipPlanes) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetGridMeshContoursShader(_bUseClipPlanes);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Selection and depth variants of the grid-mesh shader take no flags at all.
  /// </summary>
  public static SELLAVEXShaderEffect GetGridMeshSelectionShader() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetGridMeshSelectionShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetGridMeshDepthShader() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetGridMeshDepthShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetGridMeshSkirtShader(bool _bUseClipPlanes) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetGridMeshSkirtShader(_bUseClipPlanes);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Free-surface shaders follow the grid-mesh layout: a draw variant with the clip-plane flag plus
  /// separate selection and depth variants.
  /// </summary>
  public static SELLAVEXShaderEffect GetFreeSurfaceShader(bool _bUseClipPlanes) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetFreeSurfaceShader(_bUseClipPlanes);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetFreeSurfaceSelectionShader() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetFreeSurfaceSelectionShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetFreeSurfaceDepthShader() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetFreeSurfaceDepthShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The model shaders from here down to GetModelsSelectionInstanceShader each take the clip-plane
  /// flag, including the selection ones, unlike the point, column and surface selection shaders.
  /// </summary>
  public static SELLAVEXShaderEffect GetModelsTexturedColorShader(bool _bUseClipPlanes) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetModelsTexturedColorShader(_bUseClipPlanes);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetModelsTexturedLitColorShader(bool _bUseClipPlanes) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetModelsTexturedLitColorShader(_bUseClipPlanes);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetModelsLitShader(bool _bUseClipPlanes) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetModelsLitShader(_bUseClipPlanes);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Here selection is a flag on the same getter rather than a separate selection method, as used
  /// for points and columns.
  /// </summary>
  public static SELLAVEXShaderEffect GetWaterFallSolidShader(bool _bForSelection) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetWaterFallSolidShader(_bForSelection);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetWaterFallStrokeShader() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetWaterFallStrokeShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetWaterFallTexturedStrokeShader() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetWaterFallTexturedStrokeShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetWaterFallMarkersShader() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetWaterFallMarkersShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// A general selection shader with no flags; ownership false and null on a zero pointer, like
  /// every other shader getter.
  /// </summary>
  public static SELLAVEXShaderEffect GetSelectionShader() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetSelectionShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetModelsInstanceShader(bool _bUseClipPlanes) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetModelsInstanceShader(_bUseClipPlanes);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetModelsSelectionShader(bool _bUseClipPlanes) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetModelsSelectionShader(_bUseClipPlanes);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetModelsSelectionInstanceShader(bool _bUseClipPlanes) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetModelsSelectionInstanceShader(_bUseClipPlanes);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes a 64-bit selection id, such as one built by EncodeSelectionId; the Line, LitMesh and
  /// Instance variants below take the same ulong for their own batch kinds.
  /// </summary>
  public static void SelectionColor(ulong _selectionId) {
    BrateZaEngine3DPINVOKE.SelectionColor(_selectionId);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LineSelectionColor(ulong _selectionId) {
    BrateZaEngine3DPINVOKE.LineSelectionColor(_selectionId);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LitMeshSelectionColor(ulong _selectionId) {
    BrateZaEngine3DPINVOKE.LitMeshSelectionColor(_selectionId);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void InstanceSelectionColor(ulong _selectionId) {
    BrateZaEngine3DPINVOKE.InstanceSelectionColor(_selectionId);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The flag lives only in native state; GetIsEnabledSelectionPass reads it back from there rather
  /// than from a managed copy.
  /// </summary>
  public static void SetIsEnabledSelectionPass(bool isEnabledSelectionPass) {
    BrateZaEngine3DPINVOKE.SetIsEnabledSelectionPass(isEnabledSelectionPass);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static bool GetIsEnabledSelectionPass() {
    bool ret = BrateZaEngine3DPINVOKE.GetIsEnabledSelectionPass();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Screen coordinates are unsigned, so negative positions must be rejected or clamped before
  /// casting: in unchecked code (uint)(-1) becomes 4294967295, which is passed on as is.
  /// </summary>
  public static ulong GetSelectionID(uint _uiScreenX, uint _uiScreenY) {
    ulong ret = BrateZaEngine3DPINVOKE.GetSelectionID(_uiScreenX, _uiScreenY);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The returned BRATETORSelectionInfo is wrapped with ownership true and without a zero check, so
  /// it is never null and disposing it frees the native copy.
  /// </summary>
  public static BRATETORSelectionInfo GetSelectionInfo(uint _uiScreenX, uint _uiScreenY) {
    BRATETORSelectionInfo ret = new BRATETORSelectionInfo(BrateZaEngine3DPINVOKE.GetSelectionInfo(_uiScreenX, _uiScreenY), true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Results are written into the caller's VectorSelectionInfo and nothing is returned; the four
  /// rectangle values are unsigned with the same wrap-around caveat as GetSelectionID.
  /// </summary>
  public static void GatherSelectionInfoRect(uint _uiScreenX, uint _uiScreenY, uint _uiWidth, uint _uiHeight, VectorSelectionInfo _results) {
    BrateZaEngine3DPINVOKE.GatherSelectionInfoRect(_uiScreenX, _uiScreenY, _uiWidth, _uiHeight, VectorSelectionInfo.getCPtr(_results));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The outputs come Z first, then X, the reverse of EncodeHeightmapIndices and the second
  /// DecodeSelectionId overload, which both list X before Z.
  /// </summary>
  public static bool GetHeightmapIndices(uint _uiScreenX, uint _uiScreenY, out ushort _usIndexZ, out ushort _usIndexX) {
    bool ret = BrateZaEngine3DPINVOKE.GetHeightmapIndices(_uiScreenX, _uiScreenY, out _usIndexZ, out _usIndexX);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Two uints go in and one ulong comes out; the packing is done natively, and DecodeSelectionId
  /// and SplitSelectionId take the value back apart.
  /// </summary>
  public static ulong EncodeSelectionId(uint _uiSelHigh, uint _uiSelLow) {
    ulong ret = BrateZaEngine3DPINVOKE.EncodeSelectionId(_uiSelHigh, _uiSelLow);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// First overload: returns the value as two uints through out parameters, filled by native code.
  /// </summary>
  public static void DecodeSelectionId(ulong _ullSelValue, out uint _uiOutSelHigh, out uint _uiOutSelLow) {
    BrateZaEngine3DPINVOKE.DecodeSelectionId__SWIG_0(_ullSelValue, out _uiOutSelHigh, out _uiOutSelLow);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a uint, the same width as the _uiSelLow argument of EncodeSelectionId; the second
  /// DecodeSelectionId overload returns a high part together with an X and a Z index.
  /// </summary>
  public static uint EncodeHeightmapIndices(ushort _usIndexX, ushort _usIndexZ) {
    uint ret = BrateZaEngine3DPINVOKE.EncodeHeightmapIndices(_usIndexX, _usIndexZ);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Second overload, told apart from the first only by its out types: a uint high part plus two
  /// ushort heightmap indices.
  /// </summary>
  public static void DecodeSelectionId(ulong _ullSelValue, out uint _uiOutSelHigh, out ushort _usOutHeightmapIndexX, out ushort _usOutHeightmapIndexZ) {
    BrateZaEngine3DPINVOKE.DecodeSelectionId__SWIG_1(_ullSelValue, out _uiOutSelHigh, out _usOutHeightmapIndexX, out _usOutHeightmapIndexZ);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Has the same parameter types as the first DecodeSelectionId overload but calls its own native
  /// function; nothing on the managed side ties their results together.
  /// </summary>
  public static void SplitSelectionId(ulong _ullSelValue, out uint _uiSelHigh, out uint _uiSelLow) {
    BrateZaEngine3DPINVOKE.SplitSelectionId(_ullSelValue, out _uiSelHigh, out _uiSelLow);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Vertex declarations come back as opaque pointer wrappers with ownership false, and null when
  /// native code returns a zero pointer.
  /// </summary>
  public static SWIGTYPE_p_SELLAVEXVertexDeclaration GetDefaultVertexDeclaration() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetDefaultVertexDeclaration();
    SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SWIGTYPE_p_SELLAVEXVertexDeclaration GetLinesVertexDeclaration() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetLinesVertexDeclaration();
    SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SWIGTYPE_p_SELLAVEXVertexDeclaration GetVolumetricRenderingVertexDeclaration() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetVolumetricRenderingVertexDeclaration();
    SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SWIGTYPE_p_SELLAVEXVertexDeclaration GetCompoundLinesVertexDeclaration() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetCompoundLinesVertexDeclaration();
    SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SWIGTYPE_p_SELLAVEXVertexDeclaration GetCompoundPointsVertexDeclaration() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetCompoundPointsVertexDeclaration();
    SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SWIGTYPE_p_SELLAVEXVertexDeclaration GetLitVertexDeclaration() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetLitVertexDeclaration();
    SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The enum is cast to int, so eBRATETORTexture values must line up with the native numbering;
  /// ownership false on the returned texture.
  /// </summary>
  public static SELLAVEXTexture GetTemplateTexture(eBRATETORTexture _texture) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetTemplateTexture((int)_texture);
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same int cast for eBRATETORMesh; the template mesh is wrapped with ownership false, unlike the
  /// mesh from CreateLinesMesh.
  /// </summary>
  public static SELLAVEXIndexedMesh GetTemplateMesh(eBRATETORMesh _meshID) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetTemplateMesh((int)_meshID);
    SELLAVEXIndexedMesh ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXIndexedMesh(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Shared quad meshes for lines and points, both wrapped with ownership false.
  /// </summary>
  public static SELLAVEXIndexedMesh GetLinesQuadMesh() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetLinesQuadMesh();
    SELLAVEXIndexedMesh ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXIndexedMesh(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXIndexedMesh GetPointsQuadMesh() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetPointsQuadMesh();
    SELLAVEXIndexedMesh ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXIndexedMesh(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Instance batch: BeginInstances opens it, InstanceColorARGB and InstancePositionSize or
  /// InstancePositionSizes add per-instance data, and EndInstances hands over the mesh and effect.
  /// No count is kept here, so each record goes straight to native code.
  /// </summary>
  public static void BeginInstances() {
    BrateZaEngine3DPINVOKE.BeginInstances();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void InstanceColorARGB(uint _uiColor) {
    BrateZaEngine3DPINVOKE.InstanceColorARGB(_uiColor);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Single-size form; InstancePositionSizes below takes separate X and Z sizes instead.
  /// </summary>
  public static void InstancePositionSize(SELLAVEXVector3 _vPosition, float _fSize) {
    BrateZaEngine3DPINVOKE.InstancePositionSize(SELLAVEXVector3.getCPtr(_vPosition), _fSize);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void InstancePositionSizes(SELLAVEXVector3 _vPosition, float _fSizeX, float _fSizeZ) {
    BrateZaEngine3DPINVOKE.InstancePositionSizes(SELLAVEXVector3.getCPtr(_vPosition), _fSizeX, _fSizeZ);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Mesh and effect are passed by handle and _bLoopOnInstances is forwarded as is; this call
  /// closes the batch opened by BeginInstances.
  /// </summary>
  public static void EndInstances(SELLAVEXIndexedMesh _pMesh, SELLAVEXShaderEffect _pEffect, bool _bLoopOnInstances) {
    BrateZaEngine3DPINVOKE.EndInstances(SELLAVEXIndexedMesh.getCPtr(_pMesh), SELLAVEXShaderEffect.getCPtr(_pEffect), _bLoopOnInstances);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Despite the Create name, the wrapper gets ownership false, so disposing it leaves the native
  /// instances mesh allocated.
  /// </summary>
  public static BRATETORInstancesMesh CreateInstancesMesh(SELLAVEXIndexedMesh _pPerInstanceMesh) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.CreateInstancesMesh(SELLAVEXIndexedMesh.getCPtr(_pPerInstanceMesh));
    BRATETORInstancesMesh ret = (cPtr == IntPtr.Zero) ? null : new BRATETORInstancesMesh(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The enum is cast to int, so eBRATETORSamplingMode must match the native numbering. This binds
  /// state for later heightmap draws and draws nothing itself.
  /// </summary>
  public static void SetHeightmapTexture(SELLAVEXTexture _pHeightmapTexture, eBRATETORSamplingMode _samplingMode) {
    BrateZaEngine3DPINVOKE.SetHeightmapTexture(SELLAVEXTexture.getCPtr(_pHeightmapTexture), (int)_samplingMode);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The Set calls from here to SetLitAmbientColorConstant forward values and return no status, so
  /// the only failure signal is the pending-exception check.
  /// </summary>
  public static void SetHeightmapOffsetsTexture(SELLAVEXTexture _pHeightmapOffsetsTexture) {
    BrateZaEngine3DPINVOKE.SetHeightmapOffsetsTexture(SELLAVEXTexture.getCPtr(_pHeightmapOffsetsTexture));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void SetIndexingTexture(SELLAVEXTexture _pIndexingTexture) {
    BrateZaEngine3DPINVOKE.SetIndexingTexture(SELLAVEXTexture.getCPtr(_pIndexingTexture));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void SetCellInfoTexture(SELLAVEXTexture _pCellInfoTexture) {
    BrateZaEngine3DPINVOKE.SetCellInfoTexture(SELLAVEXTexture.getCPtr(_pCellInfoTexture));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Width and height are signed ints here, while CreateHeightmapTexture takes uint sizes; a size
  /// above int.MaxValue cannot be passed through this call.
  /// </summary>
  public static void SetTextureDimensions(int _iWidth, int _iHeight) {
    BrateZaEngine3DPINVOKE.SetTextureDimensions(_iWidth, _iHeight);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Min and max are forwarded as given; nothing here checks that _fMin is below _fMax.
  /// </summary>
  public static void SetGradientYMinMax(float _fMin, float _fMax) {
    BrateZaEngine3DPINVOKE.SetGradientYMinMax(_fMin, _fMax);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The parameter block is passed by handle, so the native side reads the caller's
  /// BRATETORGradientParams object rather than a copy made here.
  /// </summary>
  public static void SetGradientParams(BRATETORGradientParams _cValue) {
    BrateZaEngine3DPINVOKE.SetGradientParams(BRATETORGradientParams.getCPtr(_cValue));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void SetHeightmapMeshSize(float _fSizeX, float _fSizeY) {
    BrateZaEngine3DPINVOKE.SetHeightmapMeshSize(_fSizeX, _fSizeY);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Two Vector4 values are passed by handle in one call; their component layout is defined
  /// natively.
  /// </summary>
  public static void SetHeightmapOffsetScale(SELLAVEXVector4 _vPositionScaleOffset, SELLAVEXVector4 _vTexcoordScaleOffset) {
    BrateZaEngine3DPINVOKE.SetHeightmapOffsetScale(SELLAVEXVector4.getCPtr(_vPositionScaleOffset), SELLAVEXVector4.getCPtr(_vTexcoordScaleOffset));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes the same Vector4 type as the _vPackedFloatParams argument of CreateHeightmapTexture and
  /// UpdateHeightmapTexture.
  /// </summary>
  public static void SetPackedFloatParams(SELLAVEXVector4 _vPackedFloatParams) {
    BrateZaEngine3DPINVOKE.SetPackedFloatParams(SELLAVEXVector4.getCPtr(_vPackedFloatParams));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void SetWorldXZOffsetSize(SELLAVEXVector4 _vWorldXZOffsetSize) {
    BrateZaEngine3DPINVOKE.SetWorldXZOffsetSize(SELLAVEXVector4.getCPtr(_vWorldXZOffsetSize));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Scale and offset travel as two plain floats in one call.
  /// </summary>
  public static void SetHeightmapHeightsScaleAndOffset(float _fScale, float _fOffset) {
    BrateZaEngine3DPINVOKE.SetHeightmapHeightsScaleAndOffset(_fScale, _fOffset);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passed by handle like SetGradientParams.
  /// </summary>
  public static void SetGridParams(BRATETORGridParams _vValue) {
    BrateZaEngine3DPINVOKE.SetGridParams(BRATETORGridParams.getCPtr(_vValue));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void SetLitAmbientColorConstant(SELLAVEXVector3 _value) {
    BrateZaEngine3DPINVOKE.SetLitAmbientColorConstant(SELLAVEXVector3.getCPtr(_value));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes no arguments; the default material is defined natively.
  /// </summary>
  public static void SetDefaultMaterial() {
    BrateZaEngine3DPINVOKE.SetDefaultMaterial();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Predefined render states are returned with ownership false and null on a zero pointer, ready
  /// to hand to the Push calls below.
  /// </summary>
  public static SELLAVEXBlendState GetWallBlendState() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetWallBlendState();
    SELLAVEXBlendState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXBlendState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXBlendState GetWallBlendStateKeepSelectionBuffer() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetWallBlendStateKeepSelectionBuffer();
    SELLAVEXBlendState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXBlendState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXBlendState GetTextBlendState() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetTextBlendState();
    SELLAVEXBlendState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXBlendState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Rasterizer presets follow the same pattern: ownership false, null on a zero pointer.
  /// </summary>
  public static SELLAVEXRasterizerState GetDefaultRasterizerState() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetDefaultRasterizerState();
    SELLAVEXRasterizerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXRasterizerState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXRasterizerState GetBackfaceCullingState() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetBackfaceCullingState();
    SELLAVEXRasterizerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXRasterizerState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXRasterizerState GetFrontFaceCullingState() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetFrontFaceCullingState();
    SELLAVEXRasterizerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXRasterizerState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXRasterizerState GetCoplanarLinesRasterizerState() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetCoplanarLinesRasterizerState();
    SELLAVEXRasterizerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXRasterizerState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Depth-stencil presets come in four forms, covering the enabled and disabled combinations of
  /// depth test and depth write.
  /// </summary>
  public static SELLAVEXDepthStencilState GetDefaultDepthStencilState() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetDefaultDepthStencilState();
    SELLAVEXDepthStencilState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXDepthStencilState GetDepthTestDisabledWriteEnabledState() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetDepthTestDisabledWriteEnabledState();
    SELLAVEXDepthStencilState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXDepthStencilState GetDepthTestEnabledWriteDisabledState() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetDepthTestEnabledWriteDisabledState();
    SELLAVEXDepthStencilState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXDepthStencilState GetDepthTestDisabledWriteDisabledState() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetDepthTestDisabledWriteDisabledState();
    SELLAVEXDepthStencilState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Push and Pop are forwarded without a managed stack, so balancing each Push with the matching
  /// Pop is up to the caller; nothing here records the depth.
  /// </summary>
  public static void PushDepthStencilState(SELLAVEXDepthStencilState depthStencilState) {
    BrateZaEngine3DPINVOKE.PushDepthStencilState(SELLAVEXDepthStencilState.getCPtr(depthStencilState));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void PushBlendState(SELLAVEXBlendState blendState) {
    BrateZaEngine3DPINVOKE.PushBlendState(SELLAVEXBlendState.getCPtr(blendState));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void PushRasterizerState(SELLAVEXRasterizerState rasterizerState) {
    BrateZaEngine3DPINVOKE.PushRasterizerState(SELLAVEXRasterizerState.getCPtr(rasterizerState));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each Pop takes no argument and removes whatever the native stack of that kind holds on top.
  /// </summary>
  public static void PopBlendState() {
    BrateZaEngine3DPINVOKE.PopBlendState();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void PopDepthStencilState() {
    BrateZaEngine3DPINVOKE.PopDepthStencilState();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void PopRasterizerState() {
    BrateZaEngine3DPINVOKE.PopRasterizerState();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the current blend state wrapped with ownership false and without a zero check, so
  /// unlike GetWallBlendState it never returns null.
  /// </summary>
  public static SELLAVEXBlendState GetBlendState() {
    SELLAVEXBlendState ret = new SELLAVEXBlendState(BrateZaEngine3DPINVOKE.GetBlendState(), false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same no-null, ownership-false wrapping as GetBlendState.
  /// </summary>
  public static SELLAVEXDepthStencilState GetDepthStencilState() {
    SELLAVEXDepthStencilState ret = new SELLAVEXDepthStencilState(BrateZaEngine3DPINVOKE.GetDepthStencilState(), false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXRasterizerState GetRasterizerState() {
    SELLAVEXRasterizerState ret = new SELLAVEXRasterizerState(BrateZaEngine3DPINVOKE.GetRasterizerState(), false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Only the two sizes and the raw float pointer are passed, with no array length checked here, so
  /// the buffer must cover what the native code reads; the texture comes back with ownership false,
  /// or null on a zero pointer.
  /// </summary>
  public static SELLAVEXTexture CreateHeightmapTexture(uint _uiSizeI, uint _uiSizeJ, SWIGTYPE_p_float _pafHeights, SELLAVEXVector4 _vPackedFloatParams) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.CreateHeightmapTexture(_uiSizeI, _uiSizeJ, SWIGTYPE_p_float.getCPtr(_pafHeights), SELLAVEXVector4.getCPtr(_vPackedFloatParams));
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same shape as CreateHeightmapTexture without the packed parameters.
  /// </summary>
  public static SELLAVEXTexture CreateHeightmapOffsetsTexture(uint _uiSizeI, uint _uiSizeJ, SWIGTYPE_p_float _pafOffsets) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.CreateHeightmapOffsetsTexture(_uiSizeI, _uiSizeJ, SWIGTYPE_p_float.getCPtr(_pafOffsets));
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes no dimensions, unlike CreateHeightmapTexture, and returns the native bool unchanged.
  /// </summary>
  public static bool UpdateHeightmapTexture(SELLAVEXTexture _pTexture, SWIGTYPE_p_float _pafHeights, SELLAVEXVector4 _vPackedFloatParams) {
    bool ret = BrateZaEngine3DPINVOKE.UpdateHeightmapTexture(SELLAVEXTexture.getCPtr(_pTexture), SWIGTYPE_p_float.getCPtr(_pafHeights), SELLAVEXVector4.getCPtr(_vPackedFloatParams));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Offset counterpart of UpdateHeightmapTexture, with the same bool result passed straight
  /// through.
  /// </summary>
  public static bool UpdateHeightmapOffsetTexture(SELLAVEXTexture _pTexture, SWIGTYPE_p_float _pafXZOffsets) {
    bool ret = BrateZaEngine3DPINVOKE.UpdateHeightmapOffsetTexture(SELLAVEXTexture.getCPtr(_pTexture), SWIGTYPE_p_float.getCPtr(_pafXZOffsets));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The gradient stops arrive as an opaque native vector handle, so they cannot be passed as a C#
  /// list through this signature; _uiSizeI is forwarded as given.
  /// </summary>
  public static SELLAVEXTexture CreateGradientTexture(uint _uiSizeI, SWIGTYPE_p_std__vectorT_SELLAVEXGradientStop_t _aGraidentStops) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.CreateGradientTexture(_uiSizeI, SWIGTYPE_p_std__vectorT_SELLAVEXGradientStop_t.getCPtr(_aGraidentStops));
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The uint is passed by value and the converted value is returned, so the caller's input is not
  /// altered.
  /// </summary>
  public static uint ArgbToAbgr(uint _uiColor) {
    uint ret = BrateZaEngine3DPINVOKE.ArgbToAbgr(_uiColor);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Sampler presets are wrapped with ownership false, or null on a zero pointer.
  /// </summary>
  public static SELLAVEXSamplerState GetClampSampler() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetClampSampler();
    SELLAVEXSamplerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXSamplerState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXSamplerState GetPointClampSampler() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.GetPointClampSampler();
    SELLAVEXSamplerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXSamplerState(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// BeginScene and EndScene are separate native calls with no managed bookkeeping between them.
  /// </summary>
  public static void BeginScene() {
    BrateZaEngine3DPINVOKE.BeginScene();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void EndScene() {
    BrateZaEngine3DPINVOKE.EndScene();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A single bool selects the face culling default and is forwarded unchanged.
  /// </summary>
  public static void SetDefaultFaceCullingMode(bool _bBackFace) {
    BrateZaEngine3DPINVOKE.SetDefaultFaceCullingMode(_bBackFace);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The enum is cast to int on the way in, and the native bool reports whether the change was
  /// accepted.
  /// </summary>
  public static bool SetUpAxis(eBRATETORUpAxis _upAxis) {
    bool ret = BrateZaEngine3DPINVOKE.SetUpAxis((int)_upAxis);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The native int is cast to eBRATETORUpAxis without a range check; C# allows any int in an enum,
  /// so an unknown native value comes back as an unnamed enum value rather than as an exception.
  /// </summary>
  public static eBRATETORUpAxis GetUpAxis() {
    int ret = BrateZaEngine3DPINVOKE.GetUpAxis();
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return (eBRATETORUpAxis)ret;
  }

  /// <summary>
  /// Same tolerance handling as Vector4Equality: epsilon is forwarded and applied natively.
  /// </summary>
  public static bool Vector3Equality(SELLAVEXVector3 a, SELLAVEXVector3 b, float epsilon) {
    bool ret = BrateZaEngine3DPINVOKE.Vector3Equality(SELLAVEXVector3.getCPtr(a), SELLAVEXVector3.getCPtr(b), epsilon);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The sort rules return bool, so they fit neither Comparison&lt;T&gt; nor IComparer&lt;T&gt;
  /// without an adapter; each call also crosses the interop boundary, and sorting 1000 items takes
  /// on the order of 10,000 comparisons.
  /// </summary>
  public static bool Vector3SortRuleOnX(SELLAVEXVector3 vertex1, SELLAVEXVector3 vertex2) {
    bool ret = BrateZaEngine3DPINVOKE.Vector3SortRuleOnX(SELLAVEXVector3.getCPtr(vertex1), SELLAVEXVector3.getCPtr(vertex2));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static bool Vector3SortRuleOnY(SELLAVEXVector3 vertex1, SELLAVEXVector3 vertex2) {
    bool ret = BrateZaEngine3DPINVOKE.Vector3SortRuleOnY(SELLAVEXVector3.getCPtr(vertex1), SELLAVEXVector3.getCPtr(vertex2));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static bool Vector3SortRuleOnZ(SELLAVEXVector3 vertex1, SELLAVEXVector3 vertex2) {
    bool ret = BrateZaEngine3DPINVOKE.Vector3SortRuleOnZ(SELLAVEXVector3.getCPtr(vertex1), SELLAVEXVector3.getCPtr(vertex2));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns a float from native code; the angle unit is set there.
  /// </summary>
  public static float GetVectorsAngle(SELLAVEXVector3 n1, SELLAVEXVector3 n2) {
    float ret = BrateZaEngine3DPINVOKE.GetVectorsAngle(SELLAVEXVector3.getCPtr(n1), SELLAVEXVector3.getCPtr(n2));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Mixes argument types: v1 and v2 are Vector3_d while Reference is SELLAVEXVector3; the overload
  /// without a reference calls its own native function.
  /// </summary>
  public static float GetVectorsAngleSigned(Vector3_d v1, Vector3_d v2, SELLAVEXVector3 Reference) {
    float ret = BrateZaEngine3DPINVOKE.GetVectorsAngleSigned__SWIG_0(Vector3_d.getCPtr(v1), Vector3_d.getCPtr(v2), SELLAVEXVector3.getCPtr(Reference));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static float GetVectorsAngleSigned(Vector3_d v1, Vector3_d v2) {
    float ret = BrateZaEngine3DPINVOKE.GetVectorsAngleSigned__SWIG_1(Vector3_d.getCPtr(v1), Vector3_d.getCPtr(v2));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns nothing and passes n, p and q all by handle, so any output has to land in objects the
  /// caller supplies.
  /// </summary>
  public static void ComputePlaneSpace(SELLAVEXVector3 n, SELLAVEXVector3 p, SELLAVEXVector3 q) {
    BrateZaEngine3DPINVOKE.ComputePlaneSpace(SELLAVEXVector3.getCPtr(n), SELLAVEXVector3.getCPtr(p), SELLAVEXVector3.getCPtr(q));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same form as ComputePlaneSpace: no return value, four handles passed in, results only through
  /// the passed objects.
  /// </summary>
  public static void ComputeTextureSpace(SELLAVEXVector3 points, SELLAVEXVector2 texCoords, SELLAVEXVector3 Tangent, SELLAVEXVector3 Binormal) {
    BrateZaEngine3DPINVOKE.ComputeTextureSpace(SELLAVEXVector3.getCPtr(points), SELLAVEXVector2.getCPtr(texCoords), SELLAVEXVector3.getCPtr(Tangent), SELLAVEXVector3.getCPtr(Binormal));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Vector3 results follow the Vector4 rule: a new native vector per call, wrapped with ownership
  /// true.
  /// </summary>
  public static SELLAVEXVector3 Vector3Max(SELLAVEXVector3 A, SELLAVEXVector3 B) {
    SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.Vector3Max(SELLAVEXVector3.getCPtr(A), SELLAVEXVector3.getCPtr(B)), true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXVector3 Vector3Min(SELLAVEXVector3 A, SELLAVEXVector3 B) {
    SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.Vector3Min(SELLAVEXVector3.getCPtr(A), SELLAVEXVector3.getCPtr(B)), true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same ownership as Vector3Max; the floor is computed natively.
  /// </summary>
  public static SELLAVEXVector3 Vector3Floor(SELLAVEXVector3 A) {
    SELLAVEXVector3 ret = new SELLAVEXVector3(BrateZaEngine3DPINVOKE.Vector3Floor(SELLAVEXVector3.getCPtr(A)), true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
