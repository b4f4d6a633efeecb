/*
 * Wraps a native vector of BRATETORSelectionInfo so managed code can use it as a list. Every
 * member forwards to a BrateZaEngine3DPINVOKE entry point through the shared swigCPtr handle.
 * After each call it checks SWIGPendingException and rethrows anything the native side queued.
 * Elements returned by the indexer and by enumeration are non-owning views into native storage,
 * while CopyTo and ToArray hand out wrappers that own separate copies. The nested enumerator
 * records the count when it is created and stops as soon as the native count changes.
 */
namespace SciChart.Charting3D.Interop {
using System;
using System.Runtime.InteropServices;
using System.Collections;

public partial class VectorSelectionInfo : IDisposable, System.Collections.IEnumerable, System.Collections.Generic.IEnumerable<BRATETORSelectionInfo>
 {
  /// <summary>
  /// The native vector pointer. HandleRef keeps this wrapper reachable during each native call, so
  /// the finalizer cannot run while a call is still in progress.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper owns the native vector. The guards use it to tell a disposed owning
  /// wrapper (ObjectDisposedException) from a non-owning wrapper with a zero pointer
  /// (NullReferenceException).
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing native pointer without allocating anything. The caller decides ownership:
  /// GetRange and Repeat pass true for the vectors they create.
  /// </summary>
  internal VectorSelectionInfo(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets a null wrapper be passed to native calls as a zero pointer instead of throwing here.
  /// </summary>
  internal static HandleRef getCPtr(VectorSelectionInfo obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Runs only when Dispose() was never called, because Dispose() suppresses finalization. It
  /// passes false so the finalizer path is taken.
  /// </summary>
  ~VectorSelectionInfo() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

     /// <summary>
     /// Chains to the parameterless constructor to allocate an empty owned native vector, then
     /// appends items one at a time. The foreach casts each item, so a non-BRATETORSelectionInfo
     /// item throws InvalidCastException after earlier items are already added.
     /// </summary>
     public VectorSelectionInfo(System.Collections.IEnumerable c) : this() {
       if (c == null)
         throw new ArgumentNullException("c");
       foreach (BRATETORSelectionInfo element in c) {
         this.Add(element);
       }
     }

     public VectorSelectionInfo(System.Collections.Generic.IEnumerable<BRATETORSelectionInfo> c) : this() {
       if (c == null)
         throw new ArgumentNullException("c");
       foreach (BRATETORSelectionInfo element in c) {
         this.Add(element);
       }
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
  /// Reads through getitem, which returns a non-owning wrapper over the element inside the native
  /// vector. That wrapper should not outlive the vector or any change that moves its storage.
  /// </summary>
  public BRATETORSelectionInfo this[int index]  {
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
      // The int value is compared with the uint count as a long, so any negative value throws, and
      // so does a value below Count. For example, with Count 3, a value of 2 throws and a value of
      // 10 reserves room for 10.
      set {
        if (value < size())
          throw new ArgumentOutOfRangeException("Capacity");
        this.reserve((uint)value);
      }
    }

    public int Count {
      get {
        // The native uint count is cast to int.
        return (int)size();
      } 
    }

     public bool IsSynchronized {
       get {
         return false;
       }
     }

     public void CopyTo(BRATETORSelectionInfo[] array)
     {
       // Copies every element to the start of array.
       CopyTo(0, array, 0, this.Count);
     }

     public void CopyTo(BRATETORSelectionInfo[] array, int arrayIndex)
     {
       CopyTo(0, array, arrayIndex, this.Count);
     }

     /// <summary>
     /// All arguments are checked before anything is copied, so a failed call leaves array
     /// untouched. For example, with Count 5, index 3 and count 3 give 6 &gt; 5 and throw. Each
     /// element goes through getitemcopy, so array receives independent owned copies rather than
     /// views into this vector.
     /// </summary>
     public void CopyTo(int index, BRATETORSelectionInfo[] array, int arrayIndex, int count)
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
       for (int i = 0; i < count; i++)
         array.SetValue(getitemcopy(index + i), arrayIndex + i);
     }

     /// <summary>
     /// The array is sized from Count before copying. Because its elements are copies, it stays
     /// valid after this vector is changed or disposed.
     /// </summary>
     public BRATETORSelectionInfo[] ToArray() {
       BRATETORSelectionInfo[] array = new BRATETORSelectionInfo[this.Count];
       this.CopyTo(array);
       return array;
     }

     System.Collections.Generic.IEnumerator<BRATETORSelectionInfo> System.Collections.Generic.IEnumerable<BRATETORSelectionInfo>.GetEnumerator() {
       return new VectorSelectionInfoEnumerator(this);
     }

     System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
       return new VectorSelectionInfoEnumerator(this);
     }

       /// <summary>
       /// The public, type-specific GetEnumerator; foreach on this type binds to it.
       /// </summary>
       public VectorSelectionInfoEnumerator GetEnumerator() {
         return new VectorSelectionInfoEnumerator(this);
       }

     // Type-safe enumerator
     /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
     /// whenever the collection is modified. This has been done for changes in the size of the
     /// collection but not when one of the elements of the collection is modified as it is a bit
     /// tricky to detect unmanaged code that modifies the collection under our feet.
     public sealed class VectorSelectionInfoEnumerator : System.Collections.IEnumerator, System.Collections.Generic.IEnumerator<BRATETORSelectionInfo>
     {
       private VectorSelectionInfo collectionRef;
       /// <summary>
       /// -1 means MoveNext has not yet succeeded. After a successful MoveNext it is at most
       /// currentSize - 1.
       /// </summary>
       private int currentIndex;
       /// <summary>
       /// Holds the element read by the last successful MoveNext. It is null before the first
       /// MoveNext and after any MoveNext that returns false, and Current treats null as an error.
       /// </summary>
       private object currentObject;
       /// <summary>
       /// The count recorded when the enumerator was created. MoveNext compares the live count with
       /// it to detect additions and removals.
       /// </summary>
       private int currentSize;

       public VectorSelectionInfoEnumerator(VectorSelectionInfo collection) {
         collectionRef = collection;
         currentIndex = -1;
         currentObject = null;
         currentSize = collectionRef.Count;
       }

       // Type-safe iterator Current
       public BRATETORSelectionInfo Current {
         // Throws before the first MoveNext, and also once a MoveNext has returned false, because
         // that clears currentObject.
         get {
           if (currentIndex == -1)
             throw new InvalidOperationException("Enumeration not started.");
           if (currentIndex > currentSize - 1)
             throw new InvalidOperationException("Enumeration finished.");
           if (currentObject == null)
             throw new InvalidOperationException("Collection modified.");
           return (BRATETORSelectionInfo)currentObject;
         }
       }

       object System.Collections.IEnumerator.Current {
         get {
           return Current;
         }
       }

       public bool MoveNext() {
         // The count is read again on every step. A size change since construction makes the step
         // fail even if more elements exist.
         int size = collectionRef.Count;
         bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
         if (moveOkay) {
           currentIndex++;
           // Uses the indexer, so each yielded element is a non-owning view into the native
           // vector, not a copy.
           currentObject = collectionRef[currentIndex];
         } else {
           currentObject = null;
         }
         return moveOkay;
       }

       /// <summary>
       /// The fields are cleared before the size check, so the enumerator is rewound even when the
       /// check throws.
       /// </summary>
       public void Reset() {
         currentIndex = -1;
         currentObject = null;
         if (collectionRef.Count != currentSize) {
           throw new InvalidOperationException("Collection modified.");
         }
       }

            /// <summary>
            /// Only clears the position; it does not release the collection or its native memory.
            /// </summary>
            public void Dispose() {
                currentIndex = -1;
                currentObject = null;
            }
    }

     public void Clear() {
       // This zero-handle guard appears at the start of most native calls.
       if (swigCPtr.Handle == IntPtr.Zero) {
         if (swigCMemOwn) throw new ObjectDisposedException("this");
         else throw new NullReferenceException();
       }
       BrateZaEngine3DPINVOKE.VectorSelectionInfo_Clear(swigCPtr);
       // Native errors are stored as pending and raised here, after the call returns, so they
       // surface as managed exceptions from this method.
       if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
     }

     public void Add(BRATETORSelectionInfo x) {
       if (swigCPtr.Handle == IntPtr.Zero) {
         if (swigCMemOwn) throw new ObjectDisposedException("this");
         else throw new NullReferenceException();
       }
       // The element is passed by its native pointer. A null x goes down as a zero pointer through
       // getCPtr.
       BrateZaEngine3DPINVOKE.VectorSelectionInfo_Add(swigCPtr, BRATETORSelectionInfo.getCPtr(x));
       if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
     }

     private uint size() {
       uint ret = BrateZaEngine3DPINVOKE.VectorSelectionInfo_size(swigCPtr);
       if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
       return ret;
     }

     private uint capacity() {
       uint ret = BrateZaEngine3DPINVOKE.VectorSelectionInfo_capacity(swigCPtr);
       if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
       return ret;
     }

     private void reserve(uint n) {
       if (swigCPtr.Handle == IntPtr.Zero) {
         if (swigCMemOwn) throw new ObjectDisposedException("this");
         else throw new NullReferenceException();
       }
       BrateZaEngine3DPINVOKE.VectorSelectionInfo_reserve(swigCPtr, n);
       if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
     }

    /// <summary>
    /// Allocates an empty native vector, and this wrapper owns it.
    /// </summary>
    public VectorSelectionInfo() : this(BrateZaEngine3DPINVOKE.new_VectorSelectionInfo__SWIG_0(), true) {
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    /// <summary>
    /// Builds an owned native vector from other. A null other is passed down as a zero pointer.
    /// </summary>
    public VectorSelectionInfo(VectorSelectionInfo other) : this(BrateZaEngine3DPINVOKE.new_VectorSelectionInfo__SWIG_1(VectorSelectionInfo.getCPtr(other)), true) {
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    public VectorSelectionInfo(int capacity) : this(BrateZaEngine3DPINVOKE.new_VectorSelectionInfo__SWIG_2(capacity), true) {
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    private BRATETORSelectionInfo getitemcopy(int index) {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) throw new ObjectDisposedException("this");
        else throw new NullReferenceException();
      }
      // Passes true, so the returned wrapper owns the native copy and frees it on its own. CopyTo
      // relies on this.
      BRATETORSelectionInfo ret = new BRATETORSelectionInfo(BrateZaEngine3DPINVOKE.VectorSelectionInfo_getitemcopy(swigCPtr, index), true);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    private BRATETORSelectionInfo getitem(int index) {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) throw new ObjectDisposedException("this");
        else throw new NullReferenceException();
      }
      // Passes false, so the wrapper only refers to the element held inside this vector and never
      // frees it.
      BRATETORSelectionInfo ret = new BRATETORSelectionInfo(BrateZaEngine3DPINVOKE.VectorSelectionInfo_getitem(swigCPtr, index), false);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    private void setitem(int index, BRATETORSelectionInfo val) {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) throw new ObjectDisposedException("this");
        else throw new NullReferenceException();
      }
      BrateZaEngine3DPINVOKE.VectorSelectionInfo_setitem(swigCPtr, index, BRATETORSelectionInfo.getCPtr(val));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    public void AddRange(VectorSelectionInfo values) {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) throw new ObjectDisposedException("this");
        else throw new NullReferenceException();
      }
      BrateZaEngine3DPINVOKE.VectorSelectionInfo_AddRange(swigCPtr, VectorSelectionInfo.getCPtr(values));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    public VectorSelectionInfo GetRange(int index, int count) {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) throw new ObjectDisposedException("this");
        else throw new NullReferenceException();
      }
      IntPtr cPtr = BrateZaEngine3DPINVOKE.VectorSelectionInfo_GetRange(swigCPtr, index, count);
      // A zero pointer from the native call becomes null. Otherwise the result is a new vector
      // that the returned wrapper owns.
      VectorSelectionInfo ret = (cPtr == IntPtr.Zero) ? null : new VectorSelectionInfo(cPtr, true);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public void Insert(int index, BRATETORSelectionInfo x) {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) throw new ObjectDisposedException("this");
        else throw new NullReferenceException();
      }
      BrateZaEngine3DPINVOKE.VectorSelectionInfo_Insert(swigCPtr, index, BRATETORSelectionInfo.getCPtr(x));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    public void InsertRange(int index, VectorSelectionInfo values) {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) throw new ObjectDisposedException("this");
        else throw new NullReferenceException();
      }
      BrateZaEngine3DPINVOKE.VectorSelectionInfo_InsertRange(swigCPtr, index, VectorSelectionInfo.getCPtr(values));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    public void RemoveAt(int index) {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) throw new ObjectDisposedException("this");
        else throw new NullReferenceException();
      }
      BrateZaEngine3DPINVOKE.VectorSelectionInfo_RemoveAt(swigCPtr, index);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    public void RemoveRange(int index, int count) {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) throw new ObjectDisposedException("this");
        else throw new NullReferenceException();
      }
      BrateZaEngine3DPINVOKE.VectorSelectionInfo_RemoveRange(swigCPtr, index, count);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    public static VectorSelectionInfo Repeat(BRATETORSelectionInfo value, int count) {
      IntPtr cPtr = BrateZaEngine3DPINVOKE.VectorSelectionInfo_Repeat(BRATETORSelectionInfo.getCPtr(value), count);
      // Same null-or-owned rule as GetRange. Repeat is static, so no handle guard is needed.
      VectorSelectionInfo ret = (cPtr == IntPtr.Zero) ? null : new VectorSelectionInfo(cPtr, true);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    }

    public void Reverse() {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) throw new ObjectDisposedException("this");
        else throw new NullReferenceException();
      }
      BrateZaEngine3DPINVOKE.VectorSelectionInfo_Reverse__SWIG_0(swigCPtr);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    public void Reverse(int index, int count) {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) throw new ObjectDisposedException("this");
        else throw new NullReferenceException();
      }
      BrateZaEngine3DPINVOKE.VectorSelectionInfo_Reverse__SWIG_1(swigCPtr, index, count);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

    public void SetRange(int index, VectorSelectionInfo values) {
      if (swigCPtr.Handle == IntPtr.Zero) {
        if (swigCMemOwn) throw new ObjectDisposedException("this");
        else throw new NullReferenceException();
      }
      BrateZaEngine3DPINVOKE.VectorSelectionInfo_SetRange(swigCPtr, index, VectorSelectionInfo.getCPtr(values));
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    }

  }
}
