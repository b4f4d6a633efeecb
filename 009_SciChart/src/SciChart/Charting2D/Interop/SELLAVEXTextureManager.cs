/*
 * Wraps a native texture manager behind a managed handle and forwards every operation through
 * NativeMethods, turning native pointers into managed wrapper objects. Each instance holds a
 * HandleRef to the native object plus a flag saying whether this wrapper must delete it; Dispose
 * or the finalizer deletes it at most once when owned and then zeroes the handle. Every instance
 * method checks the handle first and throws if it is zero, calls the native entry point, then
 * rethrows any exception the native side queued in SWIGPendingException before returning. Textures
 * handed back are wrapped as non-owning, so disposing them does not free native memory.
 */
namespace SciChart.Charting2D.Interop {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Shares the native instance across wrappers: GetInstance and returned textures wrap existing
/// pointers without ownership, while only the public constructor creates and owns a new native
/// manager.
/// </summary>
public class SELLAVEXTextureManager : IDisposable {
  /// <summary>
  /// HandleRef keeps this wrapper reachable for the duration of each P/Invoke call, so the
  /// finalizer cannot delete the native object while a call is still using it.
  /// </summary>
  private global::System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True means this wrapper is responsible for deleting the native object; Dispose clears it
  /// before deleting, so a second Dispose never deletes twice.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer; cMemoryOwn decides whether Dispose will delete it, and every
  /// caller shown here except the public constructor passes false.
  /// </summary>
  internal SELLAVEXTextureManager(global::System.IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper becomes a zero HandleRef, so native code receives a null pointer instead of the
  /// managed side throwing.
  /// </summary>
  internal static global::System.Runtime.InteropServices.HandleRef GetCPtr(SELLAVEXTextureManager obj) {
    return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Dispose(false) still deletes an owned native object, because Dispose ignores the disposing
  /// argument.
  /// </summary>
  ~SELLAVEXTextureManager() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  /// <summary>
  /// Finalization is suppressed only after the native delete has run, so the finalizer does not
  /// repeat the work.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // Locking serializes concurrent Dispose calls so the zero check, ownership check and delete
    // act as one step.
    lock(this) {
      if(swigCPtr.Handle != global::System.IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is dropped before the delete call so a re-entrant or later Dispose sees
          // nothing left to free.
          swigCMemOwn = false;
          NativeMethods.delete_SELLAVEXTextureManager(swigCPtr);
        }
        // The handle is zeroed whether or not this wrapper owned it, so every later method call
        // fails its handle check.
        swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Creates a fresh native manager owned by this wrapper; the chained constructor stores the
  /// pointer before the pending-exception check runs.
  /// </summary>
  public SELLAVEXTextureManager() : this(NativeMethods.new_SELLAVEXTextureManager(), true) {
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  public SELLAVEXTexture GetWhite() {
    // A zero handle throws ObjectDisposedException only while the ownership flag is still set;
    // after Dispose has cleared it, the same call throws NullReferenceException instead.
    global::System.IntPtr cPtr = swigCPtr.Handle != global::System.IntPtr.Zero ? NativeMethods.SELLAVEXTextureManager_GetWhite(swigCPtr) : throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37477)) : (global::System.Exception)new global::System.NullReferenceException());
    // A zero native result maps to null; otherwise the texture is wrapped with ownership false, so
    // the manager side keeps control of its lifetime.
    SELLAVEXTexture ret = cPtr == global::System.IntPtr.Zero ? null : new SELLAVEXTexture(cPtr, false);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same check, call, wrap and pending-exception sequence as GetWhite, using its own native entry
  /// point.
  /// </summary>
  public SELLAVEXTexture GetBlack() {
    global::System.IntPtr cPtr = swigCPtr.Handle != global::System.IntPtr.Zero ? NativeMethods.SELLAVEXTextureManager_GetBlack(swigCPtr) : throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37486)) : (global::System.Exception)new global::System.NullReferenceException());
    SELLAVEXTexture ret = cPtr == global::System.IntPtr.Zero ? null : new SELLAVEXTexture(cPtr, false);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Follows the GetWhite pattern; a null return means the native side produced no texture.
  /// </summary>
  public SELLAVEXTexture GetDefaultNormal() {
    global::System.IntPtr cPtr = swigCPtr.Handle != global::System.IntPtr.Zero ? NativeMethods.SELLAVEXTextureManager_GetDefaultNormal(swigCPtr) : throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37483)) : (global::System.Exception)new global::System.NullReferenceException());
    SELLAVEXTexture ret = cPtr == global::System.IntPtr.Zero ? null : new SELLAVEXTexture(cPtr, false);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The type hint enum crosses the boundary as its int value; the resource name string is
  /// marshalled by the P/Invoke declaration in NativeMethods.
  /// </summary>
  public SELLAVEXTexture Aquire(string _pResourceName, eDefaultTextureType _typeHint, bool _bLoadImmediately) {
    global::System.IntPtr cPtr = swigCPtr.Handle != global::System.IntPtr.Zero ? NativeMethods.SELLAVEXTextureManager_Aquire__SWIG_0(swigCPtr, _pResourceName, (int)_typeHint, _bLoadImmediately) : throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37460)) : (global::System.Exception)new global::System.NullReferenceException());
    SELLAVEXTexture ret = cPtr == global::System.IntPtr.Zero ? null : new SELLAVEXTexture(cPtr, false);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Shorter overload that calls a separate native entry point without the immediate-load flag,
  /// leaving that choice to the native side.
  /// </summary>
  public SELLAVEXTexture Aquire(string _pResourceName, eDefaultTextureType _typeHint) {
    global::System.IntPtr cPtr = swigCPtr.Handle != global::System.IntPtr.Zero ? NativeMethods.SELLAVEXTextureManager_Aquire__SWIG_1(swigCPtr, _pResourceName, (int)_typeHint) : throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37457)) : (global::System.Exception)new global::System.NullReferenceException());
    SELLAVEXTexture ret = cPtr == global::System.IntPtr.Zero ? null : new SELLAVEXTexture(cPtr, false);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Name-only overload with its own native entry point; neither the type hint nor the load flag is
  /// passed.
  /// </summary>
  public SELLAVEXTexture Aquire(string _pResourceName) {
    global::System.IntPtr cPtr = swigCPtr.Handle != global::System.IntPtr.Zero ? NativeMethods.SELLAVEXTextureManager_Aquire__SWIG_2(swigCPtr, _pResourceName) : throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37466)) : (global::System.Exception)new global::System.NullReferenceException());
    SELLAVEXTexture ret = cPtr == global::System.IntPtr.Zero ? null : new SELLAVEXTexture(cPtr, false);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns an opaque platform texture wrapper rather than SELLAVEXTexture, again non-owning, and
  /// null when the native call yields a zero pointer.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXPlatformTexture CreateInternalTexture(string _pcFileName) {
    global::System.IntPtr cPtr = swigCPtr.Handle != global::System.IntPtr.Zero ? NativeMethods.SELLAVEXTextureManager_CreateInternalTexture__SWIG_0(swigCPtr, _pcFileName) : throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37447)) : (global::System.Exception)new global::System.NullReferenceException());
    SWIGTYPE_p_SELLAVEXPlatformTexture ret = cPtr == global::System.IntPtr.Zero ? null : new SWIGTYPE_p_SELLAVEXPlatformTexture(cPtr, false);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The raw data pointer and size go to native code unchanged; nothing here checks that the size
  /// matches the buffer, and a null data wrapper becomes a null pointer.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXPlatformTexture CreateInternalTexture(SWIGTYPE_p_unsigned_char _pTextureData, uint _uiDataSize) {
    global::System.IntPtr cPtr = swigCPtr.Handle != global::System.IntPtr.Zero ? NativeMethods.SELLAVEXTextureManager_CreateInternalTexture__SWIG_1(swigCPtr, SWIGTYPE_p_unsigned_char.GetHandleRef(_pTextureData), _uiDataSize) : throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37440)) : (global::System.Exception)new global::System.NullReferenceException());
    SWIGTYPE_p_SELLAVEXPlatformTexture ret = cPtr == global::System.IntPtr.Zero ? null : new SWIGTYPE_p_SELLAVEXPlatformTexture(cPtr, false);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Written as if/else instead of a ternary because there is no return value, but the order is the
  /// same: handle check, native call, then the pending-exception check.
  /// </summary>
  public void Update() {
    if (swigCPtr.Handle != global::System.IntPtr.Zero) {
      NativeMethods.SELLAVEXTextureManager_Update(swigCPtr);
    } else
      throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37453)) : (global::System.Exception)new global::System.NullReferenceException());
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The count comes straight back from native code as a uint; no wrapper object is involved.
  /// </summary>
  public uint GetQueueLength() {
    uint ret = swigCPtr.Handle != global::System.IntPtr.Zero ? NativeMethods.SELLAVEXTextureManager_GetQueueLength(swigCPtr) : throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37430)) : (global::System.Exception)new global::System.NullReferenceException());
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Static, so no handle check: the native singleton pointer is wrapped non-owning, which means
  /// disposing the returned wrapper only zeroes its handle and never deletes the shared instance.
  /// </summary>
  public static SELLAVEXTextureManager GetInstance() {
    global::System.IntPtr vmgType = NativeMethods.SELLAVEXTextureManager_GetInstance();
    // A zero pointer from native code returns null rather than an empty wrapper.
    SELLAVEXTextureManager vmgReturn = vmgType == global::System.IntPtr.Zero ? null : new SELLAVEXTextureManager(vmgType, false);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return vmgReturn;
  }

  /// <summary>
  /// Takes the same sizes, heights and parameter vector as CalculatePackedFloatParams; a null
  /// vector wrapper passes a null pointer via GetCPtr.
  /// </summary>
  public SELLAVEXTexture CreateHeightmapTexture(uint _uiSizeI, uint _uiSizeJ, SWIGTYPE_p_float _pafHeights, SELLAVEXVector4 _vPackedFloatParams) {
    global::System.IntPtr cPtr = swigCPtr.Handle != global::System.IntPtr.Zero ? NativeMethods.SELLAVEXTextureManager_CreateHeightmapTexture(swigCPtr, _uiSizeI, _uiSizeJ, SWIGTYPE_p_float.GetHandleRef(_pafHeights), SELLAVEXVector4.GetCPtr(_vPackedFloatParams)) : throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37427)) : (global::System.Exception)new global::System.NullReferenceException());
    SELLAVEXTexture ret = cPtr == global::System.IntPtr.Zero ? null : new SELLAVEXTexture(cPtr, false);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Dimensions and an offsets float pointer pass straight through; the returned texture is
  /// non-owning like all others here.
  /// </summary>
  public SELLAVEXTexture CreateHeightmapOffsetsTexture(uint _uiSizeI, uint _uiSizeJ, SWIGTYPE_p_float _pafXZOffsets) {
    global::System.IntPtr cPtr = swigCPtr.Handle != global::System.IntPtr.Zero ? NativeMethods.SELLAVEXTextureManager_CreateHeightmapOffsetsTexture(swigCPtr, _uiSizeI, _uiSizeJ, SWIGTYPE_p_float.GetHandleRef(_pafXZOffsets)) : throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37436)) : (global::System.Exception)new global::System.NullReferenceException());
    SELLAVEXTexture ret = cPtr == global::System.IntPtr.Zero ? null : new SELLAVEXTexture(cPtr, false);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The handle check is written as a separate throw because the native call returns a bool, which
  /// is passed back unchanged after the pending-exception check.
  /// </summary>
  public bool UpdateHeightmapTexture(SELLAVEXTexture _pTexture, SWIGTYPE_p_float _pafHeights, SELLAVEXVector4 _vPackedFloatParams) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero)
      throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37433)) : (global::System.Exception)new global::System.NullReferenceException());
    // A null texture or vector argument reaches native code as a zero pointer through its GetCPtr
    // helper.
    bool ret = NativeMethods.SELLAVEXTextureManager_UpdateHeightmapTexture(swigCPtr, SELLAVEXTexture.GetCPtr(_pTexture), SWIGTYPE_p_float.GetHandleRef(_pafHeights), SELLAVEXVector4.GetCPtr(_vPackedFloatParams));
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same shape as UpdateHeightmapTexture but without the parameter vector; the returned bool is
  /// the native result.
  /// </summary>
  public bool UpdateHeightmapOffsetTexture(SELLAVEXTexture _pTexture, SWIGTYPE_p_float _pafXZOffsets) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero)
      throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37410)) : (global::System.Exception)new global::System.NullReferenceException());
    bool ret = NativeMethods.SELLAVEXTextureManager_UpdateHeightmapOffsetTexture(swigCPtr, SELLAVEXTexture.GetCPtr(_pTexture), SWIGTYPE_p_float.GetHandleRef(_pafXZOffsets));
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Size, orientation flag and a handle to a native vector of gradient stops are passed as-is;
  /// building that vector is up to the caller.
  /// </summary>
  public SELLAVEXTexture CreateGradientTexture(uint _uiSize, bool _bVertical, SWIGTYPE_p_std__vectorT_SELLAVEXGradientStop_t _aGraidentStops) {
    global::System.IntPtr cPtr = swigCPtr.Handle != global::System.IntPtr.Zero ? NativeMethods.SELLAVEXTextureManager_CreateGradientTexture(swigCPtr, _uiSize, _bVertical, SWIGTYPE_p_std__vectorT_SELLAVEXGradientStop_t.GetHandleRef(_aGraidentStops)) : throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37423)) : (global::System.Exception)new global::System.NullReferenceException());
    SELLAVEXTexture ret = cPtr == global::System.IntPtr.Zero ? null : new SELLAVEXTexture(cPtr, false);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// File-based overload: dimensions, mipmap flag and file name go to the first native 3D entry
  /// point.
  /// </summary>
  public SELLAVEXTexture Create3DTexture(uint _uiWidth, uint _uiHeight, uint _uiDepth, bool _bGenerateMipMaps, string _pFileName) {
    global::System.IntPtr cPtr = swigCPtr.Handle != global::System.IntPtr.Zero ? NativeMethods.SELLAVEXTextureManager_Create3DTexture__SWIG_0(swigCPtr, _uiWidth, _uiHeight, _uiDepth, _bGenerateMipMaps, _pFileName) : throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37416)) : (global::System.Exception)new global::System.NullReferenceException());
    SELLAVEXTexture ret = cPtr == global::System.IntPtr.Zero ? null : new SELLAVEXTexture(cPtr, false);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Raw-data overload: the format enum is cast to int and the data pointer passed unchanged, so
  /// the buffer must match the width, height, depth and format given.
  /// </summary>
  public SELLAVEXTexture Create3DTexture(uint _uiWidth, uint _uiHeight, uint _uiDepth, bool _bGenerateMipMaps, eSELLAVEXTextureFormat _format, SWIGTYPE_p_unsigned_char _pvData) {
    global::System.IntPtr cPtr = swigCPtr.Handle != global::System.IntPtr.Zero ? NativeMethods.SELLAVEXTextureManager_Create3DTexture__SWIG_1(swigCPtr, _uiWidth, _uiHeight, _uiDepth, _bGenerateMipMaps, (int)_format, SWIGTYPE_p_unsigned_char.GetHandleRef(_pvData)) : throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37397)) : (global::System.Exception)new global::System.NullReferenceException());
    SELLAVEXTexture ret = cPtr == global::System.IntPtr.Zero ? null : new SELLAVEXTexture(cPtr, false);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Layer vector handle, dimensions and mipmap flag are forwarded; a zero native result again maps
  /// to null.
  /// </summary>
  public SELLAVEXTexture CreateArrayTexture(SWIGTYPE_p_std__vectorT_SELLAVEXTextureLayer_t _aLayers, uint _uiWidth, uint _uiHeight, bool _bGenerateMipMaps) {
    global::System.IntPtr cPtr = swigCPtr.Handle != global::System.IntPtr.Zero ? NativeMethods.SELLAVEXTextureManager_CreateArrayTexture(swigCPtr, SWIGTYPE_p_std__vectorT_SELLAVEXTextureLayer_t.GetHandleRef(_aLayers), _uiWidth, _uiHeight, _bGenerateMipMaps) : throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37406)) : (global::System.Exception)new global::System.NullReferenceException());
    SELLAVEXTexture ret = cPtr == global::System.IntPtr.Zero ? null : new SELLAVEXTexture(cPtr, false);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// No return value, so any result can only come back through the pointer arguments; the argument
  /// list matches CreateHeightmapTexture apart from the manager handle.
  /// </summary>
  public void CalculatePackedFloatParams(uint _uiSizeI, uint _uiSizeJ, SWIGTYPE_p_float _pafHeights, SELLAVEXVector4 _vPackedFloatParams) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero)
      throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37403)) : (global::System.Exception)new global::System.NullReferenceException());
    NativeMethods.SELLAVEXTextureManager_CalculatePackedFloatParams(swigCPtr, _uiSizeI, _uiSizeJ, SWIGTYPE_p_float.GetHandleRef(_pafHeights), SELLAVEXVector4.GetCPtr(_vPackedFloatParams));
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  public void EncodeFloatsIntoRGBA(uint _uiSizeI, uint _uiSizeJ, SWIGTYPE_p_float _pafHeights, SWIGTYPE_p_unsigned_int _pDest, SELLAVEXVector4 _vPackedFloatParams) {
    if (swigCPtr.Handle == global::System.IntPtr.Zero)
      throw (swigCMemOwn ? new global::System.ObjectDisposedException(ResourceStrings.GetString(37380)) : (global::System.Exception)new global::System.NullReferenceException());
    NativeMethods.SELLAVEXTextureManager_EncodeFloatsIntoRGBA(swigCPtr, _uiSizeI, _uiSizeJ, SWIGTYPE_p_float.GetHandleRef(_pafHeights), SWIGTYPE_p_unsigned_int.GetCPtr(_pDest), SELLAVEXVector4.GetCPtr(_vPackedFloatParams));
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

}
}
