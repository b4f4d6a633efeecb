/*
 * Wraps a native list of ints, reached through a handle, as a .NET IList<int>. Each operation
 * makes one call into BrateZaEngine3DPINVOKE and then rethrows, as a managed exception, any error
 * that call left pending. Constructors, GetRange and Repeat produce wrappers that own their native
 * memory, while the internal constructor lets callers choose ownership. Bulk copies and the nested
 * enumerator read elements one native call at a time. The enumerator compares the element count
 * against the count it saw at creation to notice changes in size.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using SciChart.Core.Helpers;

namespace SciChart.Charting3D.Interop
{

public partial class Vectori : IDisposable, IEnumerable, IList<int> {
  /// <summary>
  /// Handle to the native list; HandleRef also keeps this wrapper reachable for the duration of
  /// each native call that receives it.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper is responsible for releasing the native list; every public constructor,
  /// GetRange and Repeat pass true.
  /// </summary>
  protected bool swigCMemOwn;

  internal Vectori(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero pointer, so methods taking another Vectori send a null handle to
  /// native code rather than throwing here.
  /// </summary>
  internal static HandleRef getCPtr(Vectori obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs the shared cleanup with false, the path taken when the object is being finalized rather
  /// than disposed explicitly.
  /// </summary>
  ~Vectori() {
      FinalizerDebugHelper.DebugFinalizer(this);
      Dispose(false);
  }

  public void Dispose() {
      Dispose(true);
      // Cleanup has already run, so the finalizer is not needed.
      GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The chained parameterless constructor allocates an empty native list first, and each element
  /// is then appended by its own native call; a non-int element throws InvalidCastException from
  /// the foreach cast.
  /// </summary>
  public Vectori(System.Collections.IEnumerable c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (int i in c)
      Add(i);
  }

  public Vectori(System.Collections.Generic.IEnumerable<int> c) : this() {
    if (c == null)
      throw new ArgumentNullException("c");
    foreach (int i in c)
      Add(i);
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

    public int this[int index]  {
        get {
            return getitem(index);
        }
        set {
            setitem(index, value);
        }
    }

    /// <summary>
    /// Reads and sets the reserved size of the native storage. A value below the current Count is
    /// rejected, and a negative value always falls into that check.
    /// </summary>
    public int Capacity {
        get {
            return (int)capacity();
        }
        set {
            if (value < size())
                throw new ArgumentOutOfRangeException("Capacity");
            reserve((uint)value);
        }
    }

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

    public void CopyTo(int[] array)
    {
        CopyTo(0, array, 0, this.Count);
    }

    public void CopyTo(int[] array, int arrayIndex)
    {
        CopyTo(0, array, arrayIndex, this.Count);
    }

    /// <summary>
    /// Copies count elements starting at index into array from arrayIndex. For example, with Count
    /// 5, CopyTo(2, arr, 0, 3) copies elements 2, 3 and 4, while a count of 4 throws because 2+4
    /// exceeds 5. Each element is fetched through a separate native call.
    /// </summary>
    public void CopyTo(int index, int[] array, int arrayIndex, int count)
    {
        if (array == null)
            throw new ArgumentNullException("array");
        if (index < 0)
            throw new ArgumentOutOfRangeException("index", "Value is less than zero");
        if (arrayIndex < 0)
            throw new ArgumentOutOfRangeException("arrayIndex", "Value is less than zero");
        if (count < 0)
            throw new ArgumentOutOfRangeException("count", "Value is less than zero");
        if (array.Rank > 1)
            throw new ArgumentException("Multi dimensional array.", "array");
        if (index+count > this.Count || arrayIndex+count > array.Length)
            throw new ArgumentException("Number of elements to copy is too large.");
        for (int i=0; i<count; i++)
            array.SetValue(getitemcopy(index+i), arrayIndex+i);
    }

    /// <summary>
    /// Allocates an array of the current Count and fills it with the whole-list CopyTo overload.
    /// </summary>
    public int[] ToArray() {
      int[] array = new int[this.Count];
      this.CopyTo(array);
      return array;
    }

    IEnumerator<int> IEnumerable<int>.GetEnumerator() {
      return new VectoriEnumerator(this);
    }

    IEnumerator IEnumerable.GetEnumerator() {
      return new VectoriEnumerator(this);
    }

    /// <summary>
    /// The public, strongly typed overload lets foreach use VectoriEnumerator directly; the two
    /// interface versions return the same kind of object.
    /// </summary>
    public VectoriEnumerator GetEnumerator() {
      return new VectoriEnumerator(this);
    }

    // Type-safe enumerator
    /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
    /// whenever the collection is modified. This has been done for changes in the size of the
    /// collection but not when one of the elements of the collection is modified as it is a bit
    /// tricky to detect unmanaged code that modifies the collection under our feet.
    public sealed class VectoriEnumerator : IEnumerator, IEnumerator<int>, IDisposable {
      /// <summary>
      /// Besides the collection, holds the position (-1 before the first MoveNext), the boxed
      /// current value, and the Count recorded at creation, which is used to detect resizing.
      /// </summary>
      private Vectori collectionRef;
      private int currentIndex;
      /// <summary>
      /// Kept as object so that null can mean there is no valid current element.
      /// </summary>
      private object currentObject;
      private int currentSize;

      public VectoriEnumerator(Vectori collection) {
        collectionRef = collection;
        currentIndex = -1;
        currentObject = null;
        currentSize = collectionRef.Count;
      }

      // Type-safe iterator Current
      public int Current {
        get {
          // The checks run in order: not started, past the recorded size, then no current value. A
          // failed MoveNext leaves the value null, which makes Current report a modified
          // collection.
          if (currentIndex == -1)
            throw new InvalidOperationException("Enumeration not started.");
          if (currentIndex > currentSize - 1)
            throw new InvalidOperationException("Enumeration finished.");
          if (currentObject == null)
            throw new InvalidOperationException("Collection modified.");
          return (int)currentObject;
        }
      }

      // Type-unsafe IEnumerator.Current
      object IEnumerator.Current {
        get {
          return Current;
        }
      }

      /// <summary>
      /// Advances only when a next index exists and the live Count still equals the count recorded
      /// at creation. For example, if the recorded count is 3 and an Add raises Count to 4,
      /// MoveNext returns false and clears the current value.
      /// </summary>
      public bool MoveNext() {
        int size = collectionRef.Count;
        bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
        if (moveOkay) {
          currentIndex++;
          currentObject = collectionRef[currentIndex];
        } else {
          currentObject = null;
        }
        return moveOkay;
      }

      /// <summary>
      /// The position is reset before the size check, so even when this throws, the enumerator is
      /// back at its start state.
      /// </summary>
      public void Reset() {
        currentIndex = -1;
        currentObject = null;
        if (collectionRef.Count != currentSize) {
          throw new InvalidOperationException("Collection modified.");
        }
      }

      /// <summary>
      /// Leaves the enumerator as if not started; the collection is not touched.
      /// </summary>
      public void Dispose() {
          currentIndex = -1;
          currentObject = null;
      }
    }

  public void Clear() {
    BrateZaEngine3DPINVOKE.Vectori_Clear(swigCPtr);
    // Every native call is followed by this check; an exception recorded on the native side is
    // retrieved and thrown here, so callers see it as a normal .NET exception.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Add(int x) {
    BrateZaEngine3DPINVOKE.Vectori_Add(swigCPtr, x);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native size comes back unsigned; Count and Capacity cast it to int.
  /// </summary>
  private uint size() {
    uint ret = BrateZaEngine3DPINVOKE.Vectori_size(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private uint capacity() {
    uint ret = BrateZaEngine3DPINVOKE.Vectori_capacity(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void reserve(uint n) {
    BrateZaEngine3DPINVOKE.Vectori_reserve(swigCPtr, n);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The native allocation runs before the pending-exception check, and the resulting wrapper owns
  /// the new list.
  /// </summary>
  public Vectori() : this(BrateZaEngine3DPINVOKE.new_Vectori__SWIG_0(), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Asks native code to build a new list from other's handle; a null other is sent as a zero
  /// pointer.
  /// </summary>
  public Vectori(Vectori other) : this(BrateZaEngine3DPINVOKE.new_Vectori__SWIG_1(Vectori.getCPtr(other)), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// The capacity argument goes straight to native code; no managed range check is made.
  /// </summary>
  public Vectori(int capacity) : this(BrateZaEngine3DPINVOKE.new_Vectori__SWIG_2(capacity), true) {
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  private int getitemcopy(int index) {
    int ret = BrateZaEngine3DPINVOKE.Vectori_getitemcopy(swigCPtr, index);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private int getitem(int index) {
    int ret = BrateZaEngine3DPINVOKE.Vectori_getitem(swigCPtr, index);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  private void setitem(int index, int val) {
    BrateZaEngine3DPINVOKE.Vectori_setitem(swigCPtr, index, val);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void AddRange(Vectori values) {
    BrateZaEngine3DPINVOKE.Vectori_AddRange(swigCPtr, Vectori.getCPtr(values));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public Vectori GetRange(int index, int count) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.Vectori_GetRange(swigCPtr, index, count);
    // A zero pointer becomes null; otherwise the new wrapper owns the native list that was
    // returned. The null assignment happens before the pending-exception check.
    Vectori ret = (cPtr == IntPtr.Zero) ? null : new Vectori(cPtr, true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Insert(int index, int x) {
    BrateZaEngine3DPINVOKE.Vectori_Insert(swigCPtr, index, x);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void InsertRange(int index, Vectori values) {
    BrateZaEngine3DPINVOKE.Vectori_InsertRange(swigCPtr, index, Vectori.getCPtr(values));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveAt(int index) {
    BrateZaEngine3DPINVOKE.Vectori_RemoveAt(swigCPtr, index);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void RemoveRange(int index, int count) {
    BrateZaEngine3DPINVOKE.Vectori_RemoveRange(swigCPtr, index, count);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public static Vectori Repeat(int value, int count) {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.Vectori_Repeat(value, count);
    // Same pattern as GetRange: a zero pointer yields null, and any other result is an owning
    // wrapper.
    Vectori ret = (cPtr == IntPtr.Zero) ? null : new Vectori(cPtr, true);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public void Reverse() {
    BrateZaEngine3DPINVOKE.Vectori_Reverse__SWIG_0(swigCPtr);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void Reverse(int index, int count) {
    BrateZaEngine3DPINVOKE.Vectori_Reverse__SWIG_1(swigCPtr, index, count);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public void SetRange(int index, Vectori values) {
    BrateZaEngine3DPINVOKE.Vectori_SetRange(swigCPtr, index, Vectori.getCPtr(values));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  public bool Contains(int value) {
    bool ret = BrateZaEngine3DPINVOKE.Vectori_Contains(swigCPtr, value);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int IndexOf(int value) {
    int ret = BrateZaEngine3DPINVOKE.Vectori_IndexOf(swigCPtr, value);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  public int LastIndexOf(int value) {
    int ret = BrateZaEngine3DPINVOKE.Vectori_LastIndexOf(swigCPtr, value);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Returns the native call's result, which tells the caller whether a matching element was found
  /// and removed.
  /// </summary>
  public bool Remove(int value) {
    bool ret = BrateZaEngine3DPINVOKE.Vectori_Remove(swigCPtr, value);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

}

}
