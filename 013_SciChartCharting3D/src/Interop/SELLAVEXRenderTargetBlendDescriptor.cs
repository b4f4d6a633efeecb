/*
 * Wraps a native render-target blend descriptor so managed code can read and write its fields
 * through P/Invoke. Each property getter and setter forwards to a native accessor with the stored
 * handle, then checks a shared pending-exception slot and rethrows anything the native side
 * recorded. The public constructor allocates a fresh native object and marks the wrapper as its
 * owner. The internal constructor wraps an existing pointer with ownership chosen by the caller.
 * Both Dispose and the finalizer route into Dispose(bool); Dispose also suppresses finalization
 * afterwards.
 */
namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

public partial class SELLAVEXRenderTargetBlendDescriptor : IDisposable {
  /// <summary>
  /// HandleRef pairs the native pointer with this wrapper, keeping the wrapper reachable for the
  /// duration of each native call that receives the handle.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Set to true by the public constructor, which allocates the native object itself; wrappers
  /// built through the internal constructor take whatever ownership flag the caller passes.
  /// </summary>
  protected bool swigCMemOwn;

  internal SELLAVEXRenderTargetBlendDescriptor(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native calls receive a null pointer rather than this
  /// method throwing a NullReferenceException.
  /// </summary>
  internal static HandleRef getCPtr(SELLAVEXRenderTargetBlendDescriptor obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer path reports to the debug helper first, then calls Dispose(false), the variant
  /// used when other managed objects may already have been finalized.
  /// </summary>
  ~SELLAVEXRenderTargetBlendDescriptor() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<SELLAVEXRenderTargetBlendDescriptor>(this);
    Dispose(false);
  }

  /// <summary>
  /// SuppressFinalize runs after Dispose(true), so an explicitly disposed wrapper is not disposed a
  /// second time by the finalizer.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    global::System.GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Exposed as sbyte rather than bool, so callers set and read it as a one-byte number.
  /// </summary>
  public sbyte BlendEnable {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXRenderTargetBlendDescriptor_BlendEnable_set(swigCPtr, value);
      // Any exception recorded on the native side during the call is retrieved and thrown here, so
      // failures surface as managed exceptions immediately after the call.
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      sbyte ret = BrateZaEngine3DPINVOKE.SELLAVEXRenderTargetBlendDescriptor_BlendEnable_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eSELLAVEXBlend SrcBlend {
    set {
      // The enum crosses the boundary as an int: it is cast to int going in and cast back on the
      // way out, and the cast back does not validate, so a native value with no named member is
      // returned as is.
      BrateZaEngine3DPINVOKE.SELLAVEXRenderTargetBlendDescriptor_SrcBlend_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eSELLAVEXBlend ret = (eSELLAVEXBlend)BrateZaEngine3DPINVOKE.SELLAVEXRenderTargetBlendDescriptor_SrcBlend_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eSELLAVEXBlend DestBlend {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXRenderTargetBlendDescriptor_DestBlend_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eSELLAVEXBlend ret = (eSELLAVEXBlend)BrateZaEngine3DPINVOKE.SELLAVEXRenderTargetBlendDescriptor_DestBlend_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eSELLAVEXBlendOp BlendOp {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXRenderTargetBlendDescriptor_BlendOp_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eSELLAVEXBlendOp ret = (eSELLAVEXBlendOp)BrateZaEngine3DPINVOKE.SELLAVEXRenderTargetBlendDescriptor_BlendOp_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eSELLAVEXBlend SrcBlendAlpha {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXRenderTargetBlendDescriptor_SrcBlendAlpha_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eSELLAVEXBlend ret = (eSELLAVEXBlend)BrateZaEngine3DPINVOKE.SELLAVEXRenderTargetBlendDescriptor_SrcBlendAlpha_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eSELLAVEXBlend DestBlendAlpha {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXRenderTargetBlendDescriptor_DestBlendAlpha_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eSELLAVEXBlend ret = (eSELLAVEXBlend)BrateZaEngine3DPINVOKE.SELLAVEXRenderTargetBlendDescriptor_DestBlendAlpha_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public eSELLAVEXBlendOp BlendOpAlpha {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXRenderTargetBlendDescriptor_BlendOpAlpha_set(swigCPtr, (int)value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      eSELLAVEXBlendOp ret = (eSELLAVEXBlendOp)BrateZaEngine3DPINVOKE.SELLAVEXRenderTargetBlendDescriptor_BlendOpAlpha_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Passed through as a full byte, so all eight bits reach the native field unchanged.
  /// </summary>
  public byte RenderTargetWriteMask {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXRenderTargetBlendDescriptor_RenderTargetWriteMask_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      byte ret = BrateZaEngine3DPINVOKE.SELLAVEXRenderTargetBlendDescriptor_RenderTargetWriteMask_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The native allocation runs before this wrapper's constructor body, and the pending-exception
  /// check then reports any failure raised during native construction.
  /// </summary>
  public SELLAVEXRenderTargetBlendDescriptor() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXRenderTargetBlendDescriptor(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
