/*
 * Runs range minimum, maximum, combined min-max and exact-value searches over byte arrays inside a
 * native object reached through P/Invoke. The public constructor creates and owns that object.
 * Each method pins the array, passes its address with the range bounds, and rethrows any error the
 * native side left pending. Dispose, called directly or from the finalizer, deletes the native
 * object at most once, and only if this wrapper owns it.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Core.Cpp.Interop
{
    internal class ArrayOperationsByte : IDisposable
    {
        /// <summary>
        /// The HandleRef ties the pointer to this instance, so the wrapper cannot be collected and
        /// finalized while a native call holding the handle is still running.
        /// </summary>
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;
        internal ArrayOperationsByte(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(ArrayOperationsByte obj) {
            // A null wrapper becomes a zero handle, so native code gets a null pointer instead of
            // this line throwing.
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~ArrayOperationsByte() {
            Dispose();
        }

        public virtual void Dispose() {
            lock(this) {
                if(swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        // The flag is cleared before the delete call, so if the delete throws, a
                        // later Dispose will not try to delete again.
                        swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ArrayOperationsByte(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                GC.SuppressFinalize(this);
            }
        }

        public ArrayOperationsByte() : this(SciChartCorePINVOKE.new_ArrayOperationsByte(), true) {
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }

        public unsafe void Min(byte[] input, int startIndex, int endIndex, ref byte min) {
            // fixed pins the array so the garbage collector cannot move it while native code reads
            // through the raw pointer; a null or empty array gives a null pointer.
            fixed (byte* inputPtr = input) {
                SciChartCorePINVOKE.ArrayOperationsByte_Min__SWIG_0(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, ref min);
                // Native errors are stored rather than thrown across the boundary, so every call
                // must check for them and rethrow right after returning.
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public unsafe void Min(byte[] input, int startIndex, int endIndex, ref byte min, ref int minIndex) {
            fixed (byte* inputPtr = input) {
                SciChartCorePINVOKE.ArrayOperationsByte_Min__SWIG_1(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, ref min, ref minIndex);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public unsafe void Max(byte[] input, int startIndex, int endIndex, ref byte max) {
            fixed (byte* inputPtr = input) {
                SciChartCorePINVOKE.ArrayOperationsByte_Max__SWIG_0(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, ref max);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public unsafe void Max(byte[] input, int startIndex, int endIndex, ref byte max, ref int maxIndex) {
            fixed (byte* inputPtr = input) {
                SciChartCorePINVOKE.ArrayOperationsByte_Max__SWIG_1(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, ref max, ref maxIndex);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public unsafe void MinMax(byte[] input, int startIndex, int endIndex, ref byte min, ref byte max) {
            fixed (byte* inputPtr = input) {
                SciChartCorePINVOKE.ArrayOperationsByte_MinMax__SWIG_0(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, ref min, ref max);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public unsafe void MinMax(byte[] input, int startIndex, int endIndex, MinMaxPointSearchResultByte result) {
            fixed (byte* inputPtr = input) {
                // Only the result's native handle crosses the boundary; a null result becomes a
                // zero pointer through getCPtr.
                SciChartCorePINVOKE.ArrayOperationsByte_MinMax__SWIG_1(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, MinMaxPointSearchResultByte.getCPtr(result));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Unlike the other methods, this one gives the range as startIndex plus count rather than
        /// start and end indexes; the native return value is passed back unchanged.
        /// </summary>
        public unsafe int FindIndexExactInUnsortedData(byte[] input, int startIndex, int count, byte value) {
            fixed (byte* inputPtr = input) {
                int ret = SciChartCorePINVOKE.ArrayOperationsByte_FindIndexExactInUnsortedData(swigCPtr, (IntPtr)inputPtr, startIndex, count, value);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }
        }

        public unsafe int FindIndexExactInSortedData(byte[] input, int startIndex, int endIndex, byte key) {
            fixed (byte* inputPtr = input) {
                int ret = SciChartCorePINVOKE.ArrayOperationsByte_FindIndexExactInSortedData(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, key);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }
        }

    }
}
