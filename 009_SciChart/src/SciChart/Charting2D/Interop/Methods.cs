/*
 * Wraps native resampling objects so that managed chart code can create, set up and release them.
 * Each wrapper class keeps a HandleRef to a native pointer and a flag that says whether the
 * wrapper owns that memory. After most native calls the code checks NativeBindings.ExceptionState
 * and rethrows any exception the native side recorded, so native failures surface as ordinary
 * managed exceptions. Public constructors allocate native memory and own it; internal constructors
 * adopt an existing pointer with the ownership the caller passes. NativeHandleOwner,
 * ResamplingArgs and XValuesProvider free owned memory at most once, on Dispose or finalization.
 */
using System; using System.Runtime.InteropServices;
internal partial class NativeHandleOwner : IDisposable {
  /// <summary>
  /// Native pointer wrapped with this object as its owner. While a call that receives the HandleRef
  /// is running, the wrapper cannot be collected and finalized, so the native memory is not freed
  /// in the middle of that call.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when Dispose must free the native object. It is false for pointers adopted without
  /// ownership, and Dispose also sets it to false once the memory is freed.
  /// </summary>
  protected bool ownsMemory;
  internal NativeHandleOwner(IntPtr cPtr, bool cMemoryOwn) {
    ownsMemory = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }
  /// <summary>
  /// Lets a native call receive a null argument. A null wrapper becomes a zero handle instead of
  /// causing a NullReferenceException on the managed side.
  /// </summary>
  internal static HandleRef GetHandle(NativeHandleOwner obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only if Dispose was never called, because Dispose suppresses finalization. The debug
  /// helper runs first, then the same release path as an explicit Dispose.
  /// </summary>
  ~NativeHandleOwner() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    // Once the native memory is released, finalization is not needed, so the finalizer is removed
    // from the queue.
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Both the explicit and the finalizer path do the same release; the disposing flag does not
  /// change what happens. The lock serializes a Dispose call with a concurrent one, so the pointer
  /// is freed at most once.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (ownsMemory) {
          // The flag is cleared before the free call, so a second Dispose that gets past the
          // handle check still does not free the pointer again.
          ownsMemory = false;
        NativeBindings.ManagedHandle_Free(swigCPtr);
        }
        // The handle is zeroed whether or not the memory was owned. Later calls on this wrapper
        // then see a zero handle, and a repeated Dispose does nothing.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Allocates a fresh native object and takes ownership of it. If the native constructor recorded
  /// an exception, it is thrown here, so a half-built wrapper never reaches the caller.
  /// </summary>
  public NativeHandleOwner() : this(NativeBindings.new_ManagedHandle__SWIG_0(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();;
  }

  /// <summary>
  /// Builds the native object from the given values through CreateFromValues, and the wrapper owns
  /// the result. Any recorded native exception is thrown before the constructor returns.
  /// </summary>
  public NativeHandleOwner(double[] value) : this(CreateFromValues(value), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();;
  }

  /// <summary>
  /// Checks the handle first so that a zero pointer never reaches the native reset call. Dispose
  /// sets ownsMemory to false and zeroes the handle, so a disposed wrapper ends up in the
  /// NullReferenceException branch. The ObjectDisposedException branch is reached only when the
  /// wrapper was built as owner of a zero pointer.
  /// </summary>
  public void SetValue(double size_hint) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (ownsMemory) {
        throw new ObjectDisposedException(ResourceStrings.GetString(38990));
      } else {
        throw new NullReferenceException();
      }
    }
    // The single-argument overload of the native reset; SetRange below uses the two-argument one.
    NativeBindings.ManagedHandle_Reset__SWIG_0(swigCPtr, size_hint);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();;
  }

  /// <summary>
  /// Uses the same zero-handle guard as SetValue, then passes both hints to the two-argument native
  /// reset.
  /// </summary>
  public void SetRange(double count_hint, double size_hint) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (ownsMemory) {
        throw new ObjectDisposedException(ResourceStrings.GetString(38987));
      } else {
        throw new NullReferenceException();
      }
    }
    NativeBindings.ManagedHandle_Reset__SWIG_1(swigCPtr, count_hint, size_hint);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();;
  }

}
namespace SciChart.Charting2D.Interop {

 using System;
 using System.Runtime.InteropServices;
/// <summary>
/// Represents a resampling operation, initialized with all the information required for
/// FIFO data resampling
/// </summary>
public class ResamplingArgs : IDisposable {
  /// <summary>
  /// Native ResamplingArgs pointer. Every property below reads or writes a field of this native
  /// struct directly; no value is cached on the managed side.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts an existing native pointer. With cMemoryOwn false, Dispose only zeroes the handle and
  /// leaves the native struct alone.
  /// </summary>
  internal ResamplingArgs(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(ResamplingArgs obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The name the core library's wrappers use for GetHandle.
  /// </summary>
  internal static HandleRef getCPtr(ResamplingArgs obj) {
    return GetHandle(obj);
  }

  ~ResamplingArgs() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// Frees the struct through delete_ResamplingArgs only when this wrapper owns it. The handle is
  /// zeroed in every case, under the lock, the same way as in NativeHandleOwner.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
        NativeBindings.delete_ResamplingArgs(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Accessor for the resampling mode (Min/Max, linear)
  /// </summary>
  public ResamplingMode Resampling { 
    get {
      // The native getter returns the mode as an int. The cast does not check the value, so an int
      // that matches no ResamplingMode member still comes back as that enum type.
      int ret = NativeBindings.ResamplingArgs_Resampling_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (ResamplingMode)ret;
    } 
    set {
      // The enum crosses the boundary as its underlying int value.
      NativeBindings.ResamplingArgs_Resampling_set(swigCPtr, (int)value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// Accessor for the RawData input object where input source X and data to resample is stored
  /// </summary>
  public ResamplingData Data { 
    get {
      // Like Resampling, the value crosses the boundary as an int and is cast to ResamplingData
      // without a range check.
      int ret = NativeBindings.ResamplingArgs_Data_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return (ResamplingData)ret;
    } 
    set {
      NativeBindings.ResamplingArgs_Data_set(swigCPtr, (int)value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// The start index of the input, to start resampling at
  /// </summary>
  public int StartIndex { 
    get {
      // The property accessors, unlike Reset, do not check for a zero handle before the native
      // call. What happens on a disposed wrapper depends on the native accessor.
      int ret = NativeBindings.ResamplingArgs_StartIndex_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.ResamplingArgs_StartIndex_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// The end index of the input, to stop resampling at
  /// </summary>
  public int EndIndex { 
    get {
      int ret = NativeBindings.ResamplingArgs_EndIndex_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.ResamplingArgs_EndIndex_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// The number of visible points = X axis size normalized to pixels
  /// </summary>
  public int ViewportWidth { 
    get {
      int ret = NativeBindings.ResamplingArgs_ViewportWidth_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.ResamplingArgs_ViewportWidth_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// The resampling fidelity or the maximum number of points to resample to the X-axis pixel length
  /// Smaller values are faster but produce less output data points, higher values are slower but
  /// produce more output data points
  /// </summary>
  public uint ResamplingPrecision { 
    get {
      // Unsigned on both sides, so a managed value is never negative here.
      uint ret = NativeBindings.ResamplingArgs_ResamplingPrecision_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.ResamplingArgs_ResamplingPrecision_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// Minimum visible X value (inclusive)
  /// </summary>
  public double MinXInclusive { 
    get {
      double ret = NativeBindings.ResamplingArgs_MinXInclusive_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.ResamplingArgs_MinXInclusive_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// Maximum visible X value (inclusive)
  /// </summary>
  public double MaxXInclusive { 
    get {
      double ret = NativeBindings.ResamplingArgs_MaxXInclusive_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.ResamplingArgs_MaxXInclusive_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// Specifies whether the whole set of data is available, or, if only new data is available since the last frame
  /// If IsFifo then raw data is resampled, rolled over the FIFO end and appended on the FIFO start
  /// </summary>
  public bool IsFifo { 
    get {
      // The native flag selects between whole-data resampling and FIFO resampling.
      // NewDataPointCount and FifoCapacity below are the values that go with it.
      bool ret = NativeBindings.ResamplingArgs_IsFifo_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.ResamplingArgs_IsFifo_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// The FIFO capacity - total FIFO data buffer size in points
  /// </summary>
  public int FifoCapacity { 
    get {
      // Read by the native side together with IsFifo when it rolls data through the buffer.
      int ret = NativeBindings.ResamplingArgs_FifoCapacity_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.ResamplingArgs_FifoCapacity_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// The Input index of the input data. This allows to use the "new" resampling methods for simple non-fifo resampling
  /// </summary>
  public int InputBaseIndex { 
    get {
      int ret = NativeBindings.ResamplingArgs_InputBaseIndex_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.ResamplingArgs_InputBaseIndex_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// Flag to duplicate the visible part of the input data if it contains NaNs
  /// This way we know in advance if there are NaNs to optimize further resampling operations
  /// </summary>
  public bool HasNaN { 
    get {
      bool ret = NativeBindings.ResamplingArgs_HasNaN_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.ResamplingArgs_HasNaN_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// Mountain chart zero line offset - used to fill the mountain chart from Y=0, bottom distance
  /// </summary>
  public double ZeroLineY { 
    get {
      double ret = NativeBindings.ResamplingArgs_ZeroLineY_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.ResamplingArgs_ZeroLineY_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// The number of points to resample at the end of the FIFO buffer (if IsFifo = true)
  /// </summary>
  public int NewDataPointCount { 
    get {
      // Counts only points at the end of the FIFO buffer; its meaning as documented applies when
      // IsFifo is true.
      int ret = NativeBindings.ResamplingArgs_NewDataPointCount_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.ResamplingArgs_NewDataPointCount_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// Whether to force picking of FIFO data extremities when all input values are equal
  /// </summary>
  public bool ForceMinMaxForSameValues { 
    get {
      bool ret = NativeBindings.ResamplingArgs_ForceMinMaxForSameValues_get(swigCPtr);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
      return ret;
    } 
    set {
      NativeBindings.ResamplingArgs_ForceMinMaxForSameValues_set(swigCPtr, value);
      if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    } 
  }

  /// <summary>
  /// Resets the resampling args
  /// </summary>
  public void Reset() {
    // Same zero-handle guard as the NativeHandleOwner methods: the ObjectDisposedException branch
    // needs ownership with a zero pointer, and a disposed wrapper throws NullReferenceException.
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new ObjectDisposedException(ResourceStrings.GetString(38961));
      } else {
        throw new NullReferenceException();
      }
    }
    // Hands the reset of the struct's fields to the native side, so the values set through the
    // properties are changed in native memory and not in managed state.
    NativeBindings.ResamplingArgs_Reset(swigCPtr);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();;
  }

  /// <summary>
  /// Allocates a new native struct that this wrapper owns. A failure recorded by the native
  /// constructor is thrown before the object is handed out.
  /// </summary>
  public ResamplingArgs() : this(NativeBindings.new_ResamplingArgs(), true) {
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();;
  }
}

/// <summary>
/// Encapsulates wrappers around the X values array
/// </summary>
public class XValuesProvider : IDisposable {
  /// <summary>
  /// Pointer to the native X values wrapper that the virtual lookups below query.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  internal XValuesProvider(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(XValuesProvider obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~XValuesProvider() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
        // Frees the native provider only when owned. The handle is zeroed afterwards in every
        // case, so later lookups fail the zero-handle guard.
        NativeBindings.delete_XValuesProvider(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Reads one X value by index from native memory. Index checks, if any, happen on the native
  /// side, and a failure there comes back through the pending-exception check.
  /// </summary>
  public virtual double GetDoubleValue(int index) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new ObjectDisposedException(ResourceStrings.GetString(38970));
      } else {
        throw new NullReferenceException();
      }
    }
    double ret = NativeBindings.XValuesProvider_GetDoubleValue(swigCPtr, index);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Checks the handle, then passes the index range and target value to the native binary search
  /// and returns its index unchanged.
  /// </summary>
  public virtual int FindNearestIndexBinarySearch(int startIndex, int endIndex, double valueToFind) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new ObjectDisposedException(ResourceStrings.GetString(38951));
      } else {
        throw new NullReferenceException();
      }
    }
    int ret = NativeBindings.XValuesProvider_FindNearestIndexBinarySearch(swigCPtr, startIndex, endIndex, valueToFind);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Passes raw start and end indices together with the input size, so the native search can work
  /// in FIFO-ordered data. The returned index is not changed on the managed side.
  /// </summary>
  public virtual int FindNearestIndexBinarySearchInFifoData(int rawStartIndex, int rawEndIndex, int inputSize, double valueToSearch) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn) {
        throw new ObjectDisposedException(ResourceStrings.GetString(38944));
      } else {
        throw new NullReferenceException();
      }
    }
    int ret = NativeBindings.XValuesProvider_FindNearestIndexBinarySearchInFifoData(swigCPtr, rawStartIndex, rawEndIndex, inputSize, valueToSearch);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }
}
}
/// <summary>
/// Wrapper whose public members are static helpers. They take the handles of other wrappers and do
/// not use an instance pointer.
/// </summary>
internal class InteropFunctions : IDisposable {
  private HandleRef swigCPtr;
  protected bool ownsMemory;
  /// <summary>
  /// Adopts a pointer with the ownership the caller chooses; the static helpers below never read
  /// it.
  /// </summary>
  internal InteropFunctions(IntPtr cPtr, bool cMemoryOwn) {
    ownsMemory = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef GetHandle(InteropFunctions obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
  ~InteropFunctions() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (ownsMemory) {
          ownsMemory = false;
          throw new MethodAccessException(ResourceStrings.GetString(38957));
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// Passes the vector's handle, or a zero handle for null, with the size and stride to
  /// NativeBindings.Sample1D, and returns the int it produces.
  /// </summary>
  public static int ComputeVectorIndex(SciChart.Charting2D.Interop.Vectori requests, int inputSize, int inputStride) {
    int ret = NativeBindings.Sample1D(SciChart.Charting2D.Interop.Vectori.GetHandle(requests), inputSize, inputStride);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Asks the native resampler for the mode stored in args, and casts the returned int to
  /// ResamplingMode. A null args becomes a zero handle through GetHandle.
  /// </summary>
  public static SciChart.Charting2D.Interop.ResamplingMode GetResamplingMode(SciChart.Charting2D.Interop.ResamplingArgs args) {
    SciChart.Charting2D.Interop.ResamplingMode ret = (SciChart.Charting2D.Interop.ResamplingMode)NativeBindings.BaseResampler_GetResamplingMode(SciChart.Charting2D.Interop.ResamplingArgs.GetHandle(args));
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }

  /// <summary>
  /// Copies the vector's items into the array, which must hold at least Count items.
  /// </summary>
  public static void CopyToArray(SciChart.Charting2D.Interop.Vectori source, int[] destination) {
    // The managed array is passed straight to the native copy; the managed side does not check its
    // length.
    NativeBindings.InteropFunctions_CopyToArray(SciChart.Charting2D.Interop.Vectori.GetHandle(source), destination);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public static void CopyVectoriToArray(SciChart.Charting2D.Interop.Vectori source, int[] destination) {
    // Calls a different native entry point from CopyToArray but with the same arguments: a vector
    // handle and a destination array whose length is not checked here.
    NativeBindings.InteropFunctions_CopyVectoriToArray(SciChart.Charting2D.Interop.Vectori.GetHandle(source), destination);
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public static bool IsAvailable() {
    // Returns whatever the native image sampler caching call reports, after rethrowing any
    // exception it recorded.
    bool ret = NativeBindings.ImageSampler_EnableImageSamplerCaching();
    if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
    return ret;
  }
}
