/*
 * Gives native pointers to engine types a managed type of their own, so they can be held and
 * passed back into native calls. Every class repeats one shape: an internal constructor wraps an
 * IntPtr in a HandleRef tied to the new wrapper, a protected constructor leaves a zero handle, and
 * one static accessor returns that handle. For a null wrapper the accessor returns a zero handle.
 * The accessor is named getCPtr, GetCPtr or GetHandleRef depending on the class, so callers must
 * use the name each class declares. The bool passed to the internal constructor is not stored and
 * has no effect.
 */
using System;
using System.Runtime.InteropServices;

// Opaque pointers to engine types that have no managed wrapper of their own. Each only carries
// the pointer between native calls; none frees it.

namespace SciChart.Charting2D.Interop {

/// <summary>
/// Accessor here is getCPtr with a lower-case g, and it is the only member that exposes the
/// pointer.
/// </summary>
public class SWIGTYPE_p_BRATETORFont {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_BRATETORFont(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A subclass built through this constructor keeps a zero handle, because the private field
  /// cannot be set from the subclass.
  /// </summary>
  protected SWIGTYPE_p_BRATETORFont() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Static rather than instance, so a null argument can map to a zero handle instead of failing on
  /// a member call.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_BRATETORFont obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Reached through GetHandleRef. Wrapping the same IntPtr twice yields two distinct wrappers, and
/// since Equals is not overridden they compare unequal.
/// </summary>
public class SWIGTYPE_p_BRATETORFontKey {
  private HandleRef swigCPtr;

  /// <summary>
  /// futureUse is discarded, so passing true does not make this wrapper free the pointer, unlike
  /// the cMemoryOwn flag of SELLAVEXTexture.
  /// </summary>
  internal SWIGTYPE_p_BRATETORFontKey(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_BRATETORFontKey() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetHandleRef(SWIGTYPE_p_BRATETORFontKey obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// HandleRef pairs the pointer with this wrapper, which keeps the wrapper reachable until a native
/// call taking the handle returns; the pointer itself is untouched.
/// </summary>
public class SWIGTYPE_p_BRATETORImmediateGeomLinesMesh2D {
  private HandleRef swigCPtr;

  /// <summary>
  /// Construction does no native work; it only records the address it is given.
  /// </summary>
  internal SWIGTYPE_p_BRATETORImmediateGeomLinesMesh2D(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_BRATETORImmediateGeomLinesMesh2D() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetCPtr(SWIGTYPE_p_BRATETORImmediateGeomLinesMesh2D obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// GetCPtr accessor, and the only state is the one HandleRef field, with no managed copy of the
/// data behind it.
/// </summary>
public class SWIGTYPE_p_BRATETORLineDrawingParams {
  private HandleRef swigCPtr;

  /// <summary>
  /// The bool argument is ignored, so true and false give identical wrappers.
  /// </summary>
  internal SWIGTYPE_p_BRATETORLineDrawingParams(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_BRATETORLineDrawingParams() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetCPtr(SWIGTYPE_p_BRATETORLineDrawingParams obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Only the IntPtr is held, with no managed copy of what it points to; GetCPtr hands it back
/// unchanged.
/// </summary>
public class SWIGTYPE_p_BRATETORLineGapMode {
  private HandleRef swigCPtr;

  /// <summary>
  /// Any IntPtr is accepted without a check, including IntPtr.Zero.
  /// </summary>
  internal SWIGTYPE_p_BRATETORLineGapMode(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_BRATETORLineGapMode() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetCPtr(SWIGTYPE_p_BRATETORLineGapMode obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Public and not sealed, so outside code may subclass it, but such a subclass cannot reach the
/// internal constructor.
/// </summary>
public class SWIGTYPE_p_BRATETORSeriesEffect {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_BRATETORSeriesEffect(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A subclass outside this assembly can only call this constructor, so its handle stays
  /// IntPtr.Zero for its whole life.
  /// </summary>
  protected SWIGTYPE_p_BRATETORSeriesEffect() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetCPtr(SWIGTYPE_p_BRATETORSeriesEffect obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// A zero IntPtr is wrapped as given and then looks the same to native code as a null wrapper
/// passed to GetCPtr.
/// </summary>
public class SWIGTYPE_p_HINSTANCE {
  private HandleRef swigCPtr;

  /// <summary>
  /// The HandleRef names this instance as its wrapper object, not a null one, which is what ties
  /// the instance's reachability to native calls using it.
  /// </summary>
  internal SWIGTYPE_p_HINSTANCE(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_HINSTANCE() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetCPtr(SWIGTYPE_p_HINSTANCE obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// GetCPtr builds a fresh zero HandleRef for null rather than throwing, so native calls receive a
/// null pointer for a missing wrapper.
/// </summary>
public class SWIGTYPE_p_HWND {
  private HandleRef swigCPtr;

  /// <summary>
  /// The pointer is not validated or dereferenced here.
  /// </summary>
  internal SWIGTYPE_p_HWND(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_HWND() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetCPtr(SWIGTYPE_p_HWND obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Accessor is GetHandleRef, not getCPtr or GetCPtr, so code written against a neighbouring class's
/// accessor name will not compile against this one.
/// </summary>
public class SWIGTYPE_p_LinesDoubleVecType {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_LinesDoubleVecType(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_LinesDoubleVecType() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetHandleRef(SWIGTYPE_p_LinesDoubleVecType obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// The handle is set once in a constructor and never reassigned, so GetHandleRef returns the same
/// pointer for the wrapper's whole life.
/// </summary>
public class SWIGTYPE_p_SELLAVEXColor4 {
  private HandleRef swigCPtr;

  /// <summary>
  /// Stores the pointer only; no colour components are read into managed fields.
  /// </summary>
  internal SWIGTYPE_p_SELLAVEXColor4(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_SELLAVEXColor4() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetHandleRef(SWIGTYPE_p_SELLAVEXColor4 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Holding this wrapper does not keep the native object alive; only the pointer value is kept, and
/// whether it stays valid depends on whoever owns the object.
/// </summary>
public class SWIGTYPE_p_SELLAVEXEngine {
  private HandleRef swigCPtr;

  /// <summary>
  /// The ignored bool means this wrapper cannot be told to take ownership.
  /// </summary>
  internal SWIGTYPE_p_SELLAVEXEngine(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_SELLAVEXEngine() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetHandleRef(SWIGTYPE_p_SELLAVEXEngine obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Because each pointer kind has its own class, passing this wrapper where another wrapper type is
/// expected fails to compile, even though the stored field is identical.
/// </summary>
public class SWIGTYPE_p_SELLAVEXEvent {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_SELLAVEXEvent(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_SELLAVEXEvent() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetCPtr(SWIGTYPE_p_SELLAVEXEvent obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// getCPtr here is lower case, matching SWIGTYPE_p_SELLAVEXMesh; the returned HandleRef carries
/// this instance as its wrapper object.
/// </summary>
public class SWIGTYPE_p_SELLAVEXIndexedMesh {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_SELLAVEXIndexedMesh(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_SELLAVEXIndexedMesh() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_SELLAVEXIndexedMesh obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// GetHandleRef accessor; the wrapper carries no size or element data, only the address.
/// </summary>
public class SWIGTYPE_p_SELLAVEXMatrix3 {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_SELLAVEXMatrix3(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_SELLAVEXMatrix3() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetHandleRef(SWIGTYPE_p_SELLAVEXMatrix3 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Unlike SELLAVEXTexture, this class has no Dispose and no finalizer, so the garbage collector
/// reclaims the wrapper without any native call.
/// </summary>
public class SWIGTYPE_p_SELLAVEXMesh {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_SELLAVEXMesh(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_SELLAVEXMesh() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_SELLAVEXMesh obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_SELLAVEXPlatformTexture {
  private HandleRef swigCPtr;

  /// <summary>
  /// Internal, so only this assembly can turn a raw IntPtr into this wrapper type; code elsewhere
  /// cannot build one from an address.
  /// </summary>
  internal SWIGTYPE_p_SELLAVEXPlatformTexture(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_SELLAVEXPlatformTexture() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_SELLAVEXPlatformTexture obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// GetCPtr returns the stored HandleRef struct by value, so callers cannot change this wrapper's
/// handle through the result.
/// </summary>
public class SWIGTYPE_p_SELLAVEXRasterizerState {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_SELLAVEXRasterizerState(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_SELLAVEXRasterizerState() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetCPtr(SWIGTYPE_p_SELLAVEXRasterizerState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_SELLAVEXSamplerState {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_SELLAVEXSamplerState(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Gives a HandleRef with a null wrapper and zero pointer, the same value GetCPtr builds for a
  /// null argument.
  /// </summary>
  protected SWIGTYPE_p_SELLAVEXSamplerState() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetCPtr(SWIGTYPE_p_SELLAVEXSamplerState obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// The field is written only in the constructors, so reads through GetHandleRef need no lock,
/// unlike the locked Dispose of the owning wrappers.
/// </summary>
public class SWIGTYPE_p_SELLAVEXSceneWorldInterface {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_SELLAVEXSceneWorldInterface(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_SELLAVEXSceneWorldInterface() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetHandleRef(SWIGTYPE_p_SELLAVEXSceneWorldInterface obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Code outside the assembly may hold and pass instances but cannot read the pointer, since the
/// field is private and GetCPtr is internal.
/// </summary>
public class SWIGTYPE_p_SELLAVEXShaderConstant {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_SELLAVEXShaderConstant(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_SELLAVEXShaderConstant() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetCPtr(SWIGTYPE_p_SELLAVEXShaderConstant obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_SELLAVEXShaderMacroResolver {
  private HandleRef swigCPtr;

  /// <summary>
  /// No validation of cPtr happens here; any IntPtr, including one the native side has already
  /// released, is wrapped as is.
  /// </summary>
  internal SWIGTYPE_p_SELLAVEXShaderMacroResolver(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_SELLAVEXShaderMacroResolver() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetCPtr(SWIGTYPE_p_SELLAVEXShaderMacroResolver obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Unlike SELLAVEXVector2, this class has no float constructor or components, so the values stay on
/// the native side behind the pointer.
/// </summary>
public class SWIGTYPE_p_SELLAVEXVector3 {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_SELLAVEXVector3(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_SELLAVEXVector3() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetCPtr(SWIGTYPE_p_SELLAVEXVector3 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// GetCPtr accessor. Passing this wrapper never copies what it points to; only the address travels
/// into native calls.
/// </summary>
public class SWIGTYPE_p_SELLAVEXVertexDeclaration {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_SELLAVEXVertexDeclaration(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_SELLAVEXVertexDeclaration() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetCPtr(SWIGTYPE_p_SELLAVEXVertexDeclaration obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Accessor is getCPtr in lower case, matching SWIGTYPE_p_SELLAVEXIndexedMesh but not the GetCPtr
/// or GetHandleRef names used by other classes in this file.
/// </summary>
public class SWIGTYPE_p_TSRCPUIndexedMesh {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_TSRCPUIndexedMesh(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_TSRCPUIndexedMesh() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_TSRCPUIndexedMesh obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Nothing in this class reads or calls through the pointer; it is only stored and returned by
/// GetHandleRef.
/// </summary>
public class SWIGTYPE_p_WNDPROC {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_WNDPROC(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_WNDPROC() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetHandleRef(SWIGTYPE_p_WNDPROC obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// GetHandleRef accessor; no length or bounds travel with the pointer, so the element count is
/// known only to the native side.
/// </summary>
public class SWIGTYPE_p_a_4__float {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_a_4__float(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_a_4__float() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetHandleRef(SWIGTYPE_p_a_4__float obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// GetCPtr accessor; there is no managed getter or setter for the pointed value, only the pointer
/// itself.
/// </summary>
public class SWIGTYPE_p_double {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_double(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_double() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetCPtr(SWIGTYPE_p_double obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Accessor is GetHandleRef, differing from the GetCPtr of SWIGTYPE_p_double despite the identical
/// shape, so check the name before calling.
/// </summary>
public class SWIGTYPE_p_float {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_float(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_float() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetHandleRef(SWIGTYPE_p_float obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_int {
  private HandleRef swigCPtr;

  /// <summary>
  /// futureUse is ignored, and ownership cannot be recorded, so there is nothing to dispose on this
  /// side.
  /// </summary>
  internal SWIGTYPE_p_int(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_int() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetHandleRef(SWIGTYPE_p_int obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// getCPtr accessor in lower case; a null wrapper becomes a HandleRef with a null wrapper object
/// and IntPtr.Zero.
/// </summary>
public class SWIGTYPE_p_long_long {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_long_long(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_long_long() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_long_long obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// The managed side never dereferences the stored pointer; it is only handed out by getCPtr.
/// </summary>
public class SWIGTYPE_p_p_BRATETORRenderContext {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_p_BRATETORRenderContext(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_p_BRATETORRenderContext() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_p_BRATETORRenderContext obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// getCPtr accessor; the handle is fixed after construction, so one wrapper always denotes the same
/// address.
/// </summary>
public class SWIGTYPE_p_p_SELLAVEXTextureManager {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_p_SELLAVEXTextureManager(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_p_SELLAVEXTextureManager() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_p_SELLAVEXTextureManager obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// First of twenty classes, ending with the unsigned short variant, that differ only in name and
/// all expose the handle through getCPtr.
/// </summary>
public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArrayYResampleOutput_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArrayYResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArrayYResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArrayYResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Keeps the address exactly as received; getCPtr does not add or follow any indirection.
/// </summary>
public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArraysXyResampleOutput_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArraysXyResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArraysXyResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_double_DoubleArraysXyResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArrayYResampleOutput_t_t {
  private HandleRef swigCPtr;

  /// <summary>
  /// No lifetime is tracked on the managed side; this wrapper only remembers the address it was
  /// given.
  /// </summary>
  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArrayYResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArrayYResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArrayYResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Two such wrappers over one address are unrelated managed objects, and dropping either has no
/// native effect.
/// </summary>
public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArraysXyResampleOutput_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArraysXyResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArraysXyResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_float_DoubleArraysXyResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_int_DoubleArrayYResampleOutput_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_int_DoubleArrayYResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Leaves the handle at IntPtr.Zero, and nothing in the class can change it afterwards, so such
  /// an instance always reports zero.
  /// </summary>
  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_int_DoubleArrayYResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_int_DoubleArrayYResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// getCPtr accepts null and returns a zero handle, so callers can pass an absent wrapper straight
/// into a native argument.
/// </summary>
public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_int_DoubleArraysXyResampleOutput_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_int_DoubleArraysXyResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_int_DoubleArraysXyResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_int_DoubleArraysXyResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Same getCPtr shape; the HandleRef's wrapper field keeps this instance reachable during the
/// native call that the handle is passed to.
/// </summary>
public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_long_long_DoubleArrayYResampleOutput_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_long_long_DoubleArrayYResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_long_long_DoubleArrayYResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_long_long_DoubleArrayYResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_long_long_DoubleArraysXyResampleOutput_t_t {
  private HandleRef swigCPtr;

  /// <summary>
  /// futureUse does not change behaviour; true and false produce identical wrappers.
  /// </summary>
  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_long_long_DoubleArraysXyResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_long_long_DoubleArraysXyResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_long_long_DoubleArraysXyResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Instances carry no type tag beyond their CLR class, so the class alone tells which native
/// pointer kind is held.
/// </summary>
public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_short_DoubleArrayYResampleOutput_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_short_DoubleArrayYResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_short_DoubleArrayYResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_short_DoubleArrayYResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Only the internal constructor gives a non-zero handle, so outside code cannot create one that
/// points anywhere.
/// </summary>
public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_short_DoubleArraysXyResampleOutput_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_short_DoubleArraysXyResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_short_DoubleArraysXyResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_short_DoubleArraysXyResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// getCPtr here never throws: null gives a zero handle, and a live wrapper gives its stored one.
/// </summary>
public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_signed_char_DoubleArrayYResampleOutput_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_signed_char_DoubleArrayYResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_signed_char_DoubleArrayYResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_signed_char_DoubleArrayYResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Not IDisposable, so a using statement cannot wrap it; its lifetime ends with ordinary collection
/// of the managed object.
/// </summary>
public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_signed_char_DoubleArraysXyResampleOutput_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_signed_char_DoubleArraysXyResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_signed_char_DoubleArraysXyResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_signed_char_DoubleArraysXyResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_char_DoubleArrayYResampleOutput_t_t {
  private HandleRef swigCPtr;

  /// <summary>
  /// Stores the pointer without comparing it to IntPtr.Zero; a zero pointer is wrapped like any
  /// other.
  /// </summary>
  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_char_DoubleArrayYResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_char_DoubleArrayYResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_char_DoubleArrayYResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// The private field is the only state; no width, count or flags accompany the pointer.
/// </summary>
public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_char_DoubleArraysXyResampleOutput_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_char_DoubleArraysXyResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_char_DoubleArraysXyResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_char_DoubleArraysXyResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// The == operator compares references because the class declares no operators; compare
/// getCPtr(x).Handle values to test for the same address.
/// </summary>
public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_int_DoubleArrayYResampleOutput_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_int_DoubleArrayYResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_int_DoubleArrayYResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_int_DoubleArrayYResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_int_DoubleArraysXyResampleOutput_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_int_DoubleArraysXyResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Zero handle with no wrapper object, matching what getCPtr returns for null.
  /// </summary>
  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_int_DoubleArraysXyResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_int_DoubleArraysXyResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// getCPtr is internal, so the address stays hidden from code in other assemblies even though the
/// class is public.
/// </summary>
public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_long_long_DoubleArrayYResampleOutput_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_long_long_DoubleArrayYResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_long_long_DoubleArrayYResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_long_long_DoubleArrayYResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Garbage collection of this wrapper makes no native call, because the class declares no
/// finalizer.
/// </summary>
public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_long_long_DoubleArraysXyResampleOutput_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_long_long_DoubleArraysXyResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_long_long_DoubleArraysXyResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_long_long_DoubleArraysXyResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_short_DoubleArrayYResampleOutput_t_t {
  private HandleRef swigCPtr;

  /// <summary>
  /// Wraps cPtr with this as the HandleRef wrapper object; construction does no native work.
  /// </summary>
  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_short_DoubleArrayYResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_short_DoubleArrayYResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_short_DoubleArrayYResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// Last of the twenty getCPtr-based classes; the next two classes use GetHandleRef instead.
/// </summary>
public class SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_short_DoubleArraysXyResampleOutput_t_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_short_DoubleArraysXyResampleOutput_t_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_short_DoubleArraysXyResampleOutput_t_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_unsigned_short_DoubleArraysXyResampleOutput_t_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// GetHandleRef accessor; no element count travels with the pointer, so the size of the pointed
/// data is not visible from managed code.
/// </summary>
public class SWIGTYPE_p_std__vectorT_SELLAVEXGradientStop_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_SELLAVEXGradientStop_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_SELLAVEXGradientStop_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetHandleRef(SWIGTYPE_p_std__vectorT_SELLAVEXGradientStop_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// The class holds no managed references besides its own HandleRef, so it keeps no other wrapper
/// alive.
/// </summary>
public class SWIGTYPE_p_std__vectorT_SELLAVEXTextureLayer_t {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_std__vectorT_SELLAVEXTextureLayer_t(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_std__vectorT_SELLAVEXTextureLayer_t() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetHandleRef(SWIGTYPE_p_std__vectorT_SELLAVEXTextureLayer_t obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// GetHandleRef accessor, unlike the GetCPtr of SWIGTYPE_p_unsigned_int below; the pointed bytes
/// are never read or copied by this class.
/// </summary>
public class SWIGTYPE_p_unsigned_char {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_unsigned_char(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_unsigned_char() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetHandleRef(SWIGTYPE_p_unsigned_char obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// GetCPtr accessor; a null wrapper yields IntPtr.Zero, which native code receives as a null
/// pointer argument.
/// </summary>
public class SWIGTYPE_p_unsigned_int {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_unsigned_int(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_unsigned_int() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef GetCPtr(SWIGTYPE_p_unsigned_int obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

/// <summary>
/// getCPtr in lower case, as for SWIGTYPE_p_long_long. Like every class in this file, it has no
/// members beyond the two constructors, the field and the accessor.
/// </summary>
public class SWIGTYPE_p_unsigned_long_long {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_unsigned_long_long(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_unsigned_long_long() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_unsigned_long_long obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
