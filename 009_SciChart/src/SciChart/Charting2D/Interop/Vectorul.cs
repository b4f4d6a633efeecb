/*
 * Wraps an unmanaged list of 64-bit unsigned integers, reached through a pointer held in a
 * HandleRef, and exposes it as a .NET IList<ulong>. Each member that touches the list first checks
 * the pointer, then calls a matching NativeMethods entry, then rethrows any exception the native
 * side left pending in NativeMethods.ExceptionState. Lifetime follows an ownership flag: an owning
 * wrapper deletes its native object at most once, from Dispose or from the finalizer. Enumeration
 * goes through a nested enumerator that reads elements by index and stops as soon as the element
 * count differs from the count it saw at creation.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

namespace SciChart.Charting2D.Interop {
/// <summary>
/// An instance either owns its native object, as when built by the public constructors, GetRange or
/// Repeat, and deletes it on disposal, or borrows a pointer passed to the internal constructor with
/// ownership off.
/// </summary>
public class Vectorul : IDisposable, IEnumerable, IList<ulong> {
  /// <summary>
  /// Pointer to the native object; zero means disposed or never set, and every guarded member tests
  /// it before any native call. HandleRef keeps this wrapper reachable for the duration of a
  /// P/Invoke call that receives it.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// True when this wrapper must delete the native object; Dispose clears it before deleting, so
  /// the delete happens at most once.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// Wraps an existing pointer without allocating anything; the caller decides whether this wrapper
  /// takes ownership.
  /// </summary>
  internal Vectorul(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// Lets native calls accept a null wrapper by turning it into a zero handle, as the copy
  /// constructor, AddRange, InsertRange and SetRange do for their list arguments.
  /// </summary>
  internal static HandleRef GetNativeHandle(Vectorul obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer passes false so only the native object is released; it runs only when Dispose
  /// was not called, because Dispose suppresses finalization.
  /// </summary>
  ~Vectorul() {
    SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  /// <summary>
  /// The lock serialises Dispose against the finalizer or a second Dispose, so the zero check and
  /// the delete cannot interleave. The handle is zeroed whether or not this wrapper owned it, and
  /// ownership is false by then, so later calls take the NullReferenceException branch of the
  /// guard.
  /// </summary>
  protected virtual void Dispose(bool disposing) {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if(swigCMemOwn) {
          swigCMemOwn = false;
          NativeMethods.delete_Vectorul(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
    }
  }

        /// <summary>
        /// Chains to the parameterless constructor to create an empty owned native list, then
        /// appends item by item through Add. The foreach casts each item to ulong, so a boxed value
        /// of another type, such as an int, throws InvalidCastException partway and leaves the
        /// items added so far.
        /// </summary>
        public Vectorul(System.Collections.IEnumerable c) : this() {
            if (c == null)
                    throw new ArgumentNullException("c");
            foreach (ulong element in c) {
                this.Add(element);
            }
        }

        /// <summary>
        /// Null input throws only after the empty native list has already been created by the
        /// chained constructor; no per-item cast is needed here.
        /// </summary>
        public Vectorul(IEnumerable<ulong> c) : this() {
            if (c == null)
                    throw new ArgumentNullException("c");
            foreach (ulong element in c) {
                this.Add(element);
            }
        }

        /// <summary>
        /// The list can grow and shrink through Add, Insert and Remove, so both flags report false.
        /// </summary>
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
        /// Reads and writes go straight to getitem and setitem; the index is checked only on the
        /// native side, and its error surfaces as the rethrown pending exception.
        /// </summary>
        public ulong this[int index]  {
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
          // Refuses any value below the current element count: with 5 elements, 3 throws
          // ArgumentOutOfRangeException while 10 calls reserve(10).
          set {
            if (value < size())
              throw new ArgumentOutOfRangeException("Capacity");
            reserve((uint)value);
          }
        }

        /// <summary>
        /// Each read makes a native size() call, so a loop that tests Count crosses into native
        /// code on every iteration.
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
        /// Both short overloads copy the whole list starting from element 0.
        /// </summary>
        public void CopyTo(ulong[] array)
        {
            CopyTo(0, array, 0, this.Count);
        }

        public void CopyTo(ulong[] array, int arrayIndex)
        {
          CopyTo(0, array, arrayIndex, this.Count);
        }

        /// <summary>
        /// Validates every argument before copying, so a rejected call leaves the array untouched.
        /// Example: with 4 elements, index 2 and count 3 give 5 &gt; 4 and throw; with an array of
        /// length 6, arrayIndex 4 and count 3 give 7 &gt; 6 and also throw. Elements are then read
        /// one native getitemcopy call at a time.
        /// </summary>
        public void CopyTo(int index, ulong[] array, int arrayIndex, int count)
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
        /// Sizes the array from Count and copies everything into it; an empty list yields a
        /// zero-length array.
        /// </summary>
        public ulong[] ToArray() {
            ulong[] array = new ulong[this.Count];
            this.CopyTo(array);
            return array;
        }

        /// <summary>
        /// Both interface versions hand out the same enumerator type as the public GetEnumerator.
        /// </summary>
        System.Collections.Generic.IEnumerator<ulong> System.Collections.Generic.IEnumerable<ulong>.GetEnumerator() {
            return new VectorulEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator() {
            return new VectorulEnumerator(this);
        }

        /// <summary>
        /// Returning the concrete enumerator type lets foreach over a Vectorul bind to it directly
        /// instead of going through the interface.
        /// </summary>
        public VectorulEnumerator GetEnumerator() {
            return new VectorulEnumerator(this);
        }

        // Type-safe enumerator
        /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
        /// whenever the collection is modified. This has been done for changes in the size of the
        /// collection but not when one of the elements of the collection is modified as it is a bit
        /// tricky to detect unmanaged code that modifies the collection under our feet.
        public sealed class VectorulEnumerator : System.Collections.IEnumerator, IEnumerator<ulong> {
            /// <summary>
            /// Read live by index on each step, so the enumerator sees the list's current contents
            /// rather than a copy.
            /// </summary>
            private Vectorul collectionRef;
            private int currentIndex;
            /// <summary>
            /// Boxed copy of the current element; null means there is no valid element, whether
            /// before the first step, after a failed step or after a reset.
            /// </summary>
            private object currentObject;
            /// <summary>
            /// Element count seen when the enumerator was created, compared with the live count on
            /// every step.
            /// </summary>
            private int currentSize;

            /// <summary>
            /// Count is captured here, so a list resized after this point makes the very next
            /// MoveNext return false.
            /// </summary>
            public VectorulEnumerator(Vectorul collection) {
                collectionRef = collection;
                currentIndex = -1;
                currentObject = null;
                currentSize = collectionRef.Count;
            }

            // Type-safe iterator Current
            public ulong Current {
                // Checks run in order: not yet started, index past the snapshot size, then no
                // stored value, the last one being what a failed MoveNext leaves behind.
                get {
                if (currentIndex == -1)
                    throw new InvalidOperationException("Enumeration not started.");
                if (currentIndex > currentSize - 1)
                    throw new InvalidOperationException("Enumeration finished.");
                if (currentObject == null)
                    throw new InvalidOperationException("Collection modified.");
                return (ulong)currentObject;
              }
            }

            // Type-unsafe IEnumerator.Current
            object IEnumerator.Current {
              get {
                return Current;
              }
            }

            /// <summary>
            /// Advances only while the next index is in range and the live count still equals the
            /// snapshot. Example: with 3 elements the calls return true for indices 0, 1 and 2 and
            /// false on the fourth; if an element was added in between, the next call returns
            /// false. Replacing an element in place keeps the count, so it goes unnoticed.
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
            /// Rewinds before checking, so even when it throws the enumerator is back at the start;
            /// the snapshot is kept, so MoveNext keeps failing on a resized list.
            /// </summary>
            public void Reset() {
                currentIndex = -1;
                currentObject = null;
                if (collectionRef.Count != currentSize) {
                    throw new InvalidOperationException("Collection modified.");
                }
            }

            // IDisposable
            public void Dispose() {
            // Only the position is reset; the enumerator owns no native resource, so nothing is
            // released.
            currentIndex = -1;
            currentObject = null;
          }
        }

        public void Clear() {
          // Guard shared by every native-backed member below: a zero handle with ownership set
          // throws ObjectDisposedException with a message taken from ResourceStrings, otherwise
          // NullReferenceException. After each native call, any exception recorded in
          // NativeMethods.ExceptionState is taken and thrown here in managed code.
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36229));
            throw new NullReferenceException();
          }
          NativeMethods.Vectorul_Clear(swigCPtr);
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Appends at the end; the constructors that take a sequence build their contents through
        /// this method.
        /// </summary>
        public void Add(ulong x) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36238));
            throw new NullReferenceException();
          }
          NativeMethods.Vectorul_Add(swigCPtr, x);
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Count and Capacity wrap this and capacity() with casts to int; they are not called from
        /// elsewhere.
        /// </summary>
        private uint size() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36238));
            throw new NullReferenceException();
          }
          uint ret = NativeMethods.Vectorul_size(swigCPtr);
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
          return ret;
        }

        private uint capacity() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36235));
            throw new NullReferenceException();
          }
          uint ret = NativeMethods.Vectorul_capacity(swigCPtr);
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
          return ret;
        }

        /// <summary>
        /// Reached only through the Capacity setter, after its lower-bound check.
        /// </summary>
        private void reserve(uint n) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36235));
            throw new NullReferenceException();
          }
          NativeMethods.Vectorul_reserve(swigCPtr, n);
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
        }

  /// <summary>
  /// Creates an empty owned native list; the pending-exception check runs after the chained
  /// constructor has already stored the pointer and ownership.
  /// </summary>
  public Vectorul() : this(NativeMethods.new_Vectorul__SWIG_0(), true) {
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// The native side builds a new list from the contents of other; a null other reaches it as a
  /// zero handle.
  /// </summary>
  public Vectorul(Vectorul other) : this(NativeMethods.new_Vectorul__SWIG_1(Vectorul.GetNativeHandle(other)), true) {
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

  /// <summary>
  /// The requested capacity goes unchanged to the native constructor, with no managed check.
  /// </summary>
  public Vectorul(int capacity) : this(NativeMethods.new_Vectorul__SWIG_2(capacity), true) {
    if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
  }

        /// <summary>
        /// Used only by CopyTo, while the indexer reads through getitem.
        /// </summary>
        private ulong getitemcopy(int index) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36212));
            throw new NullReferenceException();
          }
          ulong ret = NativeMethods.Vectorul_getitemcopy(swigCPtr, index);
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
          return ret;
        }

        private ulong getitem(int index) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36209));
            throw new NullReferenceException();
          }
          ulong ret = NativeMethods.Vectorul_getitem(swigCPtr, index);
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
          return ret;
        }

        private void setitem(int index, ulong val) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36218));
            throw new NullReferenceException();
          }
          NativeMethods.Vectorul_setitem(swigCPtr, index, val);
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// The argument is passed through GetNativeHandle, so a null list reaches native code as a
        /// zero pointer rather than failing here.
        /// </summary>
        public void AddRange(Vectorul values) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36199));
            throw new NullReferenceException();
          }
          NativeMethods.Vectorul_AddRange(swigCPtr, Vectorul.GetNativeHandle(values));
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Returns a new owning wrapper, or null when the native side gives back a zero pointer.
        /// The wrapper is created before the pending-exception check, so if that check throws, the
        /// new wrapper is left to its finalizer.
        /// </summary>
        public Vectorul GetRange(int index, int count) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36192));
            throw new NullReferenceException();
          }
          IntPtr cPtr = NativeMethods.Vectorul_GetRange(swigCPtr, index, count);
          Vectorul ret = (cPtr == IntPtr.Zero) ? null : new Vectorul(cPtr, true);
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
          return ret;
        }

        /// <summary>
        /// Index validation for this and the other index-based members below happens only in native
        /// code; an invalid index shows up as the rethrown pending exception.
        /// </summary>
        public void Insert(int index, ulong x) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36205));
            throw new NullReferenceException();
          }
          NativeMethods.Vectorul_Insert(swigCPtr, index, x);
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Inserts all elements of values at index; a null values is passed on as a zero handle.
        /// </summary>
        public void InsertRange(int index, Vectorul values) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36182));
            throw new NullReferenceException();
          }
          NativeMethods.Vectorul_InsertRange(swigCPtr, index, Vectorul.GetNativeHandle(values));
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
        }

        public void RemoveAt(int index) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36179));
            throw new NullReferenceException();
          }
          NativeMethods.Vectorul_RemoveAt(swigCPtr, index);
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Removes count elements starting at index, with both arguments checked natively.
        /// </summary>
        public void RemoveRange(int index, int count) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36188));
            throw new NullReferenceException();
          }
          NativeMethods.Vectorul_RemoveRange(swigCPtr, index, count);
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Static, so there is no handle guard; builds a new owned list holding count copies of
        /// value, or returns null on a zero pointer.
        /// </summary>
        public static Vectorul Repeat(ulong value, int count) {
          IntPtr cPtr = NativeMethods.Vectorul_Repeat(value, count);
          Vectorul ret = (cPtr == IntPtr.Zero) ? null : new Vectorul(cPtr, true);
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
          return ret;
        }

        /// <summary>
        /// Reverses the whole list in place; the overload below reverses only count elements from
        /// index.
        /// </summary>
        public void Reverse() {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36185));
            throw new NullReferenceException();
          }
          NativeMethods.Vectorul_Reverse__SWIG_0(swigCPtr);
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
        }

        public void Reverse(int index, int count) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36162));
            throw new NullReferenceException();
          }
          NativeMethods.Vectorul_Reverse__SWIG_1(swigCPtr, index, count);
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Overwrites elements starting at index with those of values; this does not change Count,
        /// so running enumerators keep going.
        /// </summary>
        public void SetRange(int index, Vectorul values) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36175));
            throw new NullReferenceException();
          }
          NativeMethods.Vectorul_SetRange(swigCPtr, index, Vectorul.GetNativeHandle(values));
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
        }

        /// <summary>
        /// Equality search runs natively and its result is returned unchanged, as with IndexOf and
        /// LastIndexOf below.
        /// </summary>
        public bool Contains(ulong value) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36168));
            throw new NullReferenceException();
          }
          bool ret = NativeMethods.Vectorul_Contains(swigCPtr, value);
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
          return ret;
        }

        public int IndexOf(ulong value) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36149));
            throw new NullReferenceException();
          }
          int ret = NativeMethods.Vectorul_IndexOf(swigCPtr, value);
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
          return ret;
        }

        public int LastIndexOf(ulong value) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36158));
            throw new NullReferenceException();
          }
          int ret = NativeMethods.Vectorul_LastIndexOf(swigCPtr, value);
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
          return ret;
        }

        /// <summary>
        /// Returns the native result, which ICollection callers read as whether an element was
        /// removed.
        /// </summary>
        public bool Remove(ulong value) {
          if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36155));
            throw new NullReferenceException();
          }
          bool ret = NativeMethods.Vectorul_Remove(swigCPtr, value);
          if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException();
          return ret;
        }

}

}
