using System;
using System.Windows;
using System.Collections.ObjectModel;
using System.Windows.Media.Animation;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a natively allocated float sequence through a HandleRef. The native block is freed only
/// when ownsHandle is true, and only from Dispose, since no finalizer is declared.
/// </summary>
public class NativeFloatList : IDisposable, IList<float>
{
    private HandleRef swigCPtr;
    protected bool ownsHandle;
    internal NativeFloatList(IntPtr cPtr, bool cMemoryOwn)
    {
        ownsHandle = cMemoryOwn;
        swigCPtr = new HandleRef(this, cPtr);
    }
    /// <summary>
    /// A null list maps to a zero handle, so the native side receives a null pointer and never a
    /// managed null.
    /// </summary>
    internal static HandleRef getCPtr(NativeFloatList obj)
    {
        return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }
    public void Dispose()
    {
        Dispose(true);
    }
    protected virtual void Dispose(bool disposing)
    {
        // Clearing the handle after the first call makes later Dispose calls do nothing, and the
        // native delete never runs twice.
        if (swigCPtr.Handle != IntPtr.Zero)
        {
            if (ownsHandle)
            {
                // The flag is cleared before the native delete so that a reentrant Dispose cannot
                // free the same block again.
                ownsHandle = false;
                LicensingNative.delete_Vectorf(swigCPtr);
            }
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
    }

    public NativeFloatList() : this(LicensingNative.new_Vectorf__SWIG_0(), true)
    {
        // Native construction reports failure through pending-exception state rather than a return
        // code. This check turns that state into a managed throw before the object is used.
        if (LicensingNative.PendingExceptionState.IsPendingException)
            throw LicensingNative.PendingExceptionState.TakePendingException();
    }

    public NativeFloatList(NativeFloatList other) : this(LicensingNative.new_Vectorf__SWIG_1(getCPtr(other)), true)
    {
        if (LicensingNative.PendingExceptionState.IsPendingException)
            throw LicensingNative.PendingExceptionState.TakePendingException();
    }

    public NativeFloatList(int capacity) : this(LicensingNative.new_Vectorf__SWIG_2(capacity), true)
    {
        if (LicensingNative.PendingExceptionState.IsPendingException)
            throw LicensingNative.PendingExceptionState.TakePendingException();
    }

    #region Custom Methods

    /// <summary> Creates a new list containing the elements from the source enumerable</summary>
    public NativeFloatList(IEnumerable g) : this() // call the default constructor
    {
        // Passing null here would otherwise fail at GetEnumerator. The default constructor has
        // already allocated the native list, and that list is never disposed when this throws.
        if (g == null)
            throw new ArgumentNullException(ResourceStrings.GetStoredString(6851));
        var enumerator = g.GetEnumerator();
        try
        {
            for (; enumerator.MoveNext(); )
            {
               // The unboxing cast throws InvalidCastException for any element that is not a boxed
               // float, even a boxed double or int. Elements added before that point stay in the
               // list.
               var item = (float)enumerator.Current;
               Add(item);
            }
        }
        finally
        {
            // The non-generic IEnumerator does not implement IDisposable, so the enumerator is
            // disposed only when it happens to support it.
            if(enumerator is IDisposable)
            {
                ((IDisposable)enumerator).Dispose();
            }
        }

    }

    /// <summary>Creates a new list containing the elements from the source enumerable</summary>
    public NativeFloatList(IEnumerable<float> g) : this() // call the default constructor
    {
        if (g == null)
            throw new ArgumentNullException(ResourceStrings.GetStoredString(6849));
        var enumerator = g.GetEnumerator();
        try
        {
            for (; enumerator.MoveNext(); )
            {
               var item = enumerator.Current;
               Add(item);
            }
        }
        finally
        {
            if (enumerator != null)
            {
              enumerator.Dispose();
            }
        }
    }

    public bool IsFixedSize
    {
        get
        {
            return false;
        }
    }

    public bool IsReadOnly
    {
        get
        {
            return false;
        }
    }

    public float this[int index] {
        get {
            return getitemcopy(index);
        }
        set {
            setitem(index, value);
        }
    }

    public int Capacity
    {
        get
        {
            return (int)capacity();
        }
        set
        {
            // Reserve runs only on a change. Whether a smaller value shrinks the storage depends
            // on the native reserve, and a negative value becomes a very large uint after the
            // cast.
            if (value != Capacity)
            {
                reserve((uint)value);
            }
        }
    }

    /// <summary>Gets the number of elements in the list</summary>
    public int Count
    {
        get { return (int)size(); }
    }

    public bool IsSynchronized
    {
        get
        {
            return false;
        }
    }

    /// <summary>Adds the elements of the array to the end of the list</summary>
    public void AddRange(float[] values)
    {
        for (int i = 0; i < values.Length; i++)
        {
            Add(values[i]);
        }
    }

    public void CopyTo(float[] array, int arrayIndex)
    {
        CopyRange(0,array,arrayIndex, Count);
    }

    /// <summary>Copies a range of elements from the list to the specified destination array</summary>
    /// <param name="index">Inclusive start index</param>
    /// <param name="list">Destination array</param>
    /// <param name="listIndex">Destination start index</param>
    /// <param name="count">Number of elements to copy</param>
    public void CopyRange(int index, float[] list, int listIndex, int count)
    {
        // The whole copy is skipped, with no exception, when count is zero or negative or the
        // range falls outside either side. For example, index 3 and count 5 on a 6-element list
        // copy nothing. The index >= 0 check is not made here, so a negative index reaches the
        // indexer and fails natively.
        if (count > 0 && (index + count) <= Count && listIndex >= 0 &&
            (listIndex + count) <= list.Length)
        {
            list[listIndex] = this[index];
            for(int i = 1; i < count; i++)
            {
                list[listIndex + i] = this[index + i];
            }
        }
    }

    /// <summary>Copies the elements of the list to a new array</summary>
    public float[] ToArray()
    {
        // With an empty list the array has length 0 and CopyRange returns at once because count >
        // 0 fails.
        float[] array = new float[Count];
        CopyRange(0, array, 0, Count);
        return array;
    }

    IEnumerator<float> IEnumerable<float>.GetEnumerator() {
        return new NativeFloatListEnumerator(this);
    }

    IEnumerator IEnumerable.GetEnumerator() {
        return new NativeFloatListEnumerator(this);
    }

    public NativeFloatListEnumerator GetFloatEnumerator() {
        return new NativeFloatListEnumerator(this);
    }

    // Type-safe enumerator
    /// <summary>
    /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
    /// whenever the collection is modified. This has been done for changes in the size of the
    /// collection but not when one of the elements of the collection is modified as it is a bit
    /// tricky to detect unmanaged code that modifies the collection under our feet.
    /// </summary>
    public sealed class NativeFloatListEnumerator : System.Collections.IEnumerator, IEnumerator<float>, IDisposable
    {
        private NativeFloatList collectionRef;
        private int currentIndex;
        private object currentObject;
        private int currentSize;


        /// <summary>
        /// The size is captured here. Every later MoveNext compares against it to detect inserts or
        /// removals.
        /// </summary>
        public NativeFloatListEnumerator(NativeFloatList collection) { 
            collectionRef = collection;
            currentIndex = -1;
            currentObject = null;
            currentSize = collectionRef.Count;
        }

        // Type-safe iterator Current
        public float Current {
            get {
                // This reads through the indexer on each access, so it reflects in-place element
                // changes. Before the first MoveNext, the index is -1, and the read fails in
                // native code.
                return collectionRef[currentIndex];
            }
        }

        // Type-unsafe IEnumerator.Current
        object System.Collections.IEnumerator.Current {
            get {
                return Current;
            }
        }

        public bool MoveNext() {
            int size = collectionRef.Count;
            // Enumeration ends both at the end of the list and when the size has changed since
            // creation. A size change therefore ends the loop quietly instead of throwing. For
            // example, if an Add occurs mid-loop, the next MoveNext returns false.
            bool moveOkay = (currentIndex+1 < size) && (size == currentSize);
            if (moveOkay) {
                currentIndex++;
                currentObject = collectionRef[currentIndex];
            } else {
                currentObject = null;
            }
            return moveOkay;
        }

        public void Reset() {
            currentIndex = -1;
            currentObject = null;
            // Reset rewinds first and then throws if the size changed, so the enumerator is left
            // rewound even when it throws.
            if (collectionRef.Count != currentSize) {
                throw new InvalidOperationException("Collection modified.");
            }
        }

        public void Dispose() {
            currentIndex = -1;
            currentObject = null;
        } // Dispose
    } // IEnumerator inner class

    //Clears the entire list
    public void Clear() {
        LicensingNative.Vectorf_Clear(swigCPtr);
    }

    /// <summary> Adds an item to the end of the list</summary>
    public void Add(float x) {
        LicensingNative.Vectorf_Add(swigCPtr, x);
    }

    private uint size() {
        uint ret = LicensingNative.Vectorf_size(swigCPtr);
        return ret;
    }

    private uint capacity() {
        uint ret = LicensingNative.Vectorf_capacity(swigCPtr);
        return ret;
    }

    private void reserve(uint n) {
        LicensingNative.Vectorf_reserve(swigCPtr, n);
    }

    /// <summary>
    /// Indexer reads go through the checked copy accessor. An out-of-range index surfaces as the
    /// pending native exception.
    /// </summary>
    private float getitemcopy(int index) {
        float ret = LicensingNative.Vectorf_getitemcopy(swigCPtr, index);
        if (LicensingNative.PendingExceptionState.IsPendingException)
            throw LicensingNative.PendingExceptionState.TakePendingException();
        return ret;
    }

    private float getitem(int index) {
        float ret = LicensingNative.Vectorf_getitem(swigCPtr, index);
        if (LicensingNative.PendingExceptionState.IsPendingException)
            throw LicensingNative.PendingExceptionState.TakePendingException();
        return ret;
    }

    private void setitem(int index, float val) {
        LicensingNative.Vectorf_setitem(swigCPtr, index, val);
        if (LicensingNative.PendingExceptionState.IsPendingException)
            throw LicensingNative.PendingExceptionState.TakePendingException();
    }

    /// <summary> Adds the elements of the source list to the end of the list. </summary>
    public void AppendList(NativeFloatList values) {
        LicensingNative.Vectorf_AddRange(swigCPtr, NativeFloatList.getCPtr(values));
    }

    /// <summary> Returns a new list holding count elements starting at index. </summary>
    public NativeFloatList GetRange(int index, int count) {
        // The returned list owns its new native block, and the caller must dispose it.
        NativeFloatList ret = new NativeFloatList(LicensingNative.Vectorf_GetRange(swigCPtr, index, count), true);
        return ret;
    }

    /// <summary>Inserts an item at the specified index.</summary>
    public void Insert(int index, float x) {
        LicensingNative.Vectorf_Insert(swigCPtr, index, x);
    }

    /// <summary> Range insert before the element at posistion index. Copy all elements from
    ///	source to the list at position index. </summary>
    /// <param name="index">Index to perform range insert at. </param>
    /// <param name="source">The list to copy from. </param>
    public void InsertRange(int index, NativeFloatList source) {
        LicensingNative.Vectorf_InsertRange(swigCPtr, index, NativeFloatList.getCPtr(source));
    }

    /// <summary> Removes the element at the specified index. </summary>
    public void RemoveAt(int index) {
        LicensingNative.Vectorf_RemoveAt(swigCPtr, index);
    }

    /// <summary> Removes range of element from list. </summary>
    public void RemoveRange(int index, int count) {
        LicensingNative.Vectorf_RemoveRange(swigCPtr, index, count);
    }

    /// <summary> Creates a list containing count copies of the value. </summary>
    public static NativeFloatList Repeat(float value, int count) {
        NativeFloatList ret = new NativeFloatList(LicensingNative.Vectorf_Repeat(value, count), true);
        return ret;
    }

    //Reverses the order of the elements in the list.
    public void Reverse() {
        LicensingNative.Vectorf_Reverse__SWIG_0(swigCPtr);
    }

    //Reverses the order of count elements starting at index.
    public void ReverseRange(int index, int count) {
        LicensingNative.Vectorf_Reverse__SWIG_1(swigCPtr, index, count);
    }

    //Overwrites the elements starting at index with the elements of the source list.
    public void SetRange(int index, NativeFloatList values) {
        LicensingNative.Vectorf_SetRange(swigCPtr, index, NativeFloatList.getCPtr(values));
    }

    public int IndexOf(float value) {
        int ret = LicensingNative.Vectorf_IndexOf(swigCPtr, value);
        return ret;
    }

    public int LastIndexOf(float value) {
        int ret = LicensingNative.Vectorf_LastIndexOf(swigCPtr, value);
        return ret;
    }

    public bool Remove(float value) {
        // Only the first match is removed. Matching for float uses the native comparison, so a NaN
        // value may never be found.
        int index = IndexOf(value);

        if (index != -1) {
            RemoveAt(index);
            return true;
        } else {
            return false;
        }
    }

    public bool Contains(float value) {
        return IndexOf(value) != -1;
    }

    #endregion
}
