using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a natively allocated string sequence. It has the same ownership rule as the float list:
/// the native block is freed only on Dispose and only when ownsHandle is true.
/// </summary>
public class NativeStringList : IDisposable, IList<string>
{
    private HandleRef swigCPtr;
    protected bool ownsHandle;
    internal NativeStringList(IntPtr cPtr, bool cMemoryOwn)
    {
        ownsHandle = cMemoryOwn;
        swigCPtr = new HandleRef(this, cPtr);
    }
    /// <summary>
    /// A null list maps to a zero handle, so null sources reach the native side as a null pointer.
    /// </summary>
    internal static HandleRef getCPtr(NativeStringList obj)
    {
        return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }
    public void Dispose()
    {
        Dispose(true);
    }
    protected virtual void Dispose(bool disposing)
    {
        // A zeroed handle makes repeated Dispose calls do nothing.
        if (swigCPtr.Handle != IntPtr.Zero)
        {
            if (ownsHandle)
            {
                // The flag is cleared before the delete so that the native block is freed at most
                // once.
                ownsHandle = false;
                LicensingNative.delete_Vectorstr(swigCPtr);
            }
            swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
    }

    public NativeStringList() : this(LicensingNative.new_Vectorstr__SWIG_0(), true)
    {
        // This surfaces a native construction failure as a managed exception.
        if (LicensingNative.PendingExceptionState.IsPendingException)
            throw LicensingNative.PendingExceptionState.TakePendingException();
    }

    public NativeStringList(NativeStringList other) : this(LicensingNative.new_Vectorstr__SWIG_1(getCPtr(other)), true)
    {
        if (LicensingNative.PendingExceptionState.IsPendingException)
            throw LicensingNative.PendingExceptionState.TakePendingException();
    }

    public NativeStringList(int capacity) : this(LicensingNative.new_Vectorstr__SWIG_2(capacity), true)
    {
        if (LicensingNative.PendingExceptionState.IsPendingException)
            throw LicensingNative.PendingExceptionState.TakePendingException();
    }

    #region Custom Methods

    /// <summary> Creates a new list containing the elements from the source enumerable</summary>
    public NativeStringList(IEnumerable g) : this() // call the default constructor
    {
        // The null check comes after the default constructor has already allocated a native list,
        // and that list is not released when this throws.
        if (g == null)
            throw new ArgumentNullException(ResourceStrings.GetStoredString(6855));
        var enumerator = g.GetEnumerator();
        try
        {
            for (; enumerator.MoveNext(); )
            {
               // The cast accepts null elements and throws InvalidCastException for non-string
               // ones. Items added earlier remain in the list.
               var item = (string)enumerator.Current;
               Add(item);
            }
        }
        finally
        {
            // A non-generic enumerator is disposed only if it implements IDisposable.
            if(enumerator is IDisposable)
            {
                ((IDisposable)enumerator).Dispose();
            }
        }
    }

    /// <summary>Creates a new list containing the elements from the source enumerable</summary>
    public NativeStringList(IEnumerable<string> g) : this() // call the default constructor
    {
        if (g == null)
            throw new ArgumentNullException(ResourceStrings.GetStoredString(6853));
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

    public string this[int index] {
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
            // A negative value wraps to a large uint in the cast passed to reserve.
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
    public void AddRange(string[] values)
    {
        for (int i = 0; i < values.Length; i++)
        {
            Add(values[i]);
        }
    }

    public void CopyTo(string[] array, int arrayIndex)
    {
        CopyRange(0, array, arrayIndex, Count);
    }

    /// <summary>Copies a range of elements from the list to the specified destination array</summary>
    /// <param name="index">Inclusive start index</param>
    /// <param name="list">Destination array</param>
    /// <param name="listIndex">Destination start index</param>
    /// <param name="count">Number of elements to copy</param>
    public void CopyRange(int index, string[] list, int listIndex, int count)
    {
        // An invalid range or a non-positive count copies nothing and raises no error. A negative
        // index is not rejected here.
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
    public string[] ToArray()
    {
        // An empty list yields a zero-length array, and CopyRange skips the copy.
        string[] array = new string[Count];
        CopyRange(0, array, 0, Count);
        return array;
    }

    IEnumerator<string> IEnumerable<string>.GetEnumerator() {
        return new NativeStringListEnumerator(this);
    }

    IEnumerator IEnumerable.GetEnumerator() {
        return new NativeStringListEnumerator(this);
    }

    public NativeStringListEnumerator GetStringEnumerator() {
        return new NativeStringListEnumerator(this);
    }

    // Type-safe enumerator
    /// <summary>
    /// Note that the IEnumerator documentation requires an InvalidOperationException to be thrown
    /// whenever the collection is modified. This has been done for changes in the size of the
    /// collection but not when one of the elements of the collection is modified as it is a bit
    /// tricky to detect unmanaged code that modifies the collection under our feet.
    /// </summary>
    public sealed class NativeStringListEnumerator : System.Collections.IEnumerator, IEnumerator<string>, IDisposable
    {
        private NativeStringList collectionRef;
        private int currentIndex;
        private object currentObject;
        private int currentSize;

        /// <summary>
        /// The size is recorded so that MoveNext can stop once the list grows or shrinks.
        /// </summary>
        public NativeStringListEnumerator(NativeStringList collection) {
            collectionRef = collection;
            currentIndex = -1;
            currentObject = null;
            currentSize = collectionRef.Count;
        }

        // Type-safe iterator Current
        public string Current {
            get {
                // Each access re-reads the element from native storage, so it is not the value
                // cached by MoveNext.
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
            // The loop stops quietly at the end or after any size change, with no exception.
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
            // The position is reset before the size check, so a throw still leaves the enumerator
            // at -1.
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
        LicensingNative.Vectorstr_Clear(swigCPtr);
    }

    /// <summary> Adds an item to the end of the list</summary>
    public void Add(string x) {
        LicensingNative.Vectorstr_Add(swigCPtr, x);
    }

    private uint size() {
        uint ret = LicensingNative.Vectorstr_size(swigCPtr);
        return ret;
    }

    private uint capacity() {
        uint ret = LicensingNative.Vectorstr_capacity(swigCPtr);
        return ret;
    }

    private void reserve(uint n) {
        LicensingNative.Vectorstr_reserve(swigCPtr, n);
    }

    /// <summary>
    /// Each read returns a new managed string from native storage, and bad indexes surface as
    /// pending exceptions.
    /// </summary>
    private string getitemcopy(int index) {
        string ret = LicensingNative.Vectorstr_getitemcopy(swigCPtr, index);
        if (LicensingNative.PendingExceptionState.IsPendingException)
            throw LicensingNative.PendingExceptionState.TakePendingException();
        return ret;
    }

    private string getitem(int index) {
        string ret = LicensingNative.Vectorstr_getitem(swigCPtr, index);
        if (LicensingNative.PendingExceptionState.IsPendingException)
            throw LicensingNative.PendingExceptionState.TakePendingException();
        return ret;
    }

    private void setitem(int index, string val) {
        LicensingNative.Vectorstr_setitem(swigCPtr, index, val);
        if (LicensingNative.PendingExceptionState.IsPendingException)
            throw LicensingNative.PendingExceptionState.TakePendingException();
    }

    /// <summary> Adds the elements of the source list to the end of the list. </summary>
    public void AppendList(NativeStringList values) {
        LicensingNative.Vectorstr_AddRange(swigCPtr, NativeStringList.getCPtr(values));
    }

    /// <summary> Returns a new list holding count elements starting at index. </summary>
    public NativeStringList GetRange(int index, int count) {
        // The caller owns and must dispose the returned list.
        NativeStringList ret = new NativeStringList(LicensingNative.Vectorstr_GetRange(swigCPtr, index, count), true);
        return ret;
    }

    /// <summary>Inserts an item at the specified index.</summary>
    public void Insert(int index, string x) {
        LicensingNative.Vectorstr_Insert(swigCPtr, index, x);
    }

    /// <summary> Range insert before the element at posistion index. Copy all elements from
    ///	source to the list at position index. </summary>
    /// <param name="index">Index to perform range insert at. </param>
    /// <param name="source">The list to copy from. </param>
    public void InsertRange(int index, NativeStringList source) {
        LicensingNative.Vectorstr_InsertRange(swigCPtr, index, NativeStringList.getCPtr(source));
    }

    /// <summary> Removes the element at the specified index. </summary>
    public void RemoveAt(int index) {
        LicensingNative.Vectorstr_RemoveAt(swigCPtr, index);
    }

    /// <summary> Removes range of element from list. </summary>
    public void RemoveRange(int index, int count) {
        LicensingNative.Vectorstr_RemoveRange(swigCPtr, index, count);
    }

    /// <summary> Creates a list containing count copies of the value. </summary>
    public static NativeStringList Repeat(string value, int count) {
        NativeStringList ret = new NativeStringList(LicensingNative.Vectorstr_Repeat(value, count), true);
        return ret;
    }

    //Reverses the order of the elements in the list.
    public void Reverse() {
        LicensingNative.Vectorstr_Reverse__SWIG_0(swigCPtr);
    }

    //Reverses the order of count elements starting at index.
    public void ReverseRange(int index, int count) {
        LicensingNative.Vectorstr_Reverse__SWIG_1(swigCPtr, index, count);
    }

    //Overwrites the elements starting at index with the elements of the source list.
    public void SetRange(int index, NativeStringList values) {
        LicensingNative.Vectorstr_SetRange(swigCPtr, index, NativeStringList.getCPtr(values));
    }

    public int IndexOf(string value) {
        int ret = LicensingNative.Vectorstr_IndexOf(swigCPtr, value);
        return ret;
    }

    public int LastIndexOf(string value) {
        int ret = LicensingNative.Vectorstr_LastIndexOf(swigCPtr, value);
        return ret;
    }

    public bool Remove(string value) {
        // Only the first occurrence is removed, using the native equality for strings.
        int index = IndexOf(value);

        if (index != -1) {
            RemoveAt(index);
            return true;
        } else {
            return false;
        }
    }

    public bool Contains(string value) {
        return IndexOf(value) != -1;
    }

    #endregion
}
