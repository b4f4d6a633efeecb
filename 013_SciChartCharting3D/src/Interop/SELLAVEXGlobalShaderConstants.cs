/*
 * Wraps a native shader-constant object so managed code can call it. Most methods first check that
 * the native handle is non-zero and throw if it is not, then forward their arguments to a matching
 * BrateZaEngine3DPINVOKE entry point, then rethrow any exception the native call left pending.
 * Arguments cross the boundary as plain values or as handles; objects cross as handles. Float
 * matrices go through SWIGTYPE_p_float pointers that carry no length. The SELLAVEXShaderConstant
 * properties read and replace named slots on the native object through their own get and set entry
 * points. The wrapper holds no state besides the pointer and its ownership flag. Dispose and the
 * finalizer both go through Dispose(bool).
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public partial class SELLAVEXGlobalShaderConstants : IDisposable {
  /// <summary>
  /// Native pointer paired with this wrapper. HandleRef keeps the wrapper reachable until a
  /// platform-invoke call that receives it returns, so the finalizer cannot run in the middle of
  /// that call. A zero Handle is what the method guards treat as unusable.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper is responsible for the native object, as for instances made by the
  /// public constructor. False for wrappers that only point at native memory. The guards read it to
  /// choose between ObjectDisposedException and NullReferenceException when the handle is zero.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts an existing native pointer without copying anything. cMemoryOwn decides whether this
  /// wrapper takes ownership. The public constructor chains here with true.
  /// </summary>
  internal SELLAVEXGlobalShaderConstants(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Gives other wrappers the handle to pass to native code. A null argument yields a HandleRef
  /// with no wrapper and a zero pointer, so native code receives a null pointer instead of the call
  /// failing in managed code.
  /// </summary>
  internal static HandleRef getCPtr(SELLAVEXGlobalShaderConstants obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose() was never called, because Dispose() suppresses finalization. Passing
  /// false tells Dispose(bool) that the call comes from finalization rather than from Dispose().
  /// </summary>
  ~SELLAVEXGlobalShaderConstants() {
  SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  /// <summary>
  /// Dispose(true) runs before GC.SuppressFinalize. If Dispose(true) throws, finalization stays
  /// registered and the finalizer can still run later.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Creates a fresh native object and takes ownership of it. The pending-exception check runs
  /// after the chained constructor, so both fields are already set when a native construction error
  /// is rethrown.
  /// </summary>
  public SELLAVEXGlobalShaderConstants() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXGlobalShaderConstants(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending)
      throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes only the material's native handle. The wrapper keeps no reference to _MaterialInfo
  /// after the call.
  /// </summary>
  public void SetMaterial(SELLAVEXMaterial _MaterialInfo) {
    // On an owning wrapper, a zero handle is treated as disposed and reported as
    // ObjectDisposedException. On a non-owning wrapper it is reported as NullReferenceException.
    // In both cases the native function is never reached with a zero pointer.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_SetMaterial(swigCPtr, SELLAVEXMaterial.getCPtr(_MaterialInfo));
    // A native error left as a pending exception is rethrown here, after the call returns. The
    // failure therefore surfaces from this method rather than from some later wrapper call.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The three SetLight overloads differ only in the light's type, and the compiler picks one, and
  /// so its native entry point, from the static type of _light. A bare null argument matches all
  /// three and does not compile without a cast. _uiLightIndex is unsigned, so in unchecked code
  /// (uint)(-1) arrives as 4294967295.
  /// </summary>
  public void SetLight(uint _uiLightIndex, SELLAVEXDirectionalLight _light) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    // The index is forwarded unchanged. No range check happens on the managed side, so any limit
    // on light slots is enforced only by the native function.
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_SetLight__SWIG_0(swigCPtr, _uiLightIndex, SELLAVEXDirectionalLight.getCPtr(_light));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same guard and call shape as the directional overload, but bound to the _SWIG_1 entry point
  /// and taking a SELLAVEXPointLight handle.
  /// </summary>
  public void SetLight(uint _uiLightIndex, SELLAVEXPointLight _light) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_SetLight__SWIG_1(swigCPtr, _uiLightIndex, SELLAVEXPointLight.getCPtr(_light));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Bound to the _SWIG_2 entry point. As with the other overloads, only the light's handle crosses
  /// and the light object is not retained.
  /// </summary>
  public void SetLight(uint _uiLightIndex, SELLAVEXSpotLight _light) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_SetLight__SWIG_2(swigCPtr, _uiLightIndex, SELLAVEXSpotLight.getCPtr(_light));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Both floats are passed by value as given. Zero, negative or NaN sizes reach native code
  /// unchanged.
  /// </summary>
  public void SetTextureScale(float _fWidth, float _fHeight) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_SetTextureScale(swigCPtr, _fWidth, _fHeight);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Sends the vector's handle, not its four components. The native side therefore sees the
  /// vector's own native storage rather than a managed copy.
  /// </summary>
  public void SetParticlesInfo(SELLAVEXVector4 _info) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_SetParticlesInfo(swigCPtr, SELLAVEXVector4.getCPtr(_info));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public eSELLAVEXMatrixMode GetMatrixMode() {
    // Casting an int to eSELLAVEXMatrixMode never fails. A value the enum does not name comes back
    // unchanged instead of raising an error, so a switch over the result needs a default branch.
    eSELLAVEXMatrixMode ret = (eSELLAVEXMatrixMode)BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_GetMatrixMode(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Only this object's handle crosses to native code. Whatever gets refreshed comes from state the
  /// native object already holds.
  /// </summary>
  public void RefreshCommonShaderConstants() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_RefreshCommonShaderConstants(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The enum crosses as its int value. C# lets any int be cast to the enum, so a value with no
  /// named member passes through without managed validation.
  /// </summary>
  public void SetMatrixMode(eSELLAVEXMatrixMode mode) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_SetMatrixMode(swigCPtr, (int)mode);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// SWIGTYPE_p_float is an opaque float pointer. Only the address crosses, with no element count,
  /// so the caller must supply storage of the size the native function reads.
  /// </summary>
  public void SetViewMatrix(SWIGTYPE_p_float _pfMatrixData) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_SetViewMatrix(swigCPtr, SWIGTYPE_p_float.getCPtr(_pfMatrixData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same pointer-only contract as SetViewMatrix. The memory behind _pfMatrixData must stay valid
  /// for the whole call.
  /// </summary>
  public void SetWorldMatrix(SWIGTYPE_p_float _pfMatrixData) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_SetWorldMatrix(swigCPtr, SWIGTYPE_p_float.getCPtr(_pfMatrixData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This wrapper stores no matrices of its own. Setting the projection therefore changes nothing
  /// on the managed side, and any link to the world or view matrix lives in native code.
  /// </summary>
  public void SetProjectionMatrix(SWIGTYPE_p_float _pfMatrixData) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_SetProjectionMatrix(swigCPtr, SWIGTYPE_p_float.getCPtr(_pfMatrixData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns void, so any result can come back only through the memory behind _pfMatrixData. The
  /// caller owns that memory and must size it for the native function.
  /// </summary>
  public void GetWorldMatrix(SWIGTYPE_p_float _pfMatrixData) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_GetWorldMatrix(swigCPtr, SWIGTYPE_p_float.getCPtr(_pfMatrixData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same output-through-pointer contract as GetWorldMatrix, bound to the view entry point.
  /// </summary>
  public void GetViewMatrix(SWIGTYPE_p_float _pfMatrixData) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_GetViewMatrix(swigCPtr, SWIGTYPE_p_float.getCPtr(_pfMatrixData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same output-through-pointer contract as GetWorldMatrix, bound to the projection entry point.
  /// </summary>
  public void GetProjectionMatrix(SWIGTYPE_p_float _pfMatrixData) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_GetProjectionMatrix(swigCPtr, SWIGTYPE_p_float.getCPtr(_pfMatrixData));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// No managed counter tracks pushes. Matching each PushMatrix with a PopMatrix, and the outcome
  /// of an unmatched pop, rest with the caller and the native side.
  /// </summary>
  public void PushMatrix() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_PushMatrix(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Calls are not batched. Each push, pop or transform reaches the native object before its method
  /// returns, so the order of calls here is the order native code sees.
  /// </summary>
  public void PopMatrix() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_PopMatrix(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The three offsets go across unchanged, and no managed copy of the resulting matrix is kept.
  /// </summary>
  public void Translate(float _fX, float _fY, float _fZ) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_Translate(swigCPtr, _fX, _fY, _fZ);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Angle and axis components are passed as given. The wrapper neither normalizes the axis nor
  /// converts the angle, so any unit or length rule comes from the native function.
  /// </summary>
  public void Rotate(float _fAangleInDegrees, float _fX, float _fY, float _fZ) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_Rotate(swigCPtr, _fAangleInDegrees, _fX, _fY, _fZ);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A zero factor is forwarded like any other value. Nothing here stops a scale that collapses an
  /// axis.
  /// </summary>
  public void Scale(float _fX, float _fY, float _fZ) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_Scale(swigCPtr, _fX, _fY, _fZ);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// MultMatrix and MultMatrixLocal differ only in their native entry point. Which side the operand
  /// is multiplied on is decided there, not in this wrapper.
  /// </summary>
  public void MultMatrix(SWIGTYPE_p_float _pfpMatrix) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_MultMatrix(swigCPtr, SWIGTYPE_p_float.getCPtr(_pfpMatrix));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes the same pointer-only operand as MultMatrix. The caller's buffer must hold a full matrix
  /// in the layout the native function expects.
  /// </summary>
  public void MultMatrixLocal(SWIGTYPE_p_float _pfpMatrix) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_MultMatrixLocal(swigCPtr, SWIGTYPE_p_float.getCPtr(_pfpMatrix));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes the address only, like the other matrix methods. The wrapper does not read or copy the
  /// floats itself.
  /// </summary>
  public void LoadMatrix(SWIGTYPE_p_float _pfpMatrix) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_LoadMatrix(swigCPtr, SWIGTYPE_p_float.getCPtr(_pfpMatrix));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Needs no arguments beyond this object's handle. It still goes through the same zero-handle
  /// guard and pending-exception check as the others.
  /// </summary>
  public void LoadIdentity() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_LoadIdentity(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Output can come back only through the caller's pointer. The parameterless GetWorldViewMatrix
  /// instead returns a wrapper object and writes to no caller buffer.
  /// </summary>
  public void GetWorldViewProjMatrix(SWIGTYPE_p_float pMatrix) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_GetWorldViewProjMatrix(swigCPtr, SWIGTYPE_p_float.getCPtr(pMatrix));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Buffer form of GetWorldViewMatrix, bound to _SWIG_0. C# picks it over the parameterless
  /// overload by argument count.
  /// </summary>
  public void GetWorldViewMatrix(SWIGTYPE_p_float pMatrix) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_GetWorldViewMatrix__SWIG_0(swigCPtr, SWIGTYPE_p_float.getCPtr(pMatrix));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public SELLAVEXMatrix4 GetWorldViewMatrix() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new ObjectDisposedException("this");
      else throw new NullReferenceException();
    }
    // Wrapped with ownership false, so the returned SELLAVEXMatrix4 does not own that native
    // memory. Unlike the property getters below, this has no zero check, so a zero pointer still
    // yields a non-null wrapper.
    SELLAVEXMatrix4 ret = new SELLAVEXMatrix4(BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_GetWorldViewMatrix__SWIG_1(swigCPtr), false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Every read creates a new SELLAVEXShaderConstant wrapper. Two reads of the same property therefore
  /// return different managed objects for the same native constant, and reference equality between
  /// them is always false. The setter hands only the handle of value to the native side.
  /// </summary>
  public SELLAVEXShaderConstant m_WorldMatrix {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_WorldMatrix_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_WorldMatrix_get(swigCPtr);
      // A zero pointer from native code maps to null, so callers must null-check the result before
      // use. Any other pointer gets a wrapper with ownership false.
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Neither accessor tests swigCPtr for zero the way the methods do. The pending-exception check
  /// after the native call is the only managed error path here.
  /// </summary>
  public SELLAVEXShaderConstant m_ViewMatrix {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ViewMatrix_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ViewMatrix_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Separate from SetProjectionMatrix and GetProjectionMatrix, which exchange a float buffer
  /// through their own entry points. This property exchanges a SELLAVEXShaderConstant handle
  /// instead.
  /// </summary>
  public SELLAVEXShaderConstant m_ProjMatrix {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ProjMatrix_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ProjMatrix_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Nothing on the managed side links this to GetWorldViewMatrix. The two reach different native
  /// entry points and return different wrapper types.
  /// </summary>
  public SELLAVEXShaderConstant m_WorldViewMatrix {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_WorldViewMatrix_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_WorldViewMatrix_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Each get allocates a new managed wrapper, so reading this inside a per-frame loop creates one
  /// object per read.
  /// </summary>
  public SELLAVEXShaderConstant m_ViewProjMatrix {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ViewProjMatrix_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ViewProjMatrix_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Like every slot, the getter returns a SELLAVEXShaderConstant wrapper rather than matrix data.
  /// The numbers themselves are reached only through that type's own members.
  /// </summary>
  public SELLAVEXShaderConstant m_WorldViewProjMatrix {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_WorldViewProjMatrix_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_WorldViewProjMatrix_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The texture slots from here on share one get-and-set shape, and each has its own pair of
  /// native entry points. Adding a slot means adding both accessors and their
  /// BrateZaEngine3DPINVOKE declarations.
  /// </summary>
  public SELLAVEXShaderConstant m_DiffuseTexture {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_DiffuseTexture_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_DiffuseTexture_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXShaderConstant m_NormalTexture {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_NormalTexture_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_NormalTexture_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXShaderConstant m_SpecularTexture {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_SpecularTexture_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_SpecularTexture_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXShaderConstant m_LightMapTexture {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_LightMapTexture_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_LightMapTexture_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXShaderConstant m_DecalTexture {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_DecalTexture_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_DecalTexture_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Distinct from m_ShadowMapTexture0 to m_ShadowMapTexture3 further down. Each of these five
  /// properties uses its own native entry points, so setting one leaves the others as they were on
  /// the managed side.
  /// </summary>
  public SELLAVEXShaderConstant m_ShadowMapTexture {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ShadowMapTexture_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ShadowMapTexture_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXShaderConstant m_ProjectedTexture {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ProjectedTexture_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ProjectedTexture_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXShaderConstant m_EnvironmentTexture {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_EnvironmentTexture_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_EnvironmentTexture_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXShaderConstant m_DuDvTexture {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_DuDvTexture_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_DuDvTexture_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Each accessor names its entry point explicitly. The property can be renamed without touching
  /// the native binding, but the entry-point name must keep matching its BrateZaEngine3DPINVOKE
  /// declaration.
  /// </summary>
  public SELLAVEXShaderConstant m_BackBuferTexture {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_BackBuferTexture_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_BackBuferTexture_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXShaderConstant m_volumeTexture {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_volumeTexture_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_volumeTexture_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXShaderConstant m_DepthTexture {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_DepthTexture_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_DepthTexture_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// SetTextureScale sends two floats through another entry point. This property replaces the whole
  /// constant handle, so the two are separate routes into the native object.
  /// </summary>
  public SELLAVEXShaderConstant m_TextureScale {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_TextureScale_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_TextureScale_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXShaderConstant m_ParallaxBiasScale {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ParallaxBiasScale_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ParallaxBiasScale_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXShaderConstant m_ShadowBiasScale {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ShadowBiasScale_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ShadowBiasScale_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXShaderConstant m_RefractionParams {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_RefractionParams_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_RefractionParams_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Exposes a single handle with no indexer. Code needing individual values behind it must go
  /// through SELLAVEXShaderConstant.
  /// </summary>
  public SELLAVEXShaderConstant m_BindSkinTransform {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_BindSkinTransform_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_BindSkinTransform_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXShaderConstant m_BoneTransforms {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_BoneTransforms_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_BoneTransforms_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The four numbered slots have no index-based accessor. Code that picks a slot by number has to
  /// switch over m_ShadowMapTexture0 to m_ShadowMapTexture3.
  /// </summary>
  public SELLAVEXShaderConstant m_ShadowMapTexture0 {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ShadowMapTexture0_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ShadowMapTexture0_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXShaderConstant m_ShadowMapTexture1 {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ShadowMapTexture1_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ShadowMapTexture1_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXShaderConstant m_ShadowMapTexture2 {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ShadowMapTexture2_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ShadowMapTexture2_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public SELLAVEXShaderConstant m_ShadowMapTexture3 {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ShadowMapTexture3_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ShadowMapTexture3_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// SetMaterial passes a SELLAVEXMaterial handle through another entry point. This property
  /// exchanges the SELLAVEXShaderConstant for the slot.
  /// </summary>
  public SELLAVEXShaderConstant m_Material {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_Material_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_Material_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The SetLight overloads write one light by index through their own entry points. This property
  /// gets or replaces the whole constant handle.
  /// </summary>
  public SELLAVEXShaderConstant m_Lights {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_Lights_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_Lights_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// No method in this class sets a camera position, so this property is the only managed route to
  /// that slot.
  /// </summary>
  public SELLAVEXShaderConstant m_CameraPosition {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_CameraPosition_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_CameraPosition_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Like m_CameraPosition, this slot has no dedicated method here and is reached only through
  /// these accessors.
  /// </summary>
  public SELLAVEXShaderConstant m_ScreenSize {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ScreenSize_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_ScreenSize_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Reading this returns the constant's wrapper, not a number. Any index value is reached through
  /// SELLAVEXShaderConstant, and a zero native pointer still reads as null.
  /// </summary>
  public SELLAVEXShaderConstant m_SelectionIndex {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_SelectionIndex_set(swigCPtr, SELLAVEXShaderConstant.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.SELLAVEXGlobalShaderConstants_m_SelectionIndex_get(swigCPtr);
      SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

}

}
