/*
 * Holds the settings that the stacked column processors of BRATETORColumnVertexProcessor read,
 * kept in a native object rather than in managed fields. Each property setter writes straight into
 * that native object and each getter reads back from it. After each such call it checks the shared
 * pending exception state and rethrows any native error. A caller creates the args, sets colors,
 * range, calculators, orientation and width, passes it to ProcessUniformStackedColumnVertex or
 * ProcessStackedColumnVertex, and disposes it afterwards. Lifetime handling matches the processor
 * wrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting2D.Interop {
public class BRATETORXyStackedColumnVertexProcessorArgs : IDisposable {
  /// <summary>
  /// Handle to the native settings object. It is zeroed on disposal, after which property calls
  /// pass a null pointer to native code.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Set only for wrappers that must delete the native object; the public constructor sets it.
  /// </summary>
  protected bool swigCMemOwn;

  internal BRATETORXyStackedColumnVertexProcessorArgs(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }
  
  internal static HandleRef GetHandle(BRATETORXyStackedColumnVertexProcessorArgs obj) {
    // Null args given to a processor become a zero handle rather than throwing here.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~BRATETORXyStackedColumnVertexProcessorArgs() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    // Reached only when Dispose was skipped; it releases the native object through the same path
    // with disposing false.
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    // The lock keeps an explicit Dispose and the finalizer from deleting the native object
    // concurrently.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before deletion, so repeated Dispose calls cannot free the native
          // object twice.
          swigCMemOwn = false;
          NativeBindings.delete_BRATETORXyStackedColumnVertexProcessorArgs(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Packed color used as the default column fill. The value is stored as given, with no range
  /// check on this side.
  /// </summary>
  public uint m_uiDefaultFillColor {
    set {
      NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_uiDefaultFillColor_set(swigCPtr, value);
      // Native setters signal errors through the shared pending exception state rather than a
      // return value, so every accessor checks that state right after the call.
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_uiDefaultFillColor_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Packed color for column outlines by default, stored the same way as the fill color.
  /// </summary>
  public uint m_uiDefaultStrokeColor {
    set {
      NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_uiDefaultStrokeColor_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      uint ret = NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_uiDefaultStrokeColor_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// The stacked processors take no separate start or count parameters, so these two values reach
  /// native code only through this object.
  /// </summary>
  public int m_iStartOffset {
    set {
      NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_iStartOffset_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_iStartOffset_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public int m_iCount {
    set {
      NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_iCount_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      int ret = NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_iCount_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// The native object stores only the calculator's pointer. This wrapper keeps no reference to the
  /// managed calculator, so the caller must keep it alive and undisposed while these args are in
  /// use.
  /// </summary>
  public CoordinateCalculator m_pXCalc {
    set {
      NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_pXCalc_set(swigCPtr, CoordinateCalculator.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_pXCalc_get(swigCPtr);
      // The returned wrapper does not own the pointer, so disposing it leaves the native
      // calculator intact. A zero pointer yields null.
      CoordinateCalculator ret = (cPtr == IntPtr.Zero) ? null : new CoordinateCalculator(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Follows the same pointer and lifetime rules as m_pXCalc.
  /// </summary>
  public CoordinateCalculator m_pYCalc {
    set {
      NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_pYCalc_set(swigCPtr, CoordinateCalculator.GetCPtr(value));
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      IntPtr cPtr = NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_pYCalc_get(swigCPtr);
      CoordinateCalculator ret = (cPtr == IntPtr.Zero) ? null : new CoordinateCalculator(cPtr, false);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bIsVerticalChart {
    set {
      NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_bIsVerticalChart_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_bIsVerticalChart_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bDrawZeroPoints {
    set {
      NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_bDrawZeroPoints_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_bDrawZeroPoints_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Width and spacing are passed as given single-precision values; zero or negative values are not
  /// rejected on this side.
  /// </summary>
  public float m_fColumnWidth {
    set {
      NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_fColumnWidth_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      float ret = NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_fColumnWidth_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public float m_fSpacing {
    set {
      NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_fSpacing_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      float ret = NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_fSpacing_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  public bool m_bForceShaderMethod {
    set {
      NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_bForceShaderMethod_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
    } 
    get {
      bool ret = NativeBindings.BRATETORXyStackedColumnVertexProcessorArgs_m_bForceShaderMethod_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException)
        throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
  }

  /// <summary>
  /// Allocates an owned native object, then rethrows any error the native constructor left in the
  /// pending exception state.
  /// </summary>
  public BRATETORXyStackedColumnVertexProcessorArgs() : this(NativeBindings.new_BRATETORXyStackedColumnVertexProcessorArgs(), true) {
    if (NativeBindings.ExceptionState.HasPendingException)
      throw NativeBindings.ExceptionState.TakePendingException();
  }

}

}
