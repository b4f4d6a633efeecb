/*
 * Wraps a native configuration object reached through a handle and exposes its fields as
 * properties, each of which reads or writes the native field through a NativeBindings call. The
 * public constructor asks NativeBindings to create a new native object that this wrapper then
 * owns, while the internal constructor wraps an existing pointer with an ownership flag chosen by
 * the caller. Every property access and the public constructor check NativeBindings.ExceptionState
 * afterwards and rethrow any pending exception, so native errors surface as managed exceptions in
 * the caller. Dispose, called directly or from the finalizer, deletes the native object only when
 * owned and then clears the handle, after which properties pass a zero handle to native code.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {

public class SELLAVEXEngineInitConfigWindows : IDisposable {
  /// <summary>
  /// HandleRef ties the raw pointer to this wrapper, so the garbage collector cannot reclaim the
  /// wrapper while a native call that uses the handle is still running.
  /// </summary>
  internal SELLAVEXEngineInitConfigWindows(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so callers can pass a missing config to native code
  /// without a separate null check; a disposed wrapper also yields a zero handle, because Dispose
  /// clears it.
  /// </summary>
  internal static HandleRef GetNativeHandle(SELLAVEXEngineInitConfigWindows obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was never called, since Dispose suppresses finalization; it passes
  /// false, although the cleanup below does the same work either way.
  /// </summary>
  ~SELLAVEXEngineInitConfigWindows()
  {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Stops the finalizer from running a second pass; that pass would do nothing anyway, because
    // the handle is already zero.
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock keeps two concurrent Dispose calls from both seeing a non-zero handle and deleting
    // the native object twice.
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // The flag is cleared before the delete, so any later pass through this block cannot
          // delete the same native object again.
          swigCMemOwn = false;
          NativeBindings.delete_SELLAVEXEngineInitConfigWindows(swigCPtr);
        }
        // The handle is reset even when the object was not owned, so the wrapper stops pointing at
        // native memory that someone else may free.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Each get builds a new wrapper object around the pointer returned by the native getter, so two
  /// reads never return the same reference.
  /// </summary>
  public SWIGTYPE_p_HINSTANCE m_hInstance  {
    set {
      NativeBindings.SELLAVEXEngineInitConfigWindows_m_hInstance_set(swigCPtr, SWIGTYPE_p_HINSTANCE.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      SWIGTYPE_p_HINSTANCE tmpValue = new SWIGTYPE_p_HINSTANCE(NativeBindings.SELLAVEXEngineInitConfigWindows_m_hInstance_get(swigCPtr), true);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return tmpValue;
    } 
  }

  /// <summary>
  /// Despite the different property name, this reads and writes the native m_hWnd field.
  /// </summary>
  public SWIGTYPE_p_HWND WindowHandle  {
    set {
      NativeBindings.SELLAVEXEngineInitConfigWindows_m_hWnd_set(swigCPtr, SWIGTYPE_p_HWND.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      SWIGTYPE_p_HWND tmpValue = new SWIGTYPE_p_HWND(NativeBindings.SELLAVEXEngineInitConfigWindows_m_hWnd_get(swigCPtr), true);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return tmpValue;
    } 
  }

  public SWIGTYPE_p_HWND m_hParentWnd  {
    set {
      NativeBindings.SELLAVEXEngineInitConfigWindows_m_hParentWnd_set(swigCPtr, SWIGTYPE_p_HWND.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      SWIGTYPE_p_HWND tmpValue = new SWIGTYPE_p_HWND(NativeBindings.SELLAVEXEngineInitConfigWindows_m_hParentWnd_get(swigCPtr), true);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return tmpValue;
    } 
  }

  /// <summary>
  /// Unlike the other pointer properties, the setter passes the value through GetHandleRef rather
  /// than GetCPtr.
  /// </summary>
  public SWIGTYPE_p_WNDPROC m_MessagesHandler  {
    set {
      NativeBindings.SELLAVEXEngineInitConfigWindows_m_MessagesHandler_set(swigCPtr, SWIGTYPE_p_WNDPROC.GetHandleRef(value));
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      SWIGTYPE_p_WNDPROC tmpValue = new SWIGTYPE_p_WNDPROC(NativeBindings.SELLAVEXEngineInitConfigWindows_m_MessagesHandler_get(swigCPtr), true);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return tmpValue;
    } 
  }

  /// <summary>
  /// Integer values pass straight through to the native field with no range check on this side.
  /// </summary>
  public int m_iMenuID {
    set {
      NativeBindings.SELLAVEXEngineInitConfigWindows_m_iMenuID_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXEngineInitConfigWindows_m_iMenuID_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public int m_iIconID {
    set {
      NativeBindings.SELLAVEXEngineInitConfigWindows_m_iIconID_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.SELLAVEXEngineInitConfigWindows_m_iIconID_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Unsigned, so negative values cannot be expressed; any meaning of particular values is decided
  /// by native code.
  /// </summary>
  public uint m_uiMultiSamplingQuality {
    set {
      NativeBindings.SELLAVEXEngineInitConfigWindows_m_uiMultiSamplingQuality_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.SELLAVEXEngineInitConfigWindows_m_uiMultiSamplingQuality_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bBackBufferUsesDesktopResolution {
    set {
      NativeBindings.SELLAVEXEngineInitConfigWindows_m_bBackBufferUsesDesktopResolution_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.SELLAVEXEngineInitConfigWindows_m_bBackBufferUsesDesktopResolution_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Each get returns a fresh string from the native getter, so edits to a returned string do not
  /// change the stored path until it is assigned back.
  /// </summary>
  public string m_pDatabaseObjectsPath {
    set {
      NativeBindings.SELLAVEXEngineInitConfigWindows_m_pDatabaseObjectsPath_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      string ret = NativeBindings.SELLAVEXEngineInitConfigWindows_m_pDatabaseObjectsPath_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Behaves like m_pDatabaseObjectsPath: assigning sends the string to the native setter, and
  /// reading fetches it again.
  /// </summary>
  public string m_pWorkingPath {
    set {
      NativeBindings.SELLAVEXEngineInitConfigWindows_m_pWorkingPath_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      string ret = NativeBindings.SELLAVEXEngineInitConfigWindows_m_pWorkingPath_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bUsingWPF {
    set {
      NativeBindings.SELLAVEXEngineInitConfigWindows_m_bUsingWPF_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.SELLAVEXEngineInitConfigWindows_m_bUsingWPF_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Unsigned like the sampling quality setting, so negative values cannot be expressed here.
  /// </summary>
  public uint m_iPreferredDeviceId {
    set {
      NativeBindings.SELLAVEXEngineInitConfigWindows_m_iPreferredDeviceId_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.SELLAVEXEngineInitConfigWindows_m_iPreferredDeviceId_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Boolean flags such as this one, and the ones after it, are stored on the native object right
  /// away; nothing is buffered in this wrapper.
  /// </summary>
  public bool m_bForceD3D9Renderer {
    set {
      NativeBindings.SELLAVEXEngineInitConfigWindows_m_bForceD3D9Renderer_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.SELLAVEXEngineInitConfigWindows_m_bForceD3D9Renderer_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bCreateInitialPrimaryTarget {
    set {
      NativeBindings.SELLAVEXEngineInitConfigWindows_m_bCreateInitialPrimaryTarget_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.SELLAVEXEngineInitConfigWindows_m_bCreateInitialPrimaryTarget_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bLoadSettings {
    set {
      NativeBindings.SELLAVEXEngineInitConfigWindows_m_bLoadSettings_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.SELLAVEXEngineInitConfigWindows_m_bLoadSettings_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Creates the native object first and takes ownership through the internal constructor, so
  /// Dispose will delete it. The exception check runs only after the wrapper exists, so if it
  /// throws, the owning handle is still released later by the finalizer.
  /// </summary>
  public SELLAVEXEngineInitConfigWindows() : this(NativeBindings.new_SELLAVEXEngineInitConfigWindows(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// Holds the native pointer; it becomes zero after disposal.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True only while this wrapper is responsible for deleting the native object. Dispose clears it
  /// before the delete.
  /// </summary>
  protected bool swigCMemOwn;
}
}
