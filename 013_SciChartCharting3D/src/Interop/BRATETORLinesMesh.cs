/*
 * Wraps a native line mesh so managed code can set it up and draw it. Each method checks that the
 * wrapper still holds a native pointer, forwards its arguments through BrateZaEngine3DPINVOKE,
 * then rethrows any exception the native call left pending. The object holds two handles to the
 * same native mesh: this class's own pointer, and the upcast one passed to BRATETORMesh. Disposal
 * clears the first before handing over to the base. Line data goes in through SetVertices or
 * SetData as managed arrays that stay pinned only for the length of that call.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {
public class BRATETORLinesMesh : BRATETORMesh {
  /// <summary>
  /// Pointer typed as this derived class. Dispose sets it to zero, and that zero is what every
  /// method's guard tests for.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The base receives the pointer converted to its own type by the upcast call, while this class
  /// keeps the unconverted one. cMemoryOwn goes to the base, and the guards below read the
  /// inherited swigCMemOwn.
  /// </summary>
  internal BRATETORLinesMesh(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORLinesMesh_SWIGUpcast(cPtr), cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Gives native calls the raw handle. A null object maps to a zero handle, so a null argument
  /// reaches native code as a null pointer. HandleRef keeps the wrapper reachable while the call
  /// runs.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORLinesMesh obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  protected override void Dispose(bool disposing) {
    // The lock serialises disposal on this instance. The derived handle is zeroed first, so any
    // later call on this class fails its guard instead of reaching native code.
    lock(this) {
      swigCPtr = new HandleRef(null, IntPtr.Zero);
      base.Dispose(disposing);
    }
  }

  /// <summary>
  /// Creates a native mesh and wraps it as owner (true). The pending-exception check runs after the
  /// wrapper is built, so a failure in the native constructor surfaces here as a thrown exception.
  /// </summary>
  public BRATETORLinesMesh(float lineThickness, bool isStrips, bool isAntialias) : this(BrateZaEngine3DPINVOKE.new_BRATETORLinesMesh(lineThickness, isStrips, isAntialias), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetVertexColor(uint color) {
    // Guard shared by the methods of this class. A zero handle on an owning wrapper means it was
    // disposed, so SetOpacity(0.5f) after Dispose throws ObjectDisposedException. A non-owning
    // wrapper with a zero handle throws NullReferenceException instead.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORLinesMesh_SetVertexColor(swigCPtr, color);
    // A failure on the native side is recorded there as pending, and this line rethrows it once
    // the call has returned.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetVertex3(float x, float y, float z) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORLinesMesh_SetVertex3(swigCPtr, x, y, z);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetVertex4(float x, float y, float z, float w) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORLinesMesh_SetVertex4(swigCPtr, x, y, z, w);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetTexture(SELLAVEXTexture texture) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    // A null texture is passed as a zero handle by getCPtr.
    BrateZaEngine3DPINVOKE.BRATETORLinesMesh_SetTexture(swigCPtr, SELLAVEXTexture.getCPtr(texture));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetStrokeThickness(float strokeThickness) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORLinesMesh_SetStrokeThickness(swigCPtr, strokeThickness);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetSelectionId(ulong selectionId) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORLinesMesh_SetSelectionId(swigCPtr, selectionId);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetOpacity(float opacity) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORLinesMesh_SetOpacity(swigCPtr, opacity);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Freeze() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORLinesMesh_Freeze(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The three Draw overloads map to separate native entry points, chosen by argument list. The
  /// shader-effect overload sends a zero handle when given null.
  /// </summary>
  public void Draw() {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORLinesMesh_Draw__SWIG_0(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Draw(bool _bUseClipping) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORLinesMesh_Draw__SWIG_1(swigCPtr, _bUseClipping);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Draw(SELLAVEXShaderEffect _pShaderEffect) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    BrateZaEngine3DPINVOKE.BRATETORLinesMesh_Draw__SWIG_2(swigCPtr, SELLAVEXShaderEffect.getCPtr(_pShaderEffect));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Hands the mesh all its line segments at once; the array is pinned only for the call.
  /// </summary>
  public void SetVertices(sIMLineVertex[] vertices, int vertCount, bool hasTransparentColors) {
    // Unlike the guards above, this check ignores ownership and always reports
    // ObjectDisposedException with the full type name.
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    unsafe {
    // Pinning stops the garbage collector from moving the array while native code reads it through
    // the raw pointer. A null or empty array pins to a null pointer, and vertCount is passed on as
    // given.
    fixed (sIMLineVertex* ptrToVertices = vertices) {
    BrateZaEngine3DPINVOKE.BRATETORLinesMesh_SetVertices(swigCPtr, (IntPtr)ptrToVertices, vertCount, hasTransparentColors);
    }
    }
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Hands the mesh the points of a line in world coordinates, one colour per point.
  /// </summary>
  public void SetData(uint entityId, double[] xCoordinates, double[] yCoordinates, double[] zCoordinates, uint[] colors, int pointCount, bool hasTransparentColors) {
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    unsafe {
    // The three coordinate arrays are pinned together and colors in a nested block, so all four
    // pointers are valid for the single native call. The pins end as the blocks exit.
    fixed (double* x = xCoordinates, y = yCoordinates, z = zCoordinates) {
    fixed (uint* c = colors) {
    BrateZaEngine3DPINVOKE.BRATETORLinesMesh_SetData__SWIG_0(swigCPtr, entityId, (IntPtr)x, (IntPtr)y, (IntPtr)z, (IntPtr)c, pointCount, hasTransparentColors);
    }
    }
    }
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Hands the mesh the points of a line in world coordinates, all in one colour.
  /// </summary>
  public void SetData(uint entityId, double[] xCoordinates, double[] yCoordinates, double[] zCoordinates, uint color, int pointCount, bool hasTransparentColors) {
    // Same path as the per-point overload, except that one color goes by value and only the
    // coordinate arrays are pinned.
    if (swigCPtr.Handle == IntPtr.Zero) throw new ObjectDisposedException(this.GetType().FullName);
    unsafe {
    fixed (double* x = xCoordinates, y = yCoordinates, z = zCoordinates) {
    BrateZaEngine3DPINVOKE.BRATETORLinesMesh_SetData__SWIG_1(swigCPtr, entityId, (IntPtr)x, (IntPtr)y, (IntPtr)z, color, pointCount, hasTransparentColors);
    }
    }
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }
}

}
