/*
 * Wraps a native texture manager in a managed class, passing each call through
 * BrateZaEngine3DPINVOKE with the stored native pointer. Every instance method first calls
 * CheckHandle, then the native function, then wraps any returned pointer, then rethrows any
 * exception the native side left pending. Instances come from the public constructor, which owns a
 * newly created native object, or from GetInstance, which wraps an existing one without owning it.
 * Textures and platform textures handed back are wrapped with ownership false, and a zero pointer
 * comes back as null rather than as an empty wrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public partial class SELLAVEXTextureManager : IDisposable {
  /// <summary>
  /// The HandleRef pairs the native pointer with this wrapper, so the wrapper stays reachable until
  /// each P/Invoke call that receives it has returned.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Set once in the constructor. Within this class it only decides which exception CheckHandle
  /// throws for a zero handle.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Used by the public constructor with ownership true and by GetInstance with ownership false. No
  /// check is made that cPtr is non-zero.
  /// </summary>
  internal SELLAVEXTextureManager(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets other wrappers pass this object to native calls. A null wrapper becomes a zero pointer
  /// instead of throwing, so null reaches native code as a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(SELLAVEXTextureManager obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose() was never called, because Dispose() suppresses finalization. It passes
  /// false to the Dispose overload.
  /// </summary>
  ~SELLAVEXTextureManager() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  /// <summary>
  /// Calls Dispose(true) first and then suppresses the finalizer, so the finalizer cannot call
  /// Dispose(false) afterwards.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// A zero handle on an owning wrapper throws ObjectDisposedException. A zero handle on a
  /// non-owning wrapper throws NullReferenceException. Any non-zero handle passes, even if the
  /// native object behind it is gone.
  /// </summary>
  private void CheckHandle() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
  }

  /// <summary>
  /// The native object is created before the pending-exception check. If native construction
  /// failed, the exception is thrown from this constructor after the wrapper fields are already
  /// set.
  /// </summary>
  public SELLAVEXTextureManager() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXTextureManager(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXTexture GetWhite() {
    CheckHandle();
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_GetWhite(swigCPtr);
    // The ownership flag false is the same flag that makes a wrapper of this class non-owning. A
    // zero result gives null, so callers must test for null.
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    // The pending check runs after the wrapper is built. When it throws, the wrapper just made is
    // dropped and never returned.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SELLAVEXTexture GetBlack() {
    CheckHandle();
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_GetBlack(swigCPtr);
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SELLAVEXTexture GetDefaultNormal() {
    CheckHandle();
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_GetDefaultNormal(swigCPtr);
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Three Aquire overloads call three separate native entry points. The shorter ones do not
  /// forward defaults from C#, so any default hint or load flag is set on the native side.
  /// </summary>
  public SELLAVEXTexture Aquire(string _pResourceName, eDefaultTextureType _typeHint, bool _bLoadImmediately) {
    CheckHandle();
    // The enum is passed as its int value. Values outside the defined members still cross over
    // unchanged.
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_Aquire__SWIG_0(swigCPtr, _pResourceName, (int)_typeHint, _bLoadImmediately);
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SELLAVEXTexture Aquire(string _pResourceName, eDefaultTextureType _typeHint) {
    CheckHandle();
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_Aquire__SWIG_1(swigCPtr, _pResourceName, (int)_typeHint);
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SELLAVEXTexture Aquire(string _pResourceName) {
    CheckHandle();
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_Aquire__SWIG_2(swigCPtr, _pResourceName);
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike the texture methods, this returns an opaque platform-texture pointer wrapper, also
  /// non-owning and null when the native result is zero.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXPlatformTexture CreateInternalTexture(string _pcFileName) {
    CheckHandle();
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_CreateInternalTexture__SWIG_0(swigCPtr, _pcFileName);
    SWIGTYPE_p_SELLAVEXPlatformTexture ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXPlatformTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The byte buffer goes across as a raw pointer with a separate size. Nothing here ties
  /// _uiDataSize to the buffer's real length.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXPlatformTexture CreateInternalTexture(SWIGTYPE_p_unsigned_char _pTextureData, uint _uiDataSize) {
    CheckHandle();
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_CreateInternalTexture__SWIG_1(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(_pTextureData), _uiDataSize);
    SWIGTYPE_p_SELLAVEXPlatformTexture ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXPlatformTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Takes no arguments and returns nothing. Its only result is a possible pending native
  /// exception.
  /// </summary>
  public void Update() {
    CheckHandle();
    BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_Update(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns the native count as an unsigned value. Zero is a normal result, not an error.
  /// </summary>
  public uint GetQueueLength() {
    CheckHandle();
    uint ret = BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_GetQueueLength(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static, so it skips CheckHandle. Each call allocates a new managed wrapper, so two results
  /// need not be reference-equal even if they wrap the same pointer.
  /// </summary>
  public static SELLAVEXTextureManager GetInstance() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_GetInstance();
    // With ownership false, CheckHandle on this wrapper reports a zero handle as
    // NullReferenceException rather than ObjectDisposedException.
    SELLAVEXTextureManager ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTextureManager(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SELLAVEXTexture CreateHeightmapTexture(uint _uiSizeI, uint _uiSizeJ, SWIGTYPE_p_float _pafHeights, SELLAVEXVector4 _vPackedFloatParams) {
    CheckHandle();
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_CreateHeightmapTexture(swigCPtr, _uiSizeI, _uiSizeJ, SWIGTYPE_p_float.getCPtr(_pafHeights), SELLAVEXVector4.getCPtr(_vPackedFloatParams));
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public SELLAVEXTexture CreateHeightmapOffsetsTexture(uint _uiSizeI, uint _uiSizeJ, SWIGTYPE_p_float _pafXZOffsets) {
    CheckHandle();
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_CreateHeightmapOffsetsTexture(swigCPtr, _uiSizeI, _uiSizeJ, SWIGTYPE_p_float.getCPtr(_pafXZOffsets));
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native bool unchanged. A null texture reaches native code as a zero pointer
  /// through getCPtr.
  /// </summary>
  public bool UpdateHeightmapTexture(SELLAVEXTexture _pTexture, SWIGTYPE_p_float _pafHeights, SELLAVEXVector4 _vPackedFloatParams) {
    CheckHandle();
    bool ret = BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_UpdateHeightmapTexture(swigCPtr, SELLAVEXTexture.getCPtr(_pTexture), SWIGTYPE_p_float.getCPtr(_pafHeights), SELLAVEXVector4.getCPtr(_vPackedFloatParams));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same pattern as UpdateHeightmapTexture but for the XZ offsets array, with no packed-parameter
  /// vector.
  /// </summary>
  public bool UpdateHeightmapOffsetTexture(SELLAVEXTexture _pTexture, SWIGTYPE_p_float _pafXZOffsets) {
    CheckHandle();
    bool ret = BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_UpdateHeightmapOffsetTexture(swigCPtr, SELLAVEXTexture.getCPtr(_pTexture), SWIGTYPE_p_float.getCPtr(_pafXZOffsets));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The gradient stops are passed as a pointer to a native vector, so the caller must build them
  /// in native form. Only the pointer crosses here, not a managed copy.
  /// </summary>
  public SELLAVEXTexture CreateGradientTexture(uint _uiSize, bool _bVertical, SWIGTYPE_p_std__vectorT_SELLAVEXGradientStop_t _aGraidentStops) {
    CheckHandle();
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_CreateGradientTexture(swigCPtr, _uiSize, _bVertical, SWIGTYPE_p_std__vectorT_SELLAVEXGradientStop_t.getCPtr(_aGraidentStops));
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// This overload names a file, and the other overload takes raw bytes plus a format. The two map
  /// to different native entry points.
  /// </summary>
  public SELLAVEXTexture Create3DTexture(uint _uiWidth, uint _uiHeight, uint _uiDepth, bool _bGenerateMipMaps, string _pFileName) {
    CheckHandle();
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_Create3DTexture__SWIG_0(swigCPtr, _uiWidth, _uiHeight, _uiDepth, _bGenerateMipMaps, _pFileName);
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The format enum is cast to int. Nothing checks the data buffer against width times height
  /// times depth.
  /// </summary>
  public SELLAVEXTexture Create3DTexture(uint _uiWidth, uint _uiHeight, uint _uiDepth, bool _bGenerateMipMaps, eSELLAVEXTextureFormat _format, SWIGTYPE_p_unsigned_char _pvData) {
    CheckHandle();
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_Create3DTexture__SWIG_1(swigCPtr, _uiWidth, _uiHeight, _uiDepth, _bGenerateMipMaps, (int)_format, SWIGTYPE_p_unsigned_char.getCPtr(_pvData));
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Layers go across as a pointer to a native vector, alongside the shared width and height for
  /// the array.
  /// </summary>
  public SELLAVEXTexture CreateArrayTexture(SWIGTYPE_p_std__vectorT_SELLAVEXTextureLayer_t _aLayers, uint _uiWidth, uint _uiHeight, bool _bGenerateMipMaps) {
    CheckHandle();
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_CreateArrayTexture(swigCPtr, SWIGTYPE_p_std__vectorT_SELLAVEXTextureLayer_t.getCPtr(_aLayers), _uiWidth, _uiHeight, _bGenerateMipMaps);
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns nothing, so any computed result can only come back through the pointer arguments it
  /// passes, such as the vector.
  /// </summary>
  public void CalculatePackedFloatParams(uint _uiSizeI, uint _uiSizeJ, SWIGTYPE_p_float _pafHeights, SELLAVEXVector4 _vPackedFloatParams) {
    CheckHandle();
    BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_CalculatePackedFloatParams(swigCPtr, _uiSizeI, _uiSizeJ, SWIGTYPE_p_float.getCPtr(_pafHeights), SELLAVEXVector4.getCPtr(_vPackedFloatParams));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void EncodeFloatsIntoRGBA(uint _uiSizeI, uint _uiSizeJ, SWIGTYPE_p_float _pafHeights, SWIGTYPE_p_unsigned_int _pDest, SELLAVEXVector4 _vPackedFloatParams) {
    CheckHandle();
    BrateZaEngine3DPINVOKE.SELLAVEXTextureManager_EncodeFloatsIntoRGBA(swigCPtr, _uiSizeI, _uiSizeJ, SWIGTYPE_p_float.getCPtr(_pafHeights), SWIGTYPE_p_unsigned_int.getCPtr(_pDest), SELLAVEXVector4.getCPtr(_vPackedFloatParams));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
