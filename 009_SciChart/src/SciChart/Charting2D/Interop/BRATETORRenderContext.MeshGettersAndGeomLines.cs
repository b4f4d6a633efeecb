/*
 * Exposes a native render context's meshes, vertex declarations, shaders, samplers, data transform
 * and vertex locks to managed code through thin wrappers over NativeMethods entry points. Each
 * method first rejects a zero native handle, then makes exactly one native call, wraps a returned
 * pointer in a managed type, and finally rethrows any exception the native side left in
 * NativeMethods.ExceptionState. The m_-prefixed properties make the same native calls but skip the
 * zero-handle guard. LockColorVertices and UnlockColorVertices form a pair keyed by the same
 * BRATETORLineType.
 */
namespace SciChart.Charting2D.Interop {
using System;

public partial class BRATETORRenderContext : IDisposable {

  public SWIGTYPE_p_SELLAVEXIndexedMesh GetBandQuadMesh()
  {
    // A zero handle is reported in one of two ways. When swigCMemOwn is set, it is treated as a
    // disposed object and ObjectDisposedException is thrown, with a message looked up in
    // ResourceStrings. Otherwise NullReferenceException is thrown. Every guarded method in this
    // file repeats this check with its own resource id, so the native call never receives a zero
    // handle from these methods.
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36939));
      throw new NullReferenceException();
    }
	// The native call returns a raw pointer. A zero pointer becomes null rather than a wrapper
	// around zero, so callers must be ready for a null mesh.
	IntPtr pIntPtr = NativeMethods.prn(nativeHandle);
    SWIGTYPE_p_SELLAVEXIndexedMesh returnValue = (pIntPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXIndexedMesh(pIntPtr, false);
    // Runs after every native call, even one that returned zero. When HasPendingException is
    // true, the exception taken from ExceptionState is thrown and the value built above is
    // dropped.
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	return returnValue;
  }


  /// <summary>
  /// Returns a SWIGTYPE_p_TSRCPUIndexedMesh from its own native call, separate from the
  /// SWIGTYPE_p_SELLAVEXIndexedMesh that GetCandleStickQuadMesh returns.
  /// </summary>
  public SWIGTYPE_p_TSRCPUIndexedMesh GetCpuCandleStickQuadMesh()
  {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36916));
      throw new NullReferenceException();
    }
	// Uses its own native entry point, prn's neighbour pro. The result is wrapped in the CPU mesh
	// type, with false as the second constructor argument, as in the other SELLAVEX-style getters.
	IntPtr pIntPtr = NativeMethods.pro(nativeHandle);
    SWIGTYPE_p_TSRCPUIndexedMesh returnValue = (pIntPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_TSRCPUIndexedMesh(pIntPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	return returnValue;
  }


  public SWIGTYPE_p_SELLAVEXIndexedMesh GetCandleStickQuadMesh()
  {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36913));
      throw new NullReferenceException();
    }
	IntPtr pIntPtr = NativeMethods.prp(nativeHandle);
    SWIGTYPE_p_SELLAVEXIndexedMesh returnValue = (pIntPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXIndexedMesh(pIntPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	return returnValue;
  }


  /// <summary>
  /// The mesh getters come in pairs. Each Cpu-prefixed method returns SWIGTYPE_p_TSRCPUIndexedMesh
  /// and its unprefixed partner returns SWIGTYPE_p_SELLAVEXIndexedMesh, for candlestick, OHLC and
  /// column quads. Every method has its own native entry point.
  /// </summary>
  public SWIGTYPE_p_TSRCPUIndexedMesh GetCpuOHLCQuadMesh()
  {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36922));
      throw new NullReferenceException();
    }
	IntPtr pIntPtr = NativeMethods.prq(nativeHandle);
    SWIGTYPE_p_TSRCPUIndexedMesh returnValue = (pIntPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_TSRCPUIndexedMesh(pIntPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	return returnValue;
  }


  public SWIGTYPE_p_SELLAVEXIndexedMesh GetOHLCQuadMesh()
  {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36903));
      throw new NullReferenceException();
    }
	// Returns null when the native side has no OHLC mesh; the pending-exception check below still
	// runs first.
	IntPtr pIntPtr = NativeMethods.prr(nativeHandle);
    SWIGTYPE_p_SELLAVEXIndexedMesh returnValue = (pIntPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXIndexedMesh(pIntPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	return returnValue;
  }


  public SWIGTYPE_p_TSRCPUIndexedMesh GetCpuColumnQuadMesh()
  {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36896));
      throw new NullReferenceException();
    }
	// CPU column mesh, wrapped only when the pointer is non-zero.
	IntPtr pIntPtr = NativeMethods.prs(nativeHandle);
    SWIGTYPE_p_TSRCPUIndexedMesh returnValue = (pIntPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_TSRCPUIndexedMesh(pIntPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	return returnValue;
  }


  public SWIGTYPE_p_SELLAVEXIndexedMesh GetColumnQuadMesh()
  {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36909));
      throw new NullReferenceException();
    }
	IntPtr pIntPtr = NativeMethods.prt(nativeHandle);
    SWIGTYPE_p_SELLAVEXIndexedMesh returnValue = (pIntPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXIndexedMesh(pIntPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	return returnValue;
  }


  /// <summary>
  /// The three vertex-declaration getters for compound rects, ellipses and band differ only in
  /// their native entry point (pru, prv, prw) and resource id. Each returns null for a zero
  /// pointer.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration GetCompoundRectsVertexDeclaration()
  {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36886));
      throw new NullReferenceException();
    }
	IntPtr pIntPtr = NativeMethods.pru(nativeHandle);
    SWIGTYPE_p_SELLAVEXVertexDeclaration returnValue = (pIntPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(pIntPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	return returnValue;
  }


  public SWIGTYPE_p_SELLAVEXVertexDeclaration GetCompoundEllipsesVertexDeclaration()
  {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36883));
      throw new NullReferenceException();
    }
	IntPtr pIntPtr = NativeMethods.prv(nativeHandle);
    SWIGTYPE_p_SELLAVEXVertexDeclaration returnValue = (pIntPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(pIntPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	return returnValue;
  }


  public SWIGTYPE_p_SELLAVEXVertexDeclaration GetCompoundBandVertexDeclaration()
  {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36892));
      throw new NullReferenceException();
    }
	IntPtr pIntPtr = NativeMethods.prw(nativeHandle);
    SWIGTYPE_p_SELLAVEXVertexDeclaration returnValue = (pIntPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(pIntPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	return returnValue;
  }


  /// <summary>
  /// Returns the ellipse shader as a SELLAVEXShaderEffect wrapper, the same type the
  /// m_pGeomLinesShader and m_pGeomLinesStripShader properties use.
  /// </summary>
  public SELLAVEXShaderEffect GetEllipsesShader()
  {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36889));
      throw new NullReferenceException();
    }
	IntPtr pIntPtr = NativeMethods.prx(nativeHandle);
    SELLAVEXShaderEffect returnValue = (pIntPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(pIntPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	return returnValue;
  }


  /// <summary>
  /// GetClampSampler and GetPointClampSampler return two distinct sampler objects through separate
  /// native calls, pry and prz. Either one may be null.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXSamplerState GetClampSampler()
  {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36866));
      throw new NullReferenceException();
    }
	IntPtr pIntPtr = NativeMethods.pry(nativeHandle);
    SWIGTYPE_p_SELLAVEXSamplerState returnValue = (pIntPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXSamplerState(pIntPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	return returnValue;
  }


  public SWIGTYPE_p_SELLAVEXSamplerState GetPointClampSampler()
  {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36879));
      throw new NullReferenceException();
    }
	IntPtr pIntPtr = NativeMethods.prz(nativeHandle);
    SWIGTYPE_p_SELLAVEXSamplerState returnValue = (pIntPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXSamplerState(pIntPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	return returnValue;
  }


  /// <summary>
  /// The matrix crosses to native by the handle that SELLAVEXMatrix4.GetHandle returns, not by
  /// value. GetDataTransform reads the stored transform back.
  /// </summary>
  public void SetDataTransform(SELLAVEXMatrix4 _matrix) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36872));
      throw new NullReferenceException();
    }
	NativeMethods.psa(nativeHandle, SELLAVEXMatrix4.GetHandle(_matrix));
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }


  public SELLAVEXMatrix4 GetDataTransform() {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37877));
      throw new NullReferenceException();
    }
	// Unlike the other getters, the pointer from psb is wrapped without a zero test, so this
	// method never returns null, even when the native call yields zero.
	SELLAVEXMatrix4 returnValue = new SELLAVEXMatrix4(NativeMethods.psb(nativeHandle), false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	return returnValue;
  }


  /// <summary>
  /// Property accessors skip the zero-handle guard that the methods use. They pass nativeHandle
  /// straight to native and rely only on the pending-exception check afterwards.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXShaderConstant m_QuadSizeConstant {
    set {
      NativeMethods.pse(nativeHandle, SWIGTYPE_p_SELLAVEXShaderConstant.GetCPtr(value));
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
      // This is the only wrapper in the file built with true as the second constructor argument.
      // It is also built without a zero test, so the getter always returns a new non-null object
      // on each read.
      SWIGTYPE_p_SELLAVEXShaderConstant returnValue = new SWIGTYPE_p_SELLAVEXShaderConstant(NativeMethods.psf(nativeHandle), true);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
      return returnValue;
    } 
  }


  /// <summary>
  /// The setter passes the native pointer obtained through GetCPtr. The getter, through psh, maps a
  /// zero pointer to null.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pGeomLinesVertexDeclaration {
    set {
      NativeMethods.psg(nativeHandle, SWIGTYPE_p_SELLAVEXVertexDeclaration.GetCPtr(value));
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
	  IntPtr pIntPtr = NativeMethods.psh(nativeHandle);
      SWIGTYPE_p_SELLAVEXVertexDeclaration returnValue = (pIntPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(pIntPtr, false);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	  return returnValue;
    } 
  }


  /// <summary>
  /// Reads through psi, a different native entry point from the m_pGeomLinesVertexDeclaration
  /// getter (psh). Unlike the property, it also applies the zero-handle guard.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration GetGeomLinesVertexDeclaration()
  {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37860));
      throw new NullReferenceException();
    }
	IntPtr pIntPtr = NativeMethods.psi(nativeHandle);
    SWIGTYPE_p_SELLAVEXVertexDeclaration returnValue = (pIntPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(pIntPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	return returnValue;
  }


  /// <summary>
  /// Shader used for geometry lines. Setting the property passes the effect's pointer through
  /// SELLAVEXShaderEffect.GetCPtr, and reading it yields null when unset.
  /// </summary>
  public SELLAVEXShaderEffect m_pGeomLinesShader {
    set {
      NativeMethods.psj(nativeHandle, SELLAVEXShaderEffect.GetCPtr(value));
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
	  IntPtr pIntPtr = NativeMethods.psk(nativeHandle);
      SELLAVEXShaderEffect returnValue = (pIntPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(pIntPtr, false);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	  return returnValue;
    } 
  }


  /// <summary>
  /// Strip variant of the geometry-lines shader, stored through a separate pair of native calls,
  /// psl and psm.
  /// </summary>
  public SELLAVEXShaderEffect m_pGeomLinesStripShader {
    set {
      NativeMethods.psl(nativeHandle, SELLAVEXShaderEffect.GetCPtr(value));
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
	  IntPtr pIntPtr = NativeMethods.psm(nativeHandle);
      SELLAVEXShaderEffect returnValue = (pIntPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(pIntPtr, false);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	  return returnValue;
    } 
  }


  /// <summary>
  /// Geometry-lines mesh. Reading it wraps the native pointer, or returns null when it is zero.
  /// </summary>
  public SWIGTYPE_p_BRATETORImmediateGeomLinesMesh2D m_pGeomLinesMesh {
    set {
      NativeMethods.psn(nativeHandle, SWIGTYPE_p_BRATETORImmediateGeomLinesMesh2D.GetCPtr(value));
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
    } 
    get {
	  IntPtr pIntPtr = NativeMethods.pso(nativeHandle);
      SWIGTYPE_p_BRATETORImmediateGeomLinesMesh2D returnValue = (pIntPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_BRATETORImmediateGeomLinesMesh2D(pIntPtr, false);
      if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	  return returnValue;
    } 
  }


  /// <summary>
  /// Locks vertex storage for _uiCount vertices of one line type. UnlockColorVertices takes the
  /// same BRATETORLineType.
  /// </summary>
  public BRATETORMappedVertexData LockColorVertices(BRATETORLineType _type, uint _uiCount)
  {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37830));
      throw new NullReferenceException();
    }
	// The enum crosses to native as its int value, so BRATETORLineType members must keep the numbering
	// the native side expects. The count is unsigned, so it can never be negative.
	IntPtr pIntPtr = NativeMethods.psu(nativeHandle, (int)_type, _uiCount);
    // A zero pointer from psu becomes null, so the caller must check for null before writing
    // vertices. After writing, UnlockColorVertices is called with the same line type.
    BRATETORMappedVertexData returnValue = (pIntPtr == IntPtr.Zero) ? null : new BRATETORMappedVertexData(pIntPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	return returnValue;
  }


  public void UnlockColorVertices(BRATETORLineType _type) {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37827));
      throw new NullReferenceException();
    }
	// The line type is cast to int exactly as in LockColorVertices, so the lock and unlock calls
	// name the same native buffer only when both receive the same enum value.
	NativeMethods.psv(nativeHandle, (int)_type);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }


  /// <summary>
  /// Takes only a vertex count, with no line type. Like LockColorVertices, it returns null when the
  /// native call yields a zero pointer.
  /// </summary>
  public BRATETORMappedVertexData LockSpritesVertices(uint _uiCount)
  {
    if (nativeHandle.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37836));
      throw new NullReferenceException();
    }
	IntPtr pIntPtr = NativeMethods.psw(nativeHandle, _uiCount);
    BRATETORMappedVertexData returnValue = (pIntPtr == IntPtr.Zero) ? null : new BRATETORMappedVertexData(pIntPtr, false);
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
	return returnValue;
  }
}

}
