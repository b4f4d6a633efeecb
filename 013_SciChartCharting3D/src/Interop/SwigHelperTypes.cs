/*
 * Wraps native engine objects for managed code in two ways. Opaque pointer types only pass a
 * HandleRef into native calls. SwigNativeObject subclasses can own their native object and free it
 * through the delete function handed to their base constructor. Each vector, matrix and collection
 * wrapper reads and writes through BrateZaEngine3DPINVOKE, then checks the pending-exception slot
 * and rethrows before using any result. The render-mode enum and the SWIGTYPE_p_ classes give
 * native signatures typed handles instead of bare IntPtr values.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

/// <summary>
/// Base of the opaque pointers to engine types that have no managed wrapper of their own: each
/// only carries the pointer between native calls and never frees it.
/// </summary>
public abstract class SwigOpaquePointer {
  /// <summary>
  /// The HandleRef pairs the raw pointer with this wrapper, so the wrapper cannot be collected
  /// while a native call that received the handle is still running.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The pointer is stored as given, including IntPtr.Zero, and nothing here validates or frees it.
  /// </summary>
  internal SwigOpaquePointer(IntPtr cPtr) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native code receives a null pointer.
  /// </summary>
  internal static HandleRef getCPtr(SwigOpaquePointer obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Base of the engine values that the wrappers hand over by pointer (vectors, matrices). When
/// cMemoryOwn is true the wrapper frees its native object on Dispose or finalization, through
/// the delete entry point of its type.
/// </summary>
public abstract class SwigNativeObject : IDisposable {
  /// <summary>
  /// This uses the same HandleRef pairing as SwigOpaquePointer. Release receives it by ref, so it
  /// can change which pointer the wrapper holds after disposal.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Release takes this by ref, so its value can change after the first release, and subclasses can
  /// read it.
  /// </summary>
  protected bool swigCMemOwn;
  /// <summary>
  /// This is fixed at construction. Each subclass passes the delete method of its own native type;
  /// for example, SELLAVEXVector2 passes delete_SELLAVEXVector2, so freeing goes through the
  /// matching entry point.
  /// </summary>
  private readonly Action<HandleRef> delete;

  /// <summary>
  /// Ownership is set before the handle is built. The constructor makes no native call, so a zero
  /// cPtr is accepted.
  /// </summary>
  internal SwigNativeObject(IntPtr cPtr, bool cMemoryOwn, Action<HandleRef> delete) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
    this.delete = delete;
  }

  /// <summary>
  /// This is static so it also works on a null reference: native calls receive a zero pointer
  /// instead of a NullReferenceException being thrown here.
  /// </summary>
  internal static HandleRef getCPtr(SwigNativeObject obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// This runs only if Dispose was not called, since Dispose suppresses finalization. The debug
  /// hook is called before the release attempt.
  /// </summary>
  ~SwigNativeObject() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  /// <summary>
  /// This releases first and only then suppresses finalization, so if Release throws, the finalizer
  /// stays registered.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Both Dispose and the finalizer end here. Ownership decisions happen in Release, which gets
  /// this type's delete function from the field set at construction.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, delete);
  }
}

// A native two-component float vector.
public class SELLAVEXVector2 : SwigNativeObject {
  /// <summary>
  /// This wraps an existing native vector. Pass cMemoryOwn as false when this wrapper must not free
  /// it.
  /// </summary>
  internal SELLAVEXVector2(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXVector2) { }

  /// <summary>
  /// The native object is created before the base constructor runs, and the wrapper takes ownership
  /// (true). The pending check comes afterwards, so if it throws, the already allocated wrapper's
  /// finalizer still hands the pointer to Release.
  /// </summary>
  public SELLAVEXVector2(float _x, float _y) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXVector2__SWIG_1(_x, _y), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public float x {
    // Each get or set is one native round trip followed by the pending-exception check. Nothing is
    // cached on the managed side, so a read reflects the native object's current value.
    get { float ret = BrateZaEngine3DPINVOKE.SELLAVEXVector2_x_get(getCPtr(this)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); return ret; }
    set { BrateZaEngine3DPINVOKE.SELLAVEXVector2_x_set(getCPtr(this), value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
  }

  public float y {
    get { float ret = BrateZaEngine3DPINVOKE.SELLAVEXVector2_y_get(getCPtr(this)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); return ret; }
    set { BrateZaEngine3DPINVOKE.SELLAVEXVector2_y_set(getCPtr(this), value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
  }

  /// <summary>
  /// This writes both components in one native call instead of two property sets, each of which
  /// would carry its own pending check.
  /// </summary>
  public void Assign(float _x, float _y) {
    BrateZaEngine3DPINVOKE.SELLAVEXVector2_Assign(getCPtr(this), _x, _y);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }
}

// A native four-component float vector (positions, colours, scale and offset pairs).
public class SELLAVEXVector4 : SwigNativeObject {
  internal SELLAVEXVector4(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXVector4) { }

  /// <summary>
  /// Default construction also goes through native code and owns the result. Component values are
  /// whatever the native default constructor leaves.
  /// </summary>
  public SELLAVEXVector4() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXVector4__SWIG_0(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// This follows the same order as SELLAVEXVector2: allocate natively, take ownership, then
  /// rethrow any pending native error.
  /// </summary>
  public SELLAVEXVector4(float _x, float _y, float _z, float _w) : this(BrateZaEngine3DPINVOKE.new_SELLAVEXVector4__SWIG_1(_x, _y, _z, _w), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public float x {
    get { float ret = BrateZaEngine3DPINVOKE.SELLAVEXVector4_x_get(getCPtr(this)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); return ret; }
    set { BrateZaEngine3DPINVOKE.SELLAVEXVector4_x_set(getCPtr(this), value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
  }

  public float y {
    get { float ret = BrateZaEngine3DPINVOKE.SELLAVEXVector4_y_get(getCPtr(this)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); return ret; }
    set { BrateZaEngine3DPINVOKE.SELLAVEXVector4_y_set(getCPtr(this), value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
  }

  public float z {
    get { float ret = BrateZaEngine3DPINVOKE.SELLAVEXVector4_z_get(getCPtr(this)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); return ret; }
    set { BrateZaEngine3DPINVOKE.SELLAVEXVector4_z_set(getCPtr(this), value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
  }

  /// <summary>
  /// Like x, y and z, w is a separate native round trip, so reading all four components costs four
  /// calls. Assign saves calls only when writing.
  /// </summary>
  public float w {
    get { float ret = BrateZaEngine3DPINVOKE.SELLAVEXVector4_w_get(getCPtr(this)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); return ret; }
    set { BrateZaEngine3DPINVOKE.SELLAVEXVector4_w_set(getCPtr(this), value); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
  }

  public void Assign(float _x, float _y, float _z, float _w) {
    BrateZaEngine3DPINVOKE.SELLAVEXVector4_Assign(getCPtr(this), _x, _y, _z, _w);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }
}

// A native 4x4 float matrix.
public class SELLAVEXMatrix4 : SwigNativeObject { internal SELLAVEXMatrix4(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXMatrix4) { } }

// A native vector of floats.
public class Vectorf : SwigNativeObject {
  /// <summary>
  /// There is no public constructor, so instances come only from code in this assembly that already
  /// holds a native pointer.
  /// </summary>
  internal Vectorf(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn, BrateZaEngine3DPINVOKE.delete_Vectorf) { }

  /// <summary>
  /// Clear and Add act on the native vector directly. No managed copy exists, so changes are
  /// visible to any native code holding the same pointer.
  /// </summary>
  public void Clear() { BrateZaEngine3DPINVOKE.Vectorf_Clear(getCPtr(this)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }

  public void Add(float x) { BrateZaEngine3DPINVOKE.Vectorf_Add(getCPtr(this), x); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
}

// A native vector of unsigned 32-bit ids.
public class Vectorul : SwigNativeObject { internal Vectorul(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn, BrateZaEngine3DPINVOKE.delete_Vectorul) { } }

// A native vector of wide strings.
public class Vectorwstr : SwigNativeObject {
  internal Vectorwstr(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn, BrateZaEngine3DPINVOKE.delete_Vectorwstr) { }

  public void Clear() { BrateZaEngine3DPINVOKE.Vectorwstr_Clear(getCPtr(this)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }

  /// <summary>
  /// Each string crosses to native code on every call, so adding n strings makes n native calls,
  /// each checked for a pending error.
  /// </summary>
  public void Add(string x) { BrateZaEngine3DPINVOKE.Vectorwstr_Add(getCPtr(this), x); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
}

// A native vector of narrow strings.
public class Vectorstr : SwigNativeObject {
  internal Vectorstr(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn, BrateZaEngine3DPINVOKE.delete_Vectorstr) { }

  public void Clear() { BrateZaEngine3DPINVOKE.Vectorstr_Clear(getCPtr(this)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }

  /// <summary>
  /// This follows the same pattern as Vectorwstr.Add; the two differ only in the native vector they
  /// append to.
  /// </summary>
  public void Add(string x) { BrateZaEngine3DPINVOKE.Vectorstr_Add(getCPtr(this), x); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); }
}

// A native vector of scene entity pointers; its items are wrappers that do not own the entities.
public class VectorBratetorEntity : SwigNativeObject, System.Collections.Generic.IEnumerable<BRATETORSceneEntity> {
  /// <summary>
  /// Entity wrappers taken from the indexer are separate objects, and disposing this vector leaves
  /// them untouched.
  /// </summary>
  internal VectorBratetorEntity(IntPtr cPtr, bool cMemoryOwn) : base(cPtr, cMemoryOwn, BrateZaEngine3DPINVOKE.delete_VectorBratetorEntity) { }

  public int Count {
    // The native size is cast to int. In the default unchecked context, a size above int.MaxValue
    // would wrap to a negative Count.
    get { int ret = (int)BrateZaEngine3DPINVOKE.VectorBratetorEntity_size(getCPtr(this)); if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve(); return ret; }
  }

  public BRATETORSceneEntity this[int index] {
    get {
      // The index goes to native code without a managed range check. Any error the native side
      // reports surfaces through the pending-exception check.
      IntPtr cPtr = BrateZaEngine3DPINVOKE.VectorBratetorEntity_getitem(getCPtr(this), index);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      // A zero pointer yields null rather than a wrapper. Otherwise a new wrapper is built on
      // every access, so two reads of the same index return different objects.
      return (cPtr == IntPtr.Zero) ? null : new BRATETORSceneEntity(cPtr, false);
    }
  }

  public System.Collections.Generic.IEnumerator<BRATETORSceneEntity> GetEnumerator() {
    // Count is re-read from native code on every iteration, so each step costs two native calls.
    // The loop follows the vector's current size if it changes during enumeration, and null items
    // are yielded as null.
    for (var index = 0; index < Count; index++) {
      yield return this[index];
    }
  }

  /// <summary>
  /// The non-generic enumerator delegates to the generic one, so both walk the vector the same way.
  /// </summary>
  System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
    return GetEnumerator();
  }
}

/// <summary>
/// Drawing modes of the engine's immediate and mesh rendering; crosses to native code as its int
/// value, with the numbering of Primitives.SELLAVEXRenderMode.
/// </summary>
public enum eSELLAVEXRenderMode : uint {
  /// <summary>
  /// Numbering starts at 1 and each later member adds one, so TRIANGLEFAN is 2, POINTS is 6 and
  /// QUADPATCHLIST is 9. default(eSELLAVEXRenderMode) is 0, which names no member.
  /// </summary>
  SELLAVEX_RENDERMODE_TRIANGLES = 1,
  SELLAVEX_RENDERMODE_TRIANGLEFAN,
  SELLAVEX_RENDERMODE_TRIANGLESTRIP,
  SELLAVEX_RENDERMODE_LINESTRIP,
  SELLAVEX_RENDERMODE_LINELIST,
  SELLAVEX_RENDERMODE_POINTS,
  SELLAVEX_RENDERMODE_LINEPATCHLIST,
  SELLAVEX_RENDERMODE_TRIPATCHLIST,
  SELLAVEX_RENDERMODE_QUADPATCHLIST
}

/// <summary>
/// Each SWIGTYPE_p_ class gives one native pointer type its own managed type. As a result, a
/// SWIGTYPE_p_HINSTANCE cannot be passed where a SWIGTYPE_p_HWND is expected, and the compiler
/// rejects the mix-up.
/// </summary>
public class SWIGTYPE_p_BRATETORAxisPlaneTextCalculator : SwigOpaquePointer { internal SWIGTYPE_p_BRATETORAxisPlaneTextCalculator(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_HINSTANCE : SwigOpaquePointer { internal SWIGTYPE_p_HINSTANCE(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_HWND : SwigOpaquePointer { internal SWIGTYPE_p_HWND(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_SELLAVEXConstantBuffer : SwigOpaquePointer { internal SWIGTYPE_p_SELLAVEXConstantBuffer(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_SELLAVEXDepthStencilTarget : SwigOpaquePointer { internal SWIGTYPE_p_SELLAVEXDepthStencilTarget(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_SELLAVEXEvent : SwigOpaquePointer { internal SWIGTYPE_p_SELLAVEXEvent(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_SELLAVEXFontDescriptor : SwigOpaquePointer { internal SWIGTYPE_p_SELLAVEXFontDescriptor(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_SELLAVEXFrustum : SwigOpaquePointer { internal SWIGTYPE_p_SELLAVEXFrustum(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_SELLAVEXGraphicsDescriptor : SwigOpaquePointer { internal SWIGTYPE_p_SELLAVEXGraphicsDescriptor(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_SELLAVEXImage : SwigOpaquePointer { internal SWIGTYPE_p_SELLAVEXImage(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_SELLAVEXModelGeometry : SwigOpaquePointer { internal SWIGTYPE_p_SELLAVEXModelGeometry(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_SELLAVEXModelInstance : SwigOpaquePointer { internal SWIGTYPE_p_SELLAVEXModelInstance(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_SELLAVEXModelMaterial : SwigOpaquePointer { internal SWIGTYPE_p_SELLAVEXModelMaterial(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_SELLAVEXModelNode : SwigOpaquePointer { internal SWIGTYPE_p_SELLAVEXModelNode(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_SELLAVEXPlatformTexture : SwigOpaquePointer { internal SWIGTYPE_p_SELLAVEXPlatformTexture(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_SELLAVEXPlatformVertexBuffer : SwigOpaquePointer { internal SWIGTYPE_p_SELLAVEXPlatformVertexBuffer(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_SELLAVEXPolygonT_SELLAVEXVector3_t : SwigOpaquePointer { internal SWIGTYPE_p_SELLAVEXPolygonT_SELLAVEXVector3_t(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_SELLAVEXPrimaryTarget : SwigOpaquePointer { internal SWIGTYPE_p_SELLAVEXPrimaryTarget(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_SELLAVEXRenderTarget : SwigOpaquePointer { internal SWIGTYPE_p_SELLAVEXRenderTarget(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_SELLAVEXShaderMacroResolver : SwigOpaquePointer { internal SWIGTYPE_p_SELLAVEXShaderMacroResolver(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_SELLAVEXSphere : SwigOpaquePointer { internal SWIGTYPE_p_SELLAVEXSphere(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_SELLAVEXVertexDeclaration : SwigOpaquePointer { internal SWIGTYPE_p_SELLAVEXVertexDeclaration(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_TSRCPUIndexedMesh : SwigOpaquePointer { internal SWIGTYPE_p_TSRCPUIndexedMesh(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_TSRCPUMesh : SwigOpaquePointer { internal SWIGTYPE_p_TSRCPUMesh(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

/// <summary>
/// Even pointers to plain values such as double and unsigned int get an opaque wrapper, so their
/// contents cannot be read from managed code through these types.
/// </summary>
public class SWIGTYPE_p_double : SwigOpaquePointer { internal SWIGTYPE_p_double(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_eAxisPlane : SwigOpaquePointer { internal SWIGTYPE_p_eAxisPlane(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_f_float_float__void : SwigOpaquePointer { internal SWIGTYPE_p_f_float_float__void(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_f_float_float_float__void : SwigOpaquePointer { internal SWIGTYPE_p_f_float_float_float__void(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_p_SELLAVEXGlobalShaderConstants : SwigOpaquePointer { internal SWIGTYPE_p_p_SELLAVEXGlobalShaderConstants(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_p_SELLAVEXGraphicsSubSystem : SwigOpaquePointer { internal SWIGTYPE_p_p_SELLAVEXGraphicsSubSystem(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_p_SELLAVEXRasterizerState : SwigOpaquePointer { internal SWIGTYPE_p_p_SELLAVEXRasterizerState(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_p_SELLAVEXRenderTarget : SwigOpaquePointer { internal SWIGTYPE_p_p_SELLAVEXRenderTarget(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_sIMVertex : SwigOpaquePointer { internal SWIGTYPE_p_sIMVertex(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_std__vectorT_SELLAVEXVector3_t : SwigOpaquePointer { internal SWIGTYPE_p_std__vectorT_SELLAVEXVector3_t(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

public class SWIGTYPE_p_unsigned_int : SwigOpaquePointer { internal SWIGTYPE_p_unsigned_int(IntPtr cPtr, bool futureUse) : base(cPtr) { } }

}
