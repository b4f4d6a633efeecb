/*
 * Wraps a native indexed mesh so managed code can create, fill and draw it through
 * BrateZaEngine3DPINVOKE. Every instance method follows the same three steps. It checks that
 * swigCPtr is nonzero, forwards that pointer plus each argument's native pointer or integer value,
 * then rethrows any exception the native side left pending. Each public constructor builds the
 * native object and chains to the internal constructor with ownership set to true, so this wrapper
 * and its base share one native object and the wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public class SELLAVEXIndexedMesh : SELLAVEXMesh {
  /// <summary>
  /// Pointer typed as the indexed mesh, used for every call in this class. It is held in a
  /// HandleRef so the wrapper stays reachable until each native call returns.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The native pointer is upcast before reaching the base, so the base keeps a SELLAVEXMesh view while
  /// swigCPtr keeps the SELLAVEXIndexedMesh pointer; the two may differ in address and must not be
  /// swapped.
  /// </summary>
  internal SELLAVEXIndexedMesh(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.SELLAVEXIndexedMesh_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero pointer. Other wrappers can therefore pass a missing mesh to
  /// native code without a null check of their own.
  /// </summary>
  internal static HandleRef getCPtr(SELLAVEXIndexedMesh obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The pending-exception check runs after the native object already exists and this wrapper
  /// already owns it. A native constructor failure therefore surfaces as a thrown managed
  /// exception, not as a half-initialized return value.
  /// </summary>
  public SELLAVEXIndexedMesh() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXIndexedMesh__SWIG_0(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// _indexType crosses as its integer value, so eSELLAVEXDataType must keep the same numbering as
  /// the native enum. A null _pEffect reaches native code as a zero pointer.
  /// </summary>
  public SELLAVEXIndexedMesh(uint _uiVertexFormat, SELLAVEXShaderEffect _pEffect, eSELLAVEXDataType _indexType) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXIndexedMesh__SWIG_1(_uiVertexFormat, SELLAVEXShaderEffect.getCPtr(_pEffect), (int)_indexType), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXIndexedMesh(uint _uiVertexFormat, SELLAVEXShaderEffect _pEffect) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXIndexedMesh__SWIG_2(_uiVertexFormat, SELLAVEXShaderEffect.getCPtr(_pEffect)), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes a vertex declaration handle instead of a numeric vertex format plus effect. Otherwise it
  /// follows the same path as the constructors above, with the index type being optional.
  /// </summary>
  public SELLAVEXIndexedMesh(SWIGTYPE_p_SELLAVEXVertexDeclaration _pVertexDeclaration, eSELLAVEXDataType _indexType) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXIndexedMesh__SWIG_3(SWIGTYPE_p_SELLAVEXVertexDeclaration.getCPtr(_pVertexDeclaration), (int)_indexType), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXIndexedMesh(SWIGTYPE_p_SELLAVEXVertexDeclaration _pVertexDeclaration) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXIndexedMesh__SWIG_4(SWIGTYPE_p_SELLAVEXVertexDeclaration.getCPtr(_pVertexDeclaration)), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Render() {
    // A zero handle while swigCMemOwn is set is reported as a disposed object; a zero handle on a
    // non-owning wrapper is reported as a null reference. The same guard opens every instance
    // method below.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXIndexedMesh_Render(swigCPtr);
    // Native code cannot throw across the P/Invoke boundary, so it records an exception. This
    // check must follow each call, or that error would stay queued and surface at some later,
    // unrelated call.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RenderInstances(SELLAVEXMesh _instancesMesh, SWIGTYPE_p_SELLAVEXVertexDeclaration _vertexDeclaration, uint _uiInstanceCount) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    // Passes this mesh, a second mesh, a vertex declaration and a count together in one native
    // call. A null _instancesMesh or _vertexDeclaration arrives natively as a zero pointer through
    // the getCPtr calls.
    BrateZaEngine3DPINVOKE.SELLAVEXIndexedMesh_RenderInstances(swigCPtr, SELLAVEXMesh.getCPtr(_instancesMesh), SWIGTYPE_p_SELLAVEXVertexDeclaration.getCPtr(_vertexDeclaration), _uiInstanceCount);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This three-argument overload also passes a starting vertex. The two-argument overload below
  /// omits it and calls a separate native entry point.
  /// </summary>
  public void RenderIndexTrianglesRange(uint _uiStartVertex, uint _uiStartIndex, uint _uiIndexCount) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXIndexedMesh_RenderIndexTrianglesRange__SWIG_0(swigCPtr, _uiStartVertex, _uiStartIndex, _uiIndexCount);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RenderIndexTrianglesRange(uint _uiStartIndex, uint _uiIndexCount) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXIndexedMesh_RenderIndexTrianglesRange__SWIG_1(swigCPtr, _uiStartIndex, _uiIndexCount);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RenderIndexRange(uint _uiStartIndex, uint _uiIndexCount, eSELLAVEXRenderMode _renderMode) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    // The enum is passed as its integer value, so native code must share the same numbering for
    // eSELLAVEXRenderMode.
    BrateZaEngine3DPINVOKE.SELLAVEXIndexedMesh_RenderIndexRange(swigCPtr, _uiStartIndex, _uiIndexCount, (int)_renderMode);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Each callback wrapper is reduced to a raw native function pointer. Passing null for any of
  /// them sends a zero pointer for that slot.
  /// </summary>
  public void ProcessIndexedVertices(SWIGTYPE_p_f_float_float_float__void _pVertexCallback, SWIGTYPE_p_f_float_float__void _pTexcoorCallback, SWIGTYPE_p_f_float_float_float__void _pNormalCallback, SWIGTYPE_p_f_float_float_float__void _pTangentCallback) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXIndexedMesh_ProcessIndexedVertices(swigCPtr, SWIGTYPE_p_f_float_float_float__void.getCPtr(_pVertexCallback), SWIGTYPE_p_f_float_float__void.getCPtr(_pTexcoorCallback), SWIGTYPE_p_f_float_float_float__void.getCPtr(_pNormalCallback), SWIGTYPE_p_f_float_float_float__void.getCPtr(_pTangentCallback));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Fill and LockFill both hand the same CPU-side indexed mesh pointer to separate native entry
  /// points, with no other argument differing.
  /// </summary>
  public void Fill(SWIGTYPE_p_TSRCPUIndexedMesh cpuIndexedMesh) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXIndexedMesh_Fill(swigCPtr, SWIGTYPE_p_TSRCPUIndexedMesh.getCPtr(cpuIndexedMesh));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void LockFill(SWIGTYPE_p_TSRCPUIndexedMesh cpuIndexedMesh) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXIndexedMesh_LockFill(swigCPtr, SWIGTYPE_p_TSRCPUIndexedMesh.getCPtr(cpuIndexedMesh));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Both sizes are forwarded exactly as given, and the managed side never compares them with the
  /// buffers. Callers must pass sizes that match the data behind _pucVertexData and _pucIndexData.
  /// </summary>
  public void FillRaw(SWIGTYPE_p_unsigned_char _pucVertexData, uint _uiVertexDataSize, SWIGTYPE_p_unsigned_char _pucIndexData, uint _uiIndexDatasize, eSELLAVEXDataType _IndexType) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXIndexedMesh_FillRaw(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(_pucVertexData), _uiVertexDataSize, SWIGTYPE_p_unsigned_char.getCPtr(_pucIndexData), _uiIndexDatasize, (int)_IndexType);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public uint GetIndexCount() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new System.ObjectDisposedException("this");
      throw new System.NullReferenceException();
    }
    // The count is read before the pending check, so the caller only receives it when the native
    // call recorded no exception.
    uint ret = BrateZaEngine3DPINVOKE.SELLAVEXIndexedMesh_GetIndexCount(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
