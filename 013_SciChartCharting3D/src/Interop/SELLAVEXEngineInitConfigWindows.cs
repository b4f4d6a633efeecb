/*
 * Wraps a native Windows engine-startup configuration record so managed code can read and write
 * each of its fields through P/Invoke calls into BrateZaEngine3DPINVOKE. The public constructor
 * asks native code for a new record and keeps its pointer in swigCPtr. Each property accessor then
 * passes that pointer to a matching native get or set function. After each native call the
 * accessor checks the shared pending-exception slot and rethrows what it holds, so a native
 * failure surfaces at the managed call that caused it. Dispose and the finalizer both route to
 * Dispose(bool), and getCPtr lets other wrappers hand this record to native code.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

public partial class SELLAVEXEngineInitConfigWindows : IDisposable {
  /// <summary>
  /// HandleRef pairs the native pointer with this wrapper, so the wrapper stays reachable for the
  /// length of each P/Invoke call that receives it and cannot be finalized mid-call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Set from the constructor argument. The public constructor always passes true; wrappers built
  /// through the internal constructor take whatever the creator passed.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts an existing native pointer without any native call and records cMemoryOwn in
  /// swigCMemOwn exactly as given.
  /// </summary>
  internal SELLAVEXEngineInitConfigWindows(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Null maps to a HandleRef over IntPtr.Zero, so a native function receives a null pointer
  /// instead of this method throwing.
  /// </summary>
  internal static HandleRef getCPtr(SELLAVEXEngineInitConfigWindows obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization. Passing false
  /// distinguishes this path from an explicit Dispose.
  /// </summary>
  ~SELLAVEXEngineInitConfigWindows() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  /// <summary>
  /// Dispose(true) runs first and finalization is suppressed afterwards, so the finalizer does not
  /// repeat the work later.
  /// </summary>
  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The setter passes getCPtr(value), so assigning null stores a zero pointer. The getter builds a
  /// fresh wrapper around the stored pointer on every read, so two reads give two distinct objects,
  /// and a reference comparison between them is false even when the pointer is the same.
  /// </summary>
  public SWIGTYPE_p_HINSTANCE m_hInstance {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_hInstance_set(swigCPtr, SWIGTYPE_p_HINSTANCE.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_HINSTANCE ret = new SWIGTYPE_p_HINSTANCE(BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_hInstance_get(swigCPtr), true);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Same pattern as m_hInstance: null stores a zero pointer and each read allocates a new wrapper
  /// object.
  /// </summary>
  public SWIGTYPE_p_HWND m_hWnd {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_hWnd_set(swigCPtr, SWIGTYPE_p_HWND.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_HWND ret = new SWIGTYPE_p_HWND(BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_hWnd_get(swigCPtr), true);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// A separate native field from m_hWnd, read and written through its own pair of native
  /// functions, so setting one leaves the other untouched.
  /// </summary>
  public SWIGTYPE_p_HWND m_hParentWnd {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_hParentWnd_set(swigCPtr, SWIGTYPE_p_HWND.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_HWND ret = new SWIGTYPE_p_HWND(BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_hParentWnd_get(swigCPtr), true);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Assigning null stores a zero pointer. The getter wraps whatever pointer the native field
  /// currently holds, not the managed object last assigned.
  /// </summary>
  public SWIGTYPE_p_WNDPROC m_MessagesHandler {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_MessagesHandler_set(swigCPtr, SWIGTYPE_p_WNDPROC.getCPtr(value));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      SWIGTYPE_p_WNDPROC ret = new SWIGTYPE_p_WNDPROC(BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_MessagesHandler_get(swigCPtr), true);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Value fields like this one are copied across the boundary. Changing the returned int has no
  /// effect on the native record until it is assigned back through the setter.
  /// </summary>
  public int m_iMenuID {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_iMenuID_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_iMenuID_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public int m_iIconID {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_iIconID_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      int ret = BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_iIconID_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Declared uint, so a negative value cannot be assigned without an explicit cast.
  /// </summary>
  public uint m_uiMultiSamplingQuality {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_uiMultiSamplingQuality_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_uiMultiSamplingQuality_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool m_bBackBufferUsesDesktopResolution {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_bBackBufferUsesDesktopResolution_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_bBackBufferUsesDesktopResolution_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// The getter returns the native text as a new managed string on every read, and the setter hands
  /// value straight to the native setter.
  /// </summary>
  public string m_pDatabaseObjectsPath {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_pDatabaseObjectsPath_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_pDatabaseObjectsPath_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public string m_pWorkingPath {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_pWorkingPath_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      string ret = BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_pWorkingPath_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool m_bUsingWPF {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_bUsingWPF_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_bUsingWPF_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public uint m_iPreferredDeviceId {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_iPreferredDeviceId_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_iPreferredDeviceId_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool m_bForceD3D9Renderer {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_bForceD3D9Renderer_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_bForceD3D9Renderer_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool m_bCreateInitialPrimaryTarget {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_bCreateInitialPrimaryTarget_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_bCreateInitialPrimaryTarget_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  public bool m_bLoadSettings {
    set {
      BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_bLoadSettings_set(swigCPtr, value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      bool ret = BrateZaEngine3DPINVOKE.SELLAVEXEngineInitConfigWindows_m_bLoadSettings_get(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Chains to the internal constructor with a newly allocated native record and ownership true,
  /// then checks the pending-exception slot. The pointer is already stored in swigCPtr when that
  /// check runs, so a throw here leaves a partly built wrapper whose finalizer will still run.
  /// </summary>
  public SELLAVEXEngineInitConfigWindows() : this(BrateZaEngine3DPINVOKE.new_SELLAVEXEngineInitConfigWindows(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
