/*
 * Wraps a native mesh behind a handle so managed code can create, fill and draw it. Each public
 * constructor asks the native side for a new mesh and keeps the returned pointer as owned. Every
 * method then checks that the handle is non-zero, forwards its arguments to the matching native
 * entry point as raw pointers or integers, and rethrows any exception the native side left
 * pending. Wrapper arguments become pointers through their getCPtr helpers, and pointers coming
 * back are wrapped without ownership. The finalizer and Dispose both route to Dispose(bool).
 */
using System;

namespace SciChart.Charting3D.Interop {

public partial class SELLAVEXMesh : IDisposable {
  /// <summary>
  /// HandleRef pairs the native pointer with this wrapper, so the wrapper cannot be collected while
  /// a native call that uses it is still running. Every native call takes this handle as its first
  /// argument.
  /// </summary>
  private System.Runtime.InteropServices.HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper created the native mesh, which every public constructor sets. When the
  /// handle is zero, the guard in each method uses this flag to choose between
  /// ObjectDisposedException and NullReferenceException.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// The mode is stored natively as an int. The setter casts the enum to int and the getter casts
  /// it back, so values outside the enum's defined members pass through unchanged both ways.
  /// </summary>
  public eSELLAVEXRenderMode m_RenderMode {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXMesh_m_RenderMode_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = BrateZaEngine3DPINVOKE.SELLAVEXMesh_m_RenderMode_get(swigCPtr);
      // The pending check runs after the native read, so on a native error the read value is
      // discarded and the exception is thrown instead.
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return (eSELLAVEXRenderMode)ret;
    } 
  }

  public SWIGTYPE_p_SELLAVEXVertexDeclaration m_pVertexDeclaration {
    set {
      // getCPtr turns a null declaration into a zero pointer, so assigning null stores a zero
      // pointer on the native side.
      BrateZaEngine3DPINVOKE.SELLAVEXMesh_m_pVertexDeclaration_set(swigCPtr, SWIGTYPE_p_SELLAVEXVertexDeclaration.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXMesh_m_pVertexDeclaration_get(swigCPtr);
      // A zero pointer yields null rather than an empty wrapper. A non-zero pointer is wrapped
      // with ownership false, so a zero handle on that wrapper would later raise
      // NullReferenceException, not ObjectDisposedException.
      SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Stores both values exactly as given. The public constructors reach this with ownership true.
  /// </summary>
  internal SELLAVEXMesh(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new System.Runtime.InteropServices.HandleRef(this, cPtr);
  }

  internal static System.Runtime.InteropServices.HandleRef getCPtr(SELLAVEXMesh obj) {
    // Mapping null to a zero-pointer handle lets callers pass optional wrappers straight into
    // native calls without checking for null themselves.
    return (obj == null) ? new System.Runtime.InteropServices.HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was not called, because Dispose suppresses finalization. It takes the
  /// Dispose(false) path of the dispose pattern.
  /// </summary>
  ~SELLAVEXMesh() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<SELLAVEXMesh>(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Suppressing finalization after Dispose(true) keeps the finalizer from running a second
    // release for the same object.
    global::System.GC.SuppressFinalize(this);
  }

#region Deriving Constructors
  /// <summary>
  /// The pending check runs after the this(...) chain has stored the pointer. So when a native
  /// error is thrown, this wrapper already holds whatever pointer came back.
  /// </summary>
  public SELLAVEXMesh() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXMesh__SWIG_0(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The format flags go through as a plain uint, and a null effect is sent as a zero pointer.
  /// </summary>
  public SELLAVEXMesh(uint _uiVertexFormat, SELLAVEXShaderEffect _pEffect) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXMesh__SWIG_1(_uiVertexFormat, SELLAVEXShaderEffect.getCPtr(_pEffect)), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXMesh(SWIGTYPE_p_SELLAVEXVertexDeclaration _pVertexDeclaration) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXMesh__SWIG_2(SWIGTYPE_p_SELLAVEXVertexDeclaration.getCPtr(_pVertexDeclaration)), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }
#endregion

  public void Render() {
    // A zero handle on an owning wrapper is reported as disposed, and on a non-owning one as a
    // null reference. This check comes before the native call so that neither case reaches native
    // code.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXMesh_Render(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RenderRange(uint _uiStartVertex, uint _uiVertexCount) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    // Start and count are forwarded unchanged; for example, RenderRange(10, 30) sends exactly 10
    // and 30. Because both are uint, negative values cannot be expressed. This overload sends no
    // mode argument.
    BrateZaEngine3DPINVOKE.SELLAVEXMesh_RenderRange__SWIG_0(swigCPtr, _uiStartVertex, _uiVertexCount);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RenderRange(uint _uiStartVertex, uint _uiVertexCount, eSELLAVEXRenderMode _renderMode) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    // Same as the two-argument overload, plus an explicit mode cast to int for this call only; the
    // m_RenderMode property is not touched here.
    BrateZaEngine3DPINVOKE.SELLAVEXMesh_RenderRange__SWIG_1(swigCPtr, _uiStartVertex, _uiVertexCount, (int)_renderMode);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RenderFan(uint _uiStartVertex, uint _uiVertexCount) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    // The fan, triangle and strip calls share the same guard and forward the same start-and-count
    // pair, differing only in the native entry point.
    BrateZaEngine3DPINVOKE.SELLAVEXMesh_RenderFan(swigCPtr, _uiStartVertex, _uiVertexCount);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RenderTriangles(uint _uiStartVertex, uint _uiVertexCount) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXMesh_RenderTriangles(swigCPtr, _uiStartVertex, _uiVertexCount);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RenderStrip(uint _uiStartVertex, uint _uiVertexCount) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXMesh_RenderStrip(swigCPtr, _uiStartVertex, _uiVertexCount);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RenderInstances(SELLAVEXMesh _instancesMesh, SWIGTYPE_p_SELLAVEXVertexDeclaration _vertexDeclaration, uint _uiInstanceCount) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    // The instance mesh and the declaration both go through getCPtr, so either may be null and is
    // then sent as a zero pointer. The instance count is forwarded unchanged.
    BrateZaEngine3DPINVOKE.SELLAVEXMesh_RenderInstances(swigCPtr, SELLAVEXMesh.getCPtr(_instancesMesh), SWIGTYPE_p_SELLAVEXVertexDeclaration.getCPtr(_vertexDeclaration), _uiInstanceCount);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Enable() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXMesh_Enable(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Fill(SWIGTYPE_p_TSRCPUMesh _cpuMesh) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    // Fill and LockFill take the same CPU mesh pointer and differ only in which native function
    // receives it.
    BrateZaEngine3DPINVOKE.SELLAVEXMesh_Fill(swigCPtr, SWIGTYPE_p_TSRCPUMesh.getCPtr(_cpuMesh));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void LockFill(SWIGTYPE_p_TSRCPUMesh _cpuMesh) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXMesh_LockFill(swigCPtr, SWIGTYPE_p_TSRCPUMesh.getCPtr(_cpuMesh));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void FillRaw(SWIGTYPE_p_unsigned_char _pucRawVertexData, uint _uiDataSize) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    // The raw data pointer and byte size are forwarded as given. The managed side does not compare
    // the size with the buffer behind the pointer.
    BrateZaEngine3DPINVOKE.SELLAVEXMesh_FillRaw(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(_pucRawVertexData), _uiDataSize);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void LockFillRaw(SWIGTYPE_p_unsigned_char _pucRawVertexData, uint _uiDataSize) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXMesh_LockFillRaw(swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(_pucRawVertexData), _uiDataSize);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetupAsStreamOutput(SELLAVEXMesh _mesh) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    // Passes another mesh's pointer; a null mesh is sent as a zero pointer.
    BrateZaEngine3DPINVOKE.SELLAVEXMesh_SetupAsStreamOutput(swigCPtr, SELLAVEXMesh.getCPtr(_mesh));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void PerformMeshSkinning(SELLAVEXMesh _pTargetMesh, uint _uiShaderFlags, SELLAVEXMatrix4 _pFirstBoneTransform, uint _uiBonesCount, SELLAVEXMatrix4 _bindTransform) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    // The target mesh and both matrices are sent as pointers, and the flag and bone count values
    // go through unchanged.
    BrateZaEngine3DPINVOKE.SELLAVEXMesh_PerformMeshSkinning(swigCPtr, SELLAVEXMesh.getCPtr(_pTargetMesh), _uiShaderFlags, SELLAVEXMatrix4.getCPtr(_pFirstBoneTransform), _uiBonesCount, SELLAVEXMatrix4.getCPtr(_bindTransform));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void ProcessVertices(SWIGTYPE_p_f_float_float_float__void _pVertexCallback, SWIGTYPE_p_f_float_float__void _pTexcoorCallback, SWIGTYPE_p_f_float_float_float__void _pNormalCallback, SWIGTYPE_p_f_float_float_float__void _pTangentCallback) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    // Each of the four callback wrappers becomes a pointer, and any that is null becomes a zero
    // pointer.
    BrateZaEngine3DPINVOKE.SELLAVEXMesh_ProcessVertices(swigCPtr, SWIGTYPE_p_f_float_float_float__void.getCPtr(_pVertexCallback), SWIGTYPE_p_f_float_float__void.getCPtr(_pTexcoorCallback), SWIGTYPE_p_f_float_float_float__void.getCPtr(_pNormalCallback), SWIGTYPE_p_f_float_float_float__void.getCPtr(_pTangentCallback));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SWIGTYPE_p_SELLAVEXPlatformVertexBuffer GetVertexBuffer() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      throw new NullReferenceException();
    }
    IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXMesh_GetVertexBuffer(swigCPtr);
    // The buffer is wrapped without ownership, and null is returned for a zero pointer. The
    // pending check comes after wrapping, so on a native error the wrapper is dropped and the
    // exception is thrown.
    SWIGTYPE_p_SELLAVEXPlatformVertexBuffer ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXPlatformVertexBuffer(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }
}
}
