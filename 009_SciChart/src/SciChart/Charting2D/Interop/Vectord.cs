/*
 * Wraps a native vector of doubles behind the .NET list and enumeration interfaces, forwarding
 * element operations through NativeMethods calls on the handle held in swigCPtr. Each method that
 * touches the native vector follows the same steps: check that the handle is non-zero, make the
 * native call, then rethrow any exception the native side queued in
 * NativeMethods.SWIGPendingException. The swigCMemOwn flag decides whether Dispose or the
 * finalizer deletes the native vector; the public constructors, GetRange and Repeat set it to
 * true. The nested enumerator reads elements through the indexer and stops once the element count
 * differs from the count it recorded at creation.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace SciChart.Charting2D.Interop {

using System.Runtime.InteropServices;

using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Managed list wrapper around a native vector of doubles.
/// </summary>
public class Vectord :  IDisposable, IEnumerable
    , IList<double>
    , ICollection<double>
    , IEnumerable<double> {
  /// <summary>
  /// Native vector pointer; HandleRef keeps this wrapper reachable for the duration of each native
  /// call. Dispose sets it to zero, and every checked method treats zero as unusable.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native vector itself; false for a pointer owned
  /// elsewhere.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer without copying it; cMemoryOwn passes ownership of that
  /// pointer to this wrapper.
  /// </summary>
  internal Vectord(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets a null wrapper be passed to native calls as a zero handle instead of throwing.
  /// </summary>
  internal static HandleRef GetNativeHandle(Vectord obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose was never called, because Dispose suppresses finalization.
  /// </summary>
  ~Vectord() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer<Vectord>(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock serialises concurrent Dispose calls, so only one of them can see a non-zero handle
  /// and delete it.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if (swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete call, so this wrapper issues the delete at most
          // once.
          swigCMemOwn = false;
          NativeMethods.delete_Vectord(swigCPtr);
        }
        // The handle is zeroed whether or not the memory was owned, so later calls fail in
        // ThrowIfInvalidHandle.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

  /// <summary>
  /// ObjectDisposedException is thrown only when the handle is zero and ownership is still set;
  /// Dispose clears ownership of owned vectors, so a disposed vector reaches the
  /// NullReferenceException branch.
  /// </summary>
  private void ThrowIfInvalidHandle(int messageId) {
    if (swigCPtr.Handle == IntPtr.Zero) {
      if (swigCMemOwn)
        throw new ObjectDisposedException(ResourceStrings.GetString(messageId));
      throw new NullReferenceException();
    }
  }

  /**
    * <summary>Creates a vector holding the items of the given sequence</summary>
    */
  public Vectord(System.Collections.IEnumerable c) : this() {
    // By this point this() has already created an empty owned native vector, and each element is
    // appended with its own native Add call.
    if (c == null)
      throw new System.ArgumentNullException("c");
    // With the non-generic sequence, each element is unboxed to double, so an element that is not
    // a boxed double raises InvalidCastException partway through filling.
    foreach (double val in c)
      Add(val);
  }

  /**
    * <summary>Creates a vector holding the items of the given sequence</summary>
    */
  public Vectord(IEnumerable<double> c) : this() {
    if (c == null)
      throw new System.ArgumentNullException("c");
    foreach (double val in c)
      Add(val);
  }

  public bool IsFixedSize {
    get {
      return false;
    }
  }

  public bool IsReadOnly {
    get {
      return false;
    }
  }

  /// <summary>
  /// Index range checks happen on the native side; an out-of-range index surfaces as the exception
  /// retrieved after the native call.
  /// </summary>
  public double this[int index]  {
    get {
      return getitem(index);
    } 
    set {
      setitem(index, value);
    }
  }

  public int Capacity {
    get {
      return (int)capacity();
    } 
    set {
      // Capacity may not drop below the element count: with 5 elements, setting 3 throws, while
      // setting 10 reserves room for 10.
      if (value < size())
        throw new ArgumentOutOfRangeException(ResourceStrings.GetString(36057));
      reserve((uint)value);
    }
  }

  /// <summary>
  /// The native size is unsigned and is cast to int here.
  /// </summary>
  public int Count {
    get {
      return (int)size();
    }
  }
      
  public bool IsSynchronized {
    get {
      return false;
    }
  }


    /// <summary>
    /// Copies all elements into the array starting at position 0.
    /// </summary>
    public void CopyTo(double[] array)
    {
      CopyTo(0, array, 0, this.Count);
    }

    public void CopyTo(double[] array, int arrayIndex)
    {
      CopyTo(0, array, arrayIndex, this.Count);
    }

    /// <summary>
    /// Copies to.
    /// </summary>
    /// <param name="index">The index.</param>
    /// <param name="array">The array.</param>
    /// <param name="arrayIndex">Index of the array.</param>
    /// <param name="count">The count.</param>
    /// <exception cref="T:System.ArgumentNullException">
    /// array is null
    /// </exception>
    /// <exception cref="T:System.ArgumentOutOfRangeException">
    /// index, arrayIndex or count is negative
    /// </exception>
    /// <exception cref="T:System.ArgumentException">
    /// array is multi-dimensional or not long enough
    /// </exception>
    public void CopyTo(int index, double[] array, int arrayIndex, int count)
    {
      if (array == null)
        throw new ArgumentNullException("Array");
      if (index < 0)
        throw new ArgumentOutOfRangeException("index", "Destination array was not long enough. Check destIndex and length, and the array's lower bounds");
      if (arrayIndex < 0)
        throw new ArgumentOutOfRangeException("arrayIndex", "Destination array was not long enough. Check destIndex and length, and the array's lower bounds");
      if (count < 0)
        throw new ArgumentOutOfRangeException("count", "Destination array was not long enough. Check destIndex and length, and the array's lower bounds");
      if (array.Rank > 1)
        throw new ArgumentException("Array plain only", "Array");
      // Example: with Count 4, index 2 and count 3 give 2 + 3 = 5 > 4, so this throws before any
      // element is written.
      if ((index + count > this.Count) || (arrayIndex + count > array.Length))
        throw new System.ArgumentException("Destination array was not long enough.");
      // One native call is made per element, and array.SetValue writes each value.
      for (int i = 0; i < count; i++)
        array.SetValue(getitemcopy(index + i), arrayIndex + i);
    }

    /// <summary>
    /// To the array.
    /// </summary>
    /// <returns>The array with the items</returns>
    public double[] ToArray()
    {
      // An empty vector yields a zero-length array, since CopyTo with count 0 writes nothing.
      double[] array = new double[this.Count];
      CopyTo(array);
      return array;
    }



  /// <summary>
  /// Both interface enumerators return the same enumerator type as the public GetEnumerator.
  /// </summary>
  IEnumerator<double> System.Collections.Generic.IEnumerable<double>.GetEnumerator() {
    return new VectordEnumerator(this);
  }

  IEnumerator IEnumerable.GetEnumerator() {
    return new VectordEnumerator(this);
  }

  /**
    * <summary>Type-safe enumerator</summary>
    * <returns>An IEnumerator for the container</returns>
    */
  public VectordEnumerator GetEnumerator() {
    return new VectordEnumerator(this);
  }

  /**
    * <summary>Type-safe enumerator</summary>
    */
  public sealed class VectordEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<double>
  {
    private Vectord m_collection;
    private int currentIndex;
    /// <summary>
    /// Holds the boxed element from the last successful MoveNext; null means there is no valid
    /// current element.
    /// </summary>
    private object currentObject;
    /// <summary>
    /// Element count recorded at construction; MoveNext and Reset compare it with the live Count to
    /// detect size changes.
    /// </summary>
    private int currentSize;

    public VectordEnumerator(Vectord collection) {
      m_collection = collection;
      currentIndex = -1;
      currentObject = null;
      currentSize = m_collection.Count;
    }

    // Type-safe iterator Current
    public double Current {
      get {
        // After MoveNext returns false, currentObject is null, so Current throws "Collection
        // modified." whether the end was reached or the size changed.
        if (currentIndex == -1)
          throw new InvalidOperationException("Enumeration not started.");
        if (currentIndex > currentSize - 1)
          throw new InvalidOperationException("Enumeration finished.");
        if (currentObject == null)
          throw new InvalidOperationException("Collection modified.");
        return (double)currentObject;
      }
    }

    // Type-unsafe IEnumerator.Current
    object IEnumerator.Current {
      get {
        return Current;
      }
    }

    public bool MoveNext() {
      int size = m_collection.Count;
      // Example: with currentSize 3, calls one to three succeed, and the fourth fails because
      // currentIndex + 1 equals size.
      bool moveOkay = (currentIndex + 1 < size) && (size == currentSize);
      if (moveOkay) {
        currentIndex++;
        currentObject = m_collection[currentIndex];
      } else {
        // Clearing the element makes a later Current call throw instead of returning a stale
        // value.
        currentObject = null;
      }
      return moveOkay;
    }

    public void Reset() {
      currentIndex = -1;
      currentObject = null;
      // The position is reset before the size check, so the enumerator is rewound even when this
      // throws.
      if (m_collection.Count != currentSize) {
        throw new System.InvalidOperationException("Collection modified.");
      }
    }
    
    public void Dispose() {
        currentIndex = -1;
        currentObject = null;
    }
  }


  /// <summary>
  /// Empties the native vector without disposing it, so the wrapper stays usable.
  /// </summary>
  public void Clear() {
    ThrowIfInvalidHandle(35929);
    NativeMethods.Vectord_Clear(swigCPtr);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  public void Add(double x) {
    ThrowIfInvalidHandle(35906);
    NativeMethods.Vectord_Add(swigCPtr, x);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Backs Count and the Capacity setter's lower bound.
  /// </summary>
  private uint size() {
    ThrowIfInvalidHandle(35906);
    uint ret = NativeMethods.Vectord_size(swigCPtr);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  private uint capacity() {
    ThrowIfInvalidHandle(35919);
    uint ret = NativeMethods.Vectord_capacity(swigCPtr);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  private void reserve(uint n) {
    ThrowIfInvalidHandle(35919);
    NativeMethods.Vectord_reserve(swigCPtr, n);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Allocates a new empty native vector owned by this wrapper.
  /// </summary>
  public Vectord() : this(NativeMethods.new_Vectord__SWIG_0(), true) {
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The copy is built natively from other's handle; a null other is passed as a zero handle.
  /// </summary>
  public Vectord(Vectord other) : this(NativeMethods.new_Vectord__SWIG_1(Vectord.GetNativeHandle(other)), true) {
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Passes the requested capacity to the native constructor as given; the wrapper owns the result.
  /// </summary>
  public Vectord(int capacity) : this(NativeMethods.new_Vectord__SWIG_2(capacity), true) {
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }


  /// <summary>
  /// Used only by CopyTo.
  /// </summary>
  private double getitemcopy(int index) {
    ThrowIfInvalidHandle(35912);
    double ret = NativeMethods.Vectord_getitemcopy(swigCPtr, index);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }


  /// <summary>
  /// Used by the indexer getter.
  /// </summary>
  private double getitem(int index) {
    ThrowIfInvalidHandle(35893);
    double ret = NativeMethods.Vectord_getitem(swigCPtr, index);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }


  private void setitem(int index, double val) {
    ThrowIfInvalidHandle(35902);
    NativeMethods.Vectord_setitem(swigCPtr, index, val);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The source vector is passed by handle, so its elements are appended natively without
  /// per-element managed calls.
  /// </summary>
  public void AddRange(Vectord values) {
    ThrowIfInvalidHandle(35899);
    NativeMethods.Vectord_AddRange(swigCPtr, Vectord.GetNativeHandle(values));
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  public Vectord GetRange(int index, int count) {
    ThrowIfInvalidHandle(35876);
    IntPtr cPtr = NativeMethods.Vectord_GetRange(swigCPtr, index, count);
    // A non-zero result is wrapped as owned, so the caller must dispose the returned vector or
    // leave it to the finalizer; a zero pointer yields null.
    Vectord ret = (cPtr == IntPtr.Zero) ? null : new Vectord(cPtr, true);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, double x) {
    ThrowIfInvalidHandle(35873);
    NativeMethods.Vectord_Insert(swigCPtr, index, x);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, Vectord values) {
    ThrowIfInvalidHandle(35882);
    NativeMethods.Vectord_InsertRange(swigCPtr, index, Vectord.GetNativeHandle(values));
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    ThrowIfInvalidHandle(35863);
    NativeMethods.Vectord_RemoveAt(swigCPtr, index);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Index and count are checked natively, with any error rethrown below.
  /// </summary>
  public void RemoveRange(int index, int count) {
    ThrowIfInvalidHandle(35856);
    NativeMethods.Vectord_RemoveRange(swigCPtr, index, count);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Static, so no handle check is needed; the new vector is owned by the returned wrapper, or null
  /// is returned for a zero pointer.
  /// </summary>
  public static Vectord Repeat(double value, int count) {
    IntPtr cPtr = NativeMethods.Vectord_Repeat(value, count);
    Vectord ret = (cPtr == IntPtr.Zero) ? null : new Vectord(cPtr, true);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    ThrowIfInvalidHandle(35869);
    NativeMethods.Vectord_Reverse__SWIG_0(swigCPtr);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  public void Reverse(int index, int count) {
    ThrowIfInvalidHandle(35846);
    NativeMethods.Vectord_Reverse__SWIG_1(swigCPtr, index, count);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Overwrites elements starting at index with those of values, passed by handle.
  /// </summary>
  public void SetRange(int index, Vectord values) {
    ThrowIfInvalidHandle(35843);
    NativeMethods.Vectord_SetRange(swigCPtr, index, Vectord.GetNativeHandle(values));
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Value equality for doubles is decided on the native side.
  /// </summary>
  public bool Contains(double value) {
    ThrowIfInvalidHandle(35852);
    bool ret = NativeMethods.Vectord_Contains(swigCPtr, value);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  public int IndexOf(double value) {
    ThrowIfInvalidHandle(35849);
    int ret = NativeMethods.Vectord_IndexOf(swigCPtr, value);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  public int LastIndexOf(double value) {
    ThrowIfInvalidHandle(36850);
    int ret = NativeMethods.Vectord_LastIndexOf(swigCPtr, value);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native call's result.
  /// </summary>
  public bool Remove(double value) {
    ThrowIfInvalidHandle(36863);
    bool ret = NativeMethods.Vectord_Remove(swigCPtr, value);
    if (NativeMethods.SWIGPendingException.Pending) throw NativeMethods.SWIGPendingException.Retrieve();
    return ret;
  }
}

}
