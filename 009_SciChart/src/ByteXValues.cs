/*
 * Wraps a native byte-typed X-values object so chart code can read its points as doubles and
 * search them by value. The object comes from an existing native pointer, from a byte array, or is
 * created empty. Every public call first checks the handle, then calls the native function with
 * it, then rethrows any error the native side left in ExceptionState. Disposal frees the native
 * object only when this wrapper owns it, and then passes control to the base class.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal partial class ByteXValues : XValuesProvider {
    /// <summary>
    /// Pointer to the native byte-values object itself, kept apart from the upcast pointer given to
    /// the base; it is reset to zero once disposed.
    /// </summary>
    private HandleRef swigCPtr;

    /// <summary>
    /// The base gets the pointer converted to its own native type, while this class keeps the
    /// original pointer for its typed calls.
    /// </summary>
    internal ByteXValues(IntPtr cPtr, bool cMemoryOwn) : base(NativeBindings.ByteXValues_SWIGUpcast(cPtr), cMemoryOwn) {
        swigCPtr = new HandleRef(this, cPtr);
    }

    internal static HandleRef GetHandle(ByteXValues obj) {
        // A null wrapper maps to a zero handle, so native code receives a null pointer instead of
        // a managed exception being raised here.
        return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
    }

    protected override void Dispose(bool disposing) {
      lock(this) {
        if (swigCPtr.Handle != IntPtr.Zero) {
          // The ownership flag is cleared before the delete, so a repeated Dispose cannot free the
          // same native object twice.
          if (swigCMemOwn) {
              swigCMemOwn = false;
            NativeBindings.delete_ByteXValues(swigCPtr);
          }
          swigCPtr = new HandleRef(null, IntPtr.Zero);
        }
        // Runs whether or not a handle was still held, so the base always gets its own release
        // step.
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// A native failure while building from the array surfaces as an exception from this
    /// constructor rather than on a later call.
    /// </summary>
    public ByteXValues(byte[] values) : this(CreateNativeValues(values), true) {
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }

    public ByteXValues() : this(NativeBindings.new_ByteXValues(), true) {
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
    }

    public override double GetDoubleValue(int index) {
        // Dispose clears the ownership flag before it zeroes the handle, so a wrapper disposed
        // here reaches the NullReferenceException branch. The ObjectDisposedException branch needs
        // a zero handle while the flag is still set.
        if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) {
                throw new ObjectDisposedException(ResourceStrings.GetString(39717));
            }
            throw new NullReferenceException();
        }
        double ret = NativeBindings.ByteXValues_GetDoubleValue(swigCPtr, index);
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return ret;
    }

    public override int FindNearestIndexBinarySearch(int startIndex, int endIndex, double valueToFind) {
        if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) {
                throw new ObjectDisposedException(ResourceStrings.GetString(39726));
            }
            throw new NullReferenceException();
        }
        int ret = NativeBindings.ByteXValues_FindNearestIndexBinarySearch(swigCPtr, startIndex, endIndex, valueToFind);
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return ret;
    }

    public override int FindNearestIndexBinarySearchInFifoData(int rawStartIndex, int rawEndIndex, int inputSize, double valueToSearch) {
        if (swigCPtr.Handle == IntPtr.Zero) {
            if (swigCMemOwn) {
                throw new ObjectDisposedException(ResourceStrings.GetString(39723));
            }
            throw new NullReferenceException();
        }
        // The raw indices and inputSize are passed to native code unchanged; nothing on this side
        // checks their range.
        int ret = NativeBindings.ByteXValues_FindNearestIndexBinarySearchInFifoData(swigCPtr, rawStartIndex, rawEndIndex, inputSize, valueToSearch);
        if (NativeBindings.ExceptionState.HasPendingException) {
            throw NativeBindings.ExceptionState.TakePendingException();
        }
        return ret;
    }
}
