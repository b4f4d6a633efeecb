/*
 * Exposes a native immediate-mode drawing layer to managed code: nearly every member is a static
 * method that forwards its arguments through Charting3DPINVOKE and then rethrows any exception the
 * native side left pending, so a failure surfaces as a managed exception right after the call that
 * caused it. Drawing is organised into bracketed phases (Begin/End, BeginLit/EndLit, BeginLines or
 * BeginLineStrips with EndLines, BeginPoints/EndPoints, BeginInstances/EndInstances), fed by
 * vertex, colour, normal and texture-coordinate calls in between. The wrapper itself keeps no
 * record of which phase is open. Other methods return shaders, render states, template resources
 * and meshes as wrappers whose ownership flag decides whether disposal frees native memory, set
 * shader inputs for heightmap and grid drawing, and read or encode the 64-bit selection IDs used
 * for picking.
 */
using System;
using System.Runtime.InteropServices;

using SciChart.Charting3D.Interop;

namespace SciChart.Charting3D.Interop  {

/// <summary>
/// Instances only manage the lifetime of one native object; every drawing member is static and
/// never reads swigCPtr, so no instance is needed to draw.
/// </summary>
public class BRATETORImmediateDraw : IDisposable {
  /// <summary>
  /// Native pointer wrapped in a HandleRef so this wrapper stays reachable while a native call
  /// using the handle runs; it is replaced with a zero handle once disposed.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object on disposal; false when the native object
  /// belongs to someone else and only the handle is dropped.
  /// </summary>
  protected bool swigCMemOwn;
  /// <summary>
  /// Used by interop code that already holds a native pointer; cMemoryOwn decides whether Dispose
  /// later deletes it, and a zero cPtr gives a wrapper whose Dispose does nothing.
  /// </summary>
  internal BRATETORImmediateDraw(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    this.swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Creates a fresh native object and takes ownership of it, so an explicit Dispose or the
  /// finalizer deletes it.
  /// </summary>
  public BRATETORImmediateDraw() : this(Charting3DPINVOKE.new_BRATETORImmediateDraw(), true) {
    // The native side reports failure by leaving an exception pending; this check retrieves it and
    // throws it as a managed exception. The same check follows every native call in this class.
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Converts a wrapper to the handle passed into native calls; a null wrapper maps to a zero
  /// handle, so native code receives a null pointer instead of the call failing here with a
  /// NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(BRATETORImmediateDraw obj) {
    return obj != null ? obj.swigCPtr : new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Finalizer path runs the same cleanup as Dispose, so an owned native object is still deleted if
  /// a caller never disposes the wrapper.
  /// </summary>
  ~BRATETORImmediateDraw() {
    Dispose();
  }

  /// <summary>
  /// Safe to call repeatedly. Trace for an owned wrapper: first call clears the flag, deletes the
  /// native object and zeroes the handle; a second call sees a zero handle and only suppresses
  /// finalization, so nothing is deleted twice.
  /// </summary>
  public virtual void Dispose() {
    // Locking on the instance serialises concurrent Dispose calls on the same wrapper so the
    // handle check and the delete cannot interleave.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete so that any repeated entry into this block
          // cannot issue a second delete for the same pointer.
          swigCMemOwn=false;
          Charting3DPINVOKE.delete_BRATETORImmediateDraw(swigCPtr);
        }
        // Zeroing happens for owned and non-owned wrappers alike, so after disposal getCPtr yields
        // a null pointer rather than a dangling address.
        swigCPtr=new HandleRef(null, IntPtr.Zero);
      }
      // Runs on every Dispose call, so once disposed explicitly the finalizer will not run for
      // this object.
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Static setup of the native drawing layer; nothing in this class checks that it has run before
  /// other members are called, or that it runs only once.
  /// </summary>
  public static void Init() {
    Charting3DPINVOKE.BRATETORImmediateDraw_Init(); if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static and tied to no wrapper: disposing an instance never calls it, and the wrapper does not
  /// block later calls after it has run.
  /// </summary>
  public static void Shutdown() {
    Charting3DPINVOKE.BRATETORImmediateDraw_Shutdown(); if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The render mode is passed as the enum's underlying int, so the numbering of
  /// eSELLAVEXRenderMode must match what the native side expects.
  /// </summary>
  public static void Begin(eSELLAVEXRenderMode renderMode) {
    Charting3DPINVOKE.BRATETORImmediateDraw_Begin((int)renderMode);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Closes a phase using the given effect; a null effect becomes a zero handle through getCPtr and
  /// is passed on rather than rejected here.
  /// </summary>
  public static void End(SELLAVEXShaderEffect _pEffect) {
    Charting3DPINVOKE.BRATETORImmediateDraw_End__SWIG_0(SELLAVEXShaderEffect.getCPtr(_pEffect));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Effect-less overload bound to its own native entry point, not a forward to End(null), so the
  /// two may behave differently natively.
  /// </summary>
  public static void End() {
    Charting3DPINVOKE.BRATETORImmediateDraw_End__SWIG_1();
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Four-component position forwarded by value; the 3f and 2f variants below send fewer
  /// components, and any default for the missing ones is chosen natively.
  /// </summary>
  public static void Vertex4f(float _fX, float _fY, float _fZ, float _fW) {
    Charting3DPINVOKE.BRATETORImmediateDraw_Vertex4f(_fX, _fY, _fZ, _fW);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The fv forms send only a pointer with no length, so the float buffer behind _pData must hold
  /// as many values as the native side reads; nothing here checks its size.
  /// </summary>
  public static void Vertex4fv(SWIGTYPE_p_float _pData) {
    Charting3DPINVOKE.BRATETORImmediateDraw_Vertex4fv(SWIGTYPE_p_float.getCPtr(_pData));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Components are copied by value into the call, so unlike Vertex3fv no caller-owned buffer has
  /// to stay valid while the call runs.
  /// </summary>
  public static void Vertex3f(float _fX, float _fY, float _fZ) {
    Charting3DPINVOKE.BRATETORImmediateDraw_Vertex3f(_fX, _fY, _fZ);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// A null _pData wrapper becomes a null pointer through getCPtr and is passed through without any
  /// check at this level.
  /// </summary>
  public static void Vertex3fv(SWIGTYPE_p_float _pData) {
    Charting3DPINVOKE.BRATETORImmediateDraw_Vertex3fv(SWIGTYPE_p_float.getCPtr(_pData));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Two-component position; no range, NaN or infinity checks happen in the wrapper for this or any
  /// other coordinate call.
  /// </summary>
  public static void Vertex2f(float _fX, float _fY) {
    Charting3DPINVOKE.BRATETORImmediateDraw_Vertex2f(_fX, _fY);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Pointer form of Vertex2f; the same buffer-size rule as Vertex4fv applies, with no managed-side
  /// validation.
  /// </summary>
  public static void Vertex2fv(SWIGTYPE_p_float _pafData) {
    Charting3DPINVOKE.BRATETORImmediateDraw_Vertex2fv(SWIGTYPE_p_float.getCPtr(_pafData));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// u and v are forwarded exactly as given; no wrapping or clamping into a 0 to 1 range is applied
  /// here.
  /// </summary>
  public static void TexCoord2f(float _fU, float _fV) {
    Charting3DPINVOKE.BRATETORImmediateDraw_TexCoord2f(_fU, _fV);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Pointer form of TexCoord2f, passed as a raw float pointer wrapper.
  /// </summary>
  public static void TexCoord2fv(SWIGTYPE_p_float _pafData) {
    Charting3DPINVOKE.BRATETORImmediateDraw_TexCoord2fv(SWIGTYPE_p_float.getCPtr(_pafData));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Float colour channels are forwarded unclamped; ColorARGB below takes the same information
  /// packed into one 32-bit value instead.
  /// </summary>
  public static void Color3f(float _fR, float _fG, float _fB) {
    Charting3DPINVOKE.BRATETORImmediateDraw_Color3f(_fR, _fG, _fB);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Pointer form of Color3f; the three floats must be readable at the address given.
  /// </summary>
  public static void Color3fv(SWIGTYPE_p_float _pafData) {
    Charting3DPINVOKE.BRATETORImmediateDraw_Color3fv(SWIGTYPE_p_float.getCPtr(_pafData));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Alpha travels as a separate fourth float here, whereas the packed forms carry it inside the
  /// uint.
  /// </summary>
  public static void Color4f(float r, float g, float b, float a) {
    Charting3DPINVOKE.BRATETORImmediateDraw_Color4f(r, g, b, a);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void Color4fv(SWIGTYPE_p_float _pafData) {
    Charting3DPINVOKE.BRATETORImmediateDraw_Color4fv(SWIGTYPE_p_float.getCPtr(_pafData));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// One packed 32-bit colour forwarded unchanged; the wrapper does no byte reordering, and
  /// ArgbToAbgr at the end of the class is a separate conversion.
  /// </summary>
  public static void ColorARGB(uint _uiColor) {
    Charting3DPINVOKE.BRATETORImmediateDraw_ColorARGB(_uiColor);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Opens a phase served by the Lit-prefixed family, which alone has a normal call (LitNormal3f);
  /// the render mode enum is passed as int as in Begin.
  /// </summary>
  public static void BeginLit(eSELLAVEXRenderMode renderMode) {
    Charting3DPINVOKE.BRATETORImmediateDraw_BeginLit((int)renderMode);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Calls a different native entry point from End(effect); the wrapper does not check which Begin
  /// call opened the current phase.
  /// </summary>
  public static void EndLit(SELLAVEXShaderEffect _pEffect) {
    Charting3DPINVOKE.BRATETORImmediateDraw_EndLit__SWIG_0(SELLAVEXShaderEffect.getCPtr(_pEffect));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Effect-less closer for the lit path, bound to its own native function rather than
  /// EndLit(null).
  /// </summary>
  public static void EndLit() {
    Charting3DPINVOKE.BRATETORImmediateDraw_EndLit__SWIG_1();
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Lit counterparts of the vertex calls go to their own native functions, separate from Vertex4f
  /// and friends.
  /// </summary>
  public static void LitVertex4f(float _fX, float _fY, float _fZ, float _fW) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LitVertex4f(_fX, _fY, _fZ, _fW);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Pointer form; buffer length is not passed or checked.
  /// </summary>
  public static void LitVertex4fv(SWIGTYPE_p_float _pData) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LitVertex4fv(SWIGTYPE_p_float.getCPtr(_pData));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Three-component lit position forwarded by value.
  /// </summary>
  public static void LitVertex3f(float _fX, float _fY, float _fZ) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LitVertex3f(_fX, _fY, _fZ);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LitVertex3fv(SWIGTYPE_p_float _pData) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LitVertex3fv(SWIGTYPE_p_float.getCPtr(_pData));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Two-component lit position; components missing compared with LitVertex4f are filled natively
  /// if at all.
  /// </summary>
  public static void LitVertex2f(float _fX, float _fY) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LitVertex2f(_fX, _fY);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LitVertex2fv(SWIGTYPE_p_float _pafData) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LitVertex2fv(SWIGTYPE_p_float.getCPtr(_pafData));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Normals are forwarded as given; no normalisation or zero-length check happens in the wrapper,
  /// so a zero vector reaches the native side unchanged.
  /// </summary>
  public static void LitNormal3f(float _fX, float _fY, float _fZ) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LitNormal3f(_fX, _fY, _fZ);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Pointer form of LitNormal3f; three floats must be readable at the address.
  /// </summary>
  public static void LitNormal3fv(SWIGTYPE_p_float _pData) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LitNormal3fv(SWIGTYPE_p_float.getCPtr(_pData));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Texture coordinates for the lit path, passed unclamped.
  /// </summary>
  public static void LitTexCoord2f(float _fU, float _fV) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LitTexCoord2f(_fU, _fV);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LitTexCoord2fv(SWIGTYPE_p_float _pafData) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LitTexCoord2fv(SWIGTYPE_p_float.getCPtr(_pafData));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Float lit colour, forwarded without clamping.
  /// </summary>
  public static void LitColor3f(float _fR, float _fG, float _fB) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LitColor3f(_fR, _fG, _fB);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LitColor3fv(SWIGTYPE_p_float _pafData) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LitColor3fv(SWIGTYPE_p_float.getCPtr(_pafData));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Lit colour with a separate alpha channel.
  /// </summary>
  public static void LitColor4f(float r, float g, float b, float a) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LitColor4f(r, g, b, a);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LitColor4fv(SWIGTYPE_p_float _pafData) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LitColor4fv(SWIGTYPE_p_float.getCPtr(_pafData));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Packed 32-bit lit colour forwarded unchanged.
  /// </summary>
  public static void LitColorARGB(uint _uiColor) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LitColorARGB(_uiColor);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// No per-vertex call in this class takes a thickness, so thickness and anti-aliasing can only be
  /// given when the line phase opens; both are forwarded unchecked, including zero or negative
  /// thickness.
  /// </summary>
  public static void BeginLines(float _fThickness, bool bAntiAliased) {
    Charting3DPINVOKE.BRATETORImmediateDraw_BeginLines(_fThickness, bAntiAliased);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Strip variant; this class has no separate closer for strips, so EndLines is the only
  /// line-phase end call available.
  /// </summary>
  public static void BeginLineStrips(float _fThickness, bool bAntiAliased) {
    Charting3DPINVOKE.BRATETORImmediateDraw_BeginLineStrips(_fThickness, bAntiAliased);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Shared closer for both BeginLines and BeginLineStrips.
  /// </summary>
  public static void EndLines() {
    Charting3DPINVOKE.BRATETORImmediateDraw_EndLines();
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Line vertices use dedicated Line-prefixed entry points, separate from the Vertex and LitVertex
  /// families.
  /// </summary>
  public static void LineVertex3f(float _fX, float _fY, float _fZ) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LineVertex3f(_fX, _fY, _fZ);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Pointer form; at least three floats must be readable at the address given.
  /// </summary>
  public static void LineVertex3fv(SWIGTYPE_p_float _pData) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LineVertex3fv(SWIGTYPE_p_float.getCPtr(_pData));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Packed colour for subsequent line vertices, forwarded unchanged.
  /// </summary>
  public static void LineColorARGB(uint _uiColor) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LineColorARGB(_uiColor);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LineColor3f(float _fR, float _fG, float _fB) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LineColor3f(_fR, _fG, _fB);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Pointer form with three float channels.
  /// </summary>
  public static void LineColor3fv(SWIGTYPE_p_float _pfColor) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LineColor3fv(SWIGTYPE_p_float.getCPtr(_pfColor));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Pointer form with four float channels; passing a three-float buffer here would leave the
  /// native side reading past it.
  /// </summary>
  public static void LineColor4fv(SWIGTYPE_p_float _pfColor) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LineColor4fv(SWIGTYPE_p_float.getCPtr(_pfColor));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LineColor4f(float r, float g, float b, float a) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LineColor4f(r, g, b, a);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns an owning wrapper, so disposing the result deletes the native mesh; a zero pointer
  /// yields null. The pending-exception check runs after the wrapper is built.
  /// </summary>
  public static SELLAVEXIndexedMesh CreateLinesMesh() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_CreateLinesMesh();
    SELLAVEXIndexedMesh ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXIndexedMesh(cPtr, true);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Point size is set when the phase opens; SetPointsSize further down is a separate native setter
  /// that can change it outside this call.
  /// </summary>
  public static void BeginPoints(float _fPointSize) {
    Charting3DPINVOKE.BRATETORImmediateDraw_BeginPoints(_fPointSize);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Pointer form of PointVertex3f.
  /// </summary>
  public static void PointVertex3fv(SWIGTYPE_p_float _pfVertex) {
    Charting3DPINVOKE.BRATETORImmediateDraw_PointVertex3fv(SWIGTYPE_p_float.getCPtr(_pfVertex));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Single point forwarded by value.
  /// </summary>
  public static void PointVertex3f(float _fX, float _fY, float _fZ) {
    Charting3DPINVOKE.BRATETORImmediateDraw_PointVertex3f(_fX, _fY, _fZ);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Unlike InstanceVertices, this takes a native pointer wrapper rather than a managed array, so
  /// no pinning happens and the memory must already be native; iVertCount is not checked against
  /// it.
  /// </summary>
  public static void PointVertices(SWIGTYPE_p_sIMVertex pVertices, int iVertCount) {
    Charting3DPINVOKE.BRATETORImmediateDraw_PointVertices(SWIGTYPE_p_sIMVertex.getCPtr(pVertices), iVertCount);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Closer for the points phase opened by BeginPoints.
  /// </summary>
  public static void EndPoints() {
    Charting3DPINVOKE.BRATETORImmediateDraw_EndPoints();
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Only an effect is passed and no geometry, so the caller supplies nothing but the shader; a
  /// null effect becomes a zero handle.
  /// </summary>
  public static void RenderFullScreenQuad(SELLAVEXShaderEffect _pFullScreenEffect) {
    Charting3DPINVOKE.BRATETORImmediateDraw_RenderFullScreenQuad(SELLAVEXShaderEffect.getCPtr(_pFullScreenEffect));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same argument shape as RenderFullScreenQuad but bound to a different native function.
  /// </summary>
  public static void RenderUnitQuad(SELLAVEXShaderEffect _pFullScreenEffect) {
    Charting3DPINVOKE.BRATETORImmediateDraw_RenderUnitQuad(SELLAVEXShaderEffect.getCPtr(_pFullScreenEffect));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The four-component _uvMinMax is passed by handle; which components are minima or maxima is
  /// interpreted natively and not validated here.
  /// </summary>
  public static void RenderFullScreenTexturedQuad(SELLAVEXShaderEffect _pFullScreenEffect, SELLAVEXVector4 _uvMinMax) {
    Charting3DPINVOKE.BRATETORImmediateDraw_RenderFullScreenTexturedQuad(SELLAVEXShaderEffect.getCPtr(_pFullScreenEffect), SELLAVEXVector4.getCPtr(_uvMinMax));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Builds one billboard corner per call from the view vectors, size, position and colour;
  /// _uiCornerIndex is forwarded unchecked, so any valid range is enforced natively.
  /// </summary>
  public static void BillBoardCornerVertex(SELLAVEXVector3 _vViewRight, SELLAVEXVector3 _vViewUp, float _fBillBoardSize, SELLAVEXVector3 _vPartPos, uint _uiCornerIndex, SELLAVEXColor3 _vColor) {
    Charting3DPINVOKE.BRATETORImmediateDraw_BillBoardCornerVertex(SELLAVEXVector3.getCPtr(_vViewRight), SELLAVEXVector3.getCPtr(_vViewUp), _fBillBoardSize, SELLAVEXVector3.getCPtr(_vPartPos), _uiCornerIndex, SELLAVEXColor3.getCPtr(_vColor));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same inputs as BillBoardCornerVertex minus the corner index; every vector and colour argument
  /// is passed by handle.
  /// </summary>
  public static void BillBoardQuad(SELLAVEXVector3 _vViewRight, SELLAVEXVector3 _vViewUp, float _fBillBoardSize, SELLAVEXVector3 _vPartPos, SELLAVEXColor3 _vColor) {
    Charting3DPINVOKE.BRATETORImmediateDraw_BillBoardQuad(SELLAVEXVector3.getCPtr(_vViewRight), SELLAVEXVector3.getCPtr(_vViewUp), _fBillBoardSize, SELLAVEXVector3.getCPtr(_vPartPos), SELLAVEXColor3.getCPtr(_vColor));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Owning wrapper: disposing it deletes the native mesh, and a zero pointer yields null.
  /// </summary>
  public static SELLAVEXMesh CreateMesh() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_CreateMesh();
    SELLAVEXMesh ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXMesh(cPtr, true);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Unlike CreateMesh, this wrapper is built with ownership false, so disposing it only drops the
  /// handle and leaves the native mesh in place.
  /// </summary>
  public static SELLAVEXMesh CreateLitMesh() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_CreateLitMesh();
    SELLAVEXMesh ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXMesh(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Forwards the size unchecked; zero or negative values are passed through.
  /// </summary>
  public static void SetPointsSize(float _fSize) {
    Charting3DPINVOKE.BRATETORImmediateDraw_SetPointsSize(_fSize);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns a non-owning wrapper, so disposing it never frees the shader. _bUseClipPlanes is
  /// forwarded to pick the variant natively, and each call builds a new wrapper, so two calls do
  /// not return the same managed object.
  /// </summary>
  public static SELLAVEXShaderEffect GetPointsShader(bool _bUseClipPlanes) {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetPointsShader(_bUseClipPlanes);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same non-owning pattern with a clip-plane flag as GetPointsShader; a null return means the
  /// native call gave a zero pointer.
  /// </summary>
  public static SELLAVEXShaderEffect GetPixelPointsShader(bool _bUseClipPlanes) {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetPixelPointsShader(_bUseClipPlanes);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The argument-less shader getters from here on all wrap the returned pointer with ownership
  /// false and return null on a zero pointer.
  /// </summary>
  public static SELLAVEXShaderEffect GetLinesShader() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetLinesShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Separate native getter from GetLinesShader; the choice between the two is left to the caller
  /// rather than derived from a BeginLines flag here.
  /// </summary>
  public static SELLAVEXShaderEffect GetAntiAliasLinesShader() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetAntiAliasLinesShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Non-owning shader wrapper; a fresh managed object per call.
  /// </summary>
  public static SELLAVEXShaderEffect GetInstanceModelsShader() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetInstanceModelsShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetInstanceModelsInvAlphaShader() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetInstanceModelsInvAlphaShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetInstanceColumnsShader() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetInstanceColumnsShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetInstanceColumnsHeightMapShader() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetInstanceColumnsHeightMapShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Clip-plane flag forwarded as for GetPointsShader; the returned wrapper does not own the
  /// shader.
  /// </summary>
  public static SELLAVEXShaderEffect GetGridTexturedShader(bool _bUseClipPlanes) {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetGridTexturedShader(_bUseClipPlanes);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Same clip-plane flag pattern, bound to its own native getter.
  /// </summary>
  public static SELLAVEXShaderEffect GetGridTexturedSkirtShader(bool _bUseClipPlanes) {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetGridTexturedSkirtShader(_bUseClipPlanes);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Non-owning, with the clip-plane flag forwarded unchanged.
  /// </summary>
  public static SELLAVEXShaderEffect GetFreeSurfaceShader(bool _bUseClipPlanes) {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetFreeSurfaceShader(_bUseClipPlanes);
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetTexturedVertexColorShader() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetTexturedVertexColorShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetTexturedLitVertexColorShader() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetTexturedLitVertexColorShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The waterfall getters that follow each map to a distinct native function and share the
  /// non-owning, null-on-zero pattern.
  /// </summary>
  public static SELLAVEXShaderEffect GetWaterFallSolidShader() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetWaterFallSolidShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetWaterFallStrokeShader() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetWaterFallStrokeShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetWaterFallTexturedStrokeShader() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetWaterFallTexturedStrokeShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXShaderEffect GetWaterFallMarkersShader() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetWaterFallMarkersShader();
    SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Hands a 64-bit selection ID to the native side for the unlit path; the Line, LitMesh and
  /// Instance variants below pass it to their own native functions.
  /// </summary>
  public static void SelectionColor(ulong _selectionId) {
    Charting3DPINVOKE.BRATETORImmediateDraw_SelectionColor(_selectionId);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LineSelectionColor(ulong _selectionId) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LineSelectionColor(_selectionId);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void LitMeshSelectionColor(ulong _selectionId) {
    Charting3DPINVOKE.BRATETORImmediateDraw_LitMeshSelectionColor(_selectionId);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void InstanceSelectionColor(ulong _selectionId) {
    Charting3DPINVOKE.BRATETORImmediateDraw_InstanceSelectionColor(_selectionId);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes the same 64-bit ID as the per-path calls above but goes to a separate native setter.
  /// </summary>
  public static void SetSelectionColorConstant(ulong _selectionId) {
    Charting3DPINVOKE.BRATETORImmediateDraw_SetSelectionColorConstant(_selectionId);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Reads back the ID at one screen pixel; the coordinates are unsigned, so negative managed
  /// values need an explicit cast and would wrap to large numbers.
  /// </summary>
  public static ulong GetSelectionID(uint _uiScreenX, uint _uiScreenY) {
    ulong ret = Charting3DPINVOKE.BRATETORImmediateDraw_GetSelectionID(_uiScreenX, _uiScreenY);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Results are written into the caller-supplied Vectorul through its native handle; the corners
  /// are forwarded as given, with no check that start lies before end.
  /// </summary>
  public static void GetUniqueSelectionIDs(uint _uiRectStartX, uint _uiRectStartY, uint _uiRectEndX, uint _uiRectEndY, Vectorul _aUniqueIds) {
    Charting3DPINVOKE.BRATETORImmediateDraw_GetUniqueSelectionIDs(_uiRectStartX, _uiRectStartY, _uiRectEndX, _uiRectEndY, Vectorul.getCPtr(_aUniqueIds));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Returns success as a bool with the indices as out parameters; note Z comes before X here, the
  /// reverse of the parameter order in EncodeHeightmapIndices.
  /// </summary>
  public static bool GetHeightmapIndices(uint _uiScreenX, uint _uiScreenY, out ushort _usIndexZ, out ushort _usIndexX) {
    bool ret = Charting3DPINVOKE.BRATETORImmediateDraw_GetHeightmapIndices(_uiScreenX, _uiScreenY, out _usIndexZ, out _usIndexX);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Packs two 32-bit halves into one 64-bit ID natively; keeping encode and decode on these
  /// methods keeps IDs consistent with the native packing.
  /// </summary>
  public static ulong EncodeSelectionId(uint _uiSelHigh, uint _uiSelLow) {
    ulong ret = Charting3DPINVOKE.BRATETORImmediateDraw_EncodeSelectionId(_uiSelHigh, _uiSelLow);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Two-uint decode overload; it calls a different native entry point from the heightmap overload
  /// below.
  /// </summary>
  public static void DecodeSelectionId(ulong _ullSelValue, out uint _uiOutSelHigh, out uint _uiOutSelLow) {
    Charting3DPINVOKE.BRATETORImmediateDraw_DecodeSelectionId__SWIG_0(_ullSelValue, out _uiOutSelHigh, out _uiOutSelLow);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Takes X then Z and returns a packed uint; the four-output DecodeSelectionId below yields them
  /// in the same X, Z order.
  /// </summary>
  public static uint EncodeHeightmapIndices(ushort _usIndexX, ushort _usIndexZ) {
    uint ret = Charting3DPINVOKE.BRATETORImmediateDraw_EncodeHeightmapIndices(_usIndexX, _usIndexZ);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Decodes the high half plus two 16-bit heightmap indices, assigned through the out parameters
  /// by the native call.
  /// </summary>
  public static void DecodeSelectionId(ulong _ullSelValue, out uint _uiOutSelHigh, out ushort _usOutHeightmapIndexX, out ushort _usOutHeightmapIndexZ) {
    Charting3DPINVOKE.BRATETORImmediateDraw_DecodeSelectionId__SWIG_1(_ullSelValue, out _uiOutSelHigh, out _usOutHeightmapIndexX, out _usOutHeightmapIndexZ);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same signature as the two-uint DecodeSelectionId overload but bound to its own native
  /// function.
  /// </summary>
  public static void SplitSelectionId(ulong _ullSelValue, out uint _uiSelHigh, out uint _uiSelLow) {
    Charting3DPINVOKE.BRATETORImmediateDraw_SplitSelectionId(_ullSelValue, out _uiSelHigh, out _uiSelLow);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Vertex declarations come back as non-owning opaque wrappers; disposal never frees them.
  /// </summary>
  public static SWIGTYPE_p_SELLAVEXVertexDeclaration GetDefaultVertexDeclaration() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetDefaultVertexDeclaration();
    SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SWIGTYPE_p_SELLAVEXVertexDeclaration GetLinesVertexDeclaration() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetLinesVertexDeclaration();
    SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SWIGTYPE_p_SELLAVEXVertexDeclaration GetLitVertexDeclaration() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetLitVertexDeclaration();
    SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The texture enum is passed as its int value; the returned wrapper does not own the texture.
  /// </summary>
  public static SELLAVEXTexture GetTemplateTexture(eBRATETORTexture _texture) {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetTemplateTexture((int)_texture);
    SELLAVEXTexture ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXTexture(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// The mesh enum is passed as int; the returned indexed mesh wrapper is non-owning, unlike the
  /// one from CreateLinesMesh.
  /// </summary>
  public static SELLAVEXIndexedMesh GetTemplateMesh(eBRATETORMesh _meshID) {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetTemplateMesh((int)_meshID);
    SELLAVEXIndexedMesh ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXIndexedMesh(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Opens the instancing phase; nothing here is drawn until EndInstances supplies the mesh and
  /// effect.
  /// </summary>
  public static void BeginInstances() {
    Charting3DPINVOKE.BRATETORImmediateDraw_BeginInstances();
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Packed colour for following instances, forwarded unchanged.
  /// </summary>
  public static void InstanceColorARGB(uint _uiColor) {
    Charting3DPINVOKE.BRATETORImmediateDraw_InstanceColorARGB(_uiColor);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// One uniform size per instance; InstancePositionSizes below takes separate X and Z sizes
  /// instead.
  /// </summary>
  public static void InstancePositionSize(SELLAVEXVector3 _vPosition, float _fSize) {
    Charting3DPINVOKE.BRATETORImmediateDraw_InstancePositionSize(SELLAVEXVector3.getCPtr(_vPosition), _fSize);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Position is passed by handle, the two sizes by value.
  /// </summary>
  public static void InstancePositionSizes(SELLAVEXVector3 _vPosition, float _fSizeX, float _fSizeZ) {
    Charting3DPINVOKE.BRATETORImmediateDraw_InstancePositionSizes(SELLAVEXVector3.getCPtr(_vPosition), _fSizeX, _fSizeZ);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Pins the managed array with fixed so the garbage collector cannot move it while native code
  /// reads it. vertCount is not compared with vertices.Length, and by C# fixed rules a null or
  /// empty array yields a null pointer.
  /// </summary>
  public static void InstanceVertices(sIMVertex[] vertices, int vertCount) {
    unsafe {
    fixed (sIMVertex* swig_ptrTo_vertices = vertices) {
    Charting3DPINVOKE.BRATETORImmediateDraw_InstanceVertices((global::System.IntPtr)swig_ptrTo_vertices, vertCount);
    }
    // The exception check sits after the fixed block, so the array is already unpinned when an
    // exception is thrown.
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    }
  }

  /// <summary>
  /// Both mesh and effect go by handle; either may be null, which reaches native code as a zero
  /// handle.
  /// </summary>
  public static void EndInstances(SELLAVEXIndexedMesh _pMesh, SELLAVEXShaderEffect _pEffect) {
    Charting3DPINVOKE.BRATETORImmediateDraw_EndInstances(SELLAVEXIndexedMesh.getCPtr(_pMesh), SELLAVEXShaderEffect.getCPtr(_pEffect));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Owning wrapper: disposing it deletes the native instances mesh.
  /// </summary>
  public static BRATETORInstancesMesh CreateInstancesMesh() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_CreateInstancesMesh();
    BRATETORInstancesMesh ret = (cPtr == IntPtr.Zero) ? null : new BRATETORInstancesMesh(cPtr, true);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Only the handle is passed and the wrapper keeps no reference to the texture, so keeping it
  /// alive and undisposed while in use is up to the caller.
  /// </summary>
  public static void SetHeightmapTexture(SELLAVEXTexture _pHeightmapTexture) {
    Charting3DPINVOKE.BRATETORImmediateDraw_SetHeightmapTexture(SELLAVEXTexture.getCPtr(_pHeightmapTexture));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Same handle-only pattern as SetHeightmapTexture.
  /// </summary>
  public static void SetHeightmapOffsetsTexture(SELLAVEXTexture _pHeightmapOffsetsTexture) {
    Charting3DPINVOKE.BRATETORImmediateDraw_SetHeightmapOffsetsTexture(SELLAVEXTexture.getCPtr(_pHeightmapOffsetsTexture));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Handle-only; a null texture becomes a zero handle.
  /// </summary>
  public static void SetIndexingTexture(SELLAVEXTexture _pIndexingTexture) {
    Charting3DPINVOKE.BRATETORImmediateDraw_SetIndexingTexture(SELLAVEXTexture.getCPtr(_pIndexingTexture));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Handle-only; no reference is retained managed-side.
  /// </summary>
  public static void SetCellInfoTexture(SELLAVEXTexture _pCellInfoTexture) {
    Charting3DPINVOKE.BRATETORImmediateDraw_SetCellInfoTexture(SELLAVEXTexture.getCPtr(_pCellInfoTexture));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Width and height are forwarded as signed ints without a positivity check.
  /// </summary>
  public static void SetTextureDimensions(int _iWidth, int _iHeight) {
    Charting3DPINVOKE.BRATETORImmediateDraw_SetTextureDimensions(_iWidth, _iHeight);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Minimum and maximum are forwarded as given; nothing here checks that _fMin is below _fMax.
  /// </summary>
  public static void SetGradientYMinMax(float _fMin, float _fMax) {
    Charting3DPINVOKE.BRATETORImmediateDraw_SetGradientYMinMax(_fMin, _fMax);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The parameter object is passed by handle rather than copied field by field here.
  /// </summary>
  public static void SetGradientParams(BRATETORGradientParams _cValue) {
    Charting3DPINVOKE.BRATETORImmediateDraw_SetGradientParams(BRATETORGradientParams.getCPtr(_cValue));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Mesh size in two floats, forwarded unchecked.
  /// </summary>
  public static void SetHeightmapMeshSize(float _fSizeX, float _fSizeY) {
    Charting3DPINVOKE.BRATETORImmediateDraw_SetHeightmapMeshSize(_fSizeX, _fSizeY);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Position and texture-coordinate scale/offset each travel as a four-component vector by handle.
  /// </summary>
  public static void SetHeightmapOffsetScale(SELLAVEXVector4 _vPositionScaleOffset, SELLAVEXVector4 _vTexcoordScaleOffset) {
    Charting3DPINVOKE.BRATETORImmediateDraw_SetHeightmapOffsetScale(SELLAVEXVector4.getCPtr(_vPositionScaleOffset), SELLAVEXVector4.getCPtr(_vTexcoordScaleOffset));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// One four-component vector carries offset and size together.
  /// </summary>
  public static void SetWorldXZOffsetSize(SELLAVEXVector4 _vWorldXZOffsetSize) {
    Charting3DPINVOKE.BRATETORImmediateDraw_SetWorldXZOffsetSize(SELLAVEXVector4.getCPtr(_vWorldXZOffsetSize));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Scale and offset are separate floats; how they combine with the heights is decided natively.
  /// </summary>
  public static void SetHeightmapHeightsScaleAndOffset(float _fScale, float _fOffset) {
    Charting3DPINVOKE.BRATETORImmediateDraw_SetHeightmapHeightsScaleAndOffset(_fScale, _fOffset);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Grid parameters passed by handle.
  /// </summary>
  public static void SetGridParams(BRATETORGridParams _vValue) {
    Charting3DPINVOKE.BRATETORImmediateDraw_SetGridParams(BRATETORGridParams.getCPtr(_vValue));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Ambient colour passed as a three-component vector by handle.
  /// </summary>
  public static void SetLitAmbientColorConstant(SELLAVEXVector3 _value) {
    Charting3DPINVOKE.BRATETORImmediateDraw_SetLitAmbientColorConstant(SELLAVEXVector3.getCPtr(_value));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Render-state getters return non-owning wrappers, a new managed object per call, and null on a
  /// zero pointer.
  /// </summary>
  public static SELLAVEXBlendState GetWallBlendState() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetWallBlendState();
    SELLAVEXBlendState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXBlendState(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Separate native getter from GetWallBlendState.
  /// </summary>
  public static SELLAVEXBlendState GetWallBlendStateKeepSelectionBuffer() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetWallBlendStateKeepSelectionBuffer();
    SELLAVEXBlendState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXBlendState(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXBlendState GetTextBlendState() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetTextBlendState();
    SELLAVEXBlendState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXBlendState(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Non-owning rasterizer state wrapper.
  /// </summary>
  public static SELLAVEXRasterizerState GetBackfaceCullRasterizerState() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetBackfaceCullRasterizerState();
    SELLAVEXRasterizerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXRasterizerState(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Non-owning, bound to its own native getter.
  /// </summary>
  public static SELLAVEXRasterizerState GetCoplanarLinesRasterizerState() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetCoplanarLinesRasterizerState();
    SELLAVEXRasterizerState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXRasterizerState(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Depth-stencil getters from here follow the same non-owning pattern.
  /// </summary>
  public static SELLAVEXDepthStencilState GetDefaultDepthStencilState() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetDefaultDepthStencilState();
    SELLAVEXDepthStencilState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilState(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXDepthStencilState GetDepthTestDisabledWriteEnabledState() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetDepthTestDisabledWriteEnabledState();
    SELLAVEXDepthStencilState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilState(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXDepthStencilState GetDepthTestEnabledWriteDisabledState() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetDepthTestEnabledWriteDisabledState();
    SELLAVEXDepthStencilState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilState(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public static SELLAVEXDepthStencilState GetDepthTestDisabledWriteDisabledState() {
    IntPtr cPtr = Charting3DPINVOKE.BRATETORImmediateDraw_GetDepthTestDisabledWriteDisabledState();
    SELLAVEXDepthStencilState ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXDepthStencilState(cPtr, false);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Push hands over only the native handle; the wrapper is not retained and no push count is kept
  /// managed-side, so balancing each Push with its Pop is left to callers.
  /// </summary>
  public static void PushDepthStencilState(SELLAVEXDepthStencilState depthStencilState) {
    Charting3DPINVOKE.BRATETORImmediateDraw_PushDepthStencilState(SELLAVEXDepthStencilState.getCPtr(depthStencilState));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Blend states have their own push, separate from depth-stencil and rasterizer.
  /// </summary>
  public static void PushBlendState(SELLAVEXBlendState blendState) {
    Charting3DPINVOKE.BRATETORImmediateDraw_PushBlendState(SELLAVEXBlendState.getCPtr(blendState));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Rasterizer push, forwarded by handle.
  /// </summary>
  public static void PushRasterizerState(SELLAVEXRasterizerState rasterizerState) {
    Charting3DPINVOKE.BRATETORImmediateDraw_PushRasterizerState(SELLAVEXRasterizerState.getCPtr(rasterizerState));
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Pops take no argument, and each state kind has its own pop, so a blend push pairs with
  /// PopBlendState rather than another pop.
  /// </summary>
  public static void PopBlendState() {
    Charting3DPINVOKE.BRATETORImmediateDraw_PopBlendState();
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void PopDepthStencilState() {
    Charting3DPINVOKE.BRATETORImmediateDraw_PopDepthStencilState();
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static void PopRasterizerState() {
    Charting3DPINVOKE.BRATETORImmediateDraw_PopRasterizerState();
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The channel reordering happens natively; the uint is passed by value, so the caller's variable
  /// is not changed and the result comes back only as the return value.
  /// </summary>
  public static uint ArgbToAbgr(uint _uiColor) {
    uint ret = Charting3DPINVOKE.BRATETORImmediateDraw_ArgbToAbgr(_uiColor);
    if (Charting3DPINVOKE.SWIGPendingException.Pending) throw Charting3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
