/*
 * Wraps a native signed-byte X-values object so chart code can read points as doubles and find the
 * nearest index to a value. Instances are built from a native pointer, from an sbyte array, or
 * empty. Each member checks that the handle is live, calls the matching native function, and
 * rethrows any pending native exception. Dispose deletes the native object only when owned, clears
 * the handle, and then calls the base Dispose.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal partial class SByteXValues : XValuesProvider {
    /// <summary>
    /// Typed pointer for the native signed-byte object, used by every call in this class; it is
    /// reset to zero by Dispose.
    /// </summary>
    private HandleRef swigCPtr;

    /// <summary>
    /// The base is given the pointer upcast to the base native type together with the ownership
    /// flag, while this class keeps the original pointer.
    /// </summary>
    internal SByteXValues(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.SByteXValues_SWIGUpcast(cPtr), cMemoryOwn) {
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetHandle(SByteXValues obj) {
        // A null argument produces a zero handle, so native callers receive a null pointer.
        return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    protected override void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          // Only an owning wrapper deletes the native object; a non-owning one just drops its
          // handle.
          if (swigCMemOwn) {
              swigCMemOwn = false;
            NativeBindings.delete_SByteXValues(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// The sbyte array is turned into a native object, and this wrapper takes ownership of it;
    /// creation errors are thrown here.
    /// </summary>
    public SByteXValues(sbyte[] values) : this(CreateNativeValues(values), true) {
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }

    public SByteXValues() : this(NativeBindings.new_SByteXValues(), true) {
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }

    public override double GetDoubleValue(int index) {
        // The ownership flag is cleared by Dispose before the handle is zeroed, so reaching
        // ObjectDisposedException requires a zero handle with the flag still set.
        if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) {
                throw new ObjectDisposedException(ResourceStrings.GetString(39697));
            }
            throw new NullReferenceException();
        }
        double ret = NativeBindings.SByteXValues_GetDoubleValue(swigCPtr, index);
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return ret;
    }

    public override int FindNearestIndexBinarySearch(int startIndex, int endIndex, double valueToFind) {
        if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) {
                throw new ObjectDisposedException(ResourceStrings.GetString(39706));
            }
            throw new NullReferenceException();
        }
        // The nearest index is found in native code over the range and value given, with no range
        // checks made here.
        int ret = NativeBindings.SByteXValues_FindNearestIndexBinarySearch(swigCPtr, startIndex, endIndex, valueToFind);
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return ret;
    }

    public override int FindNearestIndexBinarySearchInFifoData(int rawStartIndex, int rawEndIndex, int inputSize, double valueToSearch) {
        if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) {
                throw new ObjectDisposedException(ResourceStrings.GetString(39687));
            }
            throw new NullReferenceException();
        }
        int ret = NativeBindings.SByteXValues_FindNearestIndexBinarySearchInFifoData(swigCPtr, rawStartIndex, rawEndIndex, inputSize, valueToSearch);
        // Native errors are recorded rather than thrown across the call boundary, so this check
        // raises them before ret is used.
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return ret;
    }
}
