/*
 * Gives managed code native range searches over ushort arrays: minimum, maximum, both together,
 * and exact-value lookups. A constructor creates or adopts a native object. Every method pins the
 * array, calls the matching native entry with the pointer and bounds, and rethrows a pending
 * native exception. Dispose then releases the object, deleting it only when owned.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Core.Cpp.Interop
{
    internal class ArrayOperationsUInt16 : IDisposable
    {
        /// <summary>
        /// Set to a zero handle after disposal; later calls pass that zero handle to native code.
        /// </summary>
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;
        /// <summary>
        /// cMemoryOwn decides whether Dispose deletes the native object or only drops the pointer.
        /// </summary>
        internal ArrayOperationsUInt16(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        /// <summary>
        /// Lets other wrappers pass this object to native calls; null maps to a zero pointer.
        /// </summary>
        internal static HandleRef getCPtr(ArrayOperationsUInt16 obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~ArrayOperationsUInt16() {
            Dispose();
        }

        public virtual void Dispose() {
            // The lock on this instance keeps Dispose and the finalizer path from freeing the same
            // native object at the same time.
            lock(this) {
                if(swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ArrayOperationsUInt16(swigCPtr);
                    }
                    // The handle is zeroed even for a borrowed pointer, so the wrapper stops
                    // referring to native memory it does not own.
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                GC.SuppressFinalize(this);
            }
        }

        public ArrayOperationsUInt16() : this(SciChartCorePINVOKE.new_ArrayOperationsUInt16(), true) {
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// min is passed by reference so the native side can write the result straight into the
        /// caller's variable.
        /// </summary>
        public unsafe void Min(ushort[] input, int startIndex, int endIndex, ref ushort min) {
            fixed (ushort* inputPtr = input) {
                SciChartCorePINVOKE.ArrayOperationsUInt16_Min__SWIG_0(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, ref min);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public unsafe void Min(ushort[] input, int startIndex, int endIndex, ref ushort min, ref int minIndex) {
            fixed (ushort* inputPtr = input) {
                SciChartCorePINVOKE.ArrayOperationsUInt16_Min__SWIG_1(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, ref min, ref minIndex);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public unsafe void Max(ushort[] input, int startIndex, int endIndex, ref ushort max) {
            fixed (ushort* inputPtr = input) {
                SciChartCorePINVOKE.ArrayOperationsUInt16_Max__SWIG_0(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, ref max);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// maxIndex comes back by reference next to max.
        /// </summary>
        public unsafe void Max(ushort[] input, int startIndex, int endIndex, ref ushort max, ref int maxIndex) {
            fixed (ushort* inputPtr = input) {
                SciChartCorePINVOKE.ArrayOperationsUInt16_Max__SWIG_1(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, ref max, ref maxIndex);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Gets both extremes in one native call instead of separate Min and Max calls.
        /// </summary>
        public unsafe void MinMax(ushort[] input, int startIndex, int endIndex, ref ushort min, ref ushort max) {
            fixed (ushort* inputPtr = input) {
                SciChartCorePINVOKE.ArrayOperationsUInt16_MinMax__SWIG_0(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, ref min, ref max);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public unsafe void MinMax(ushort[] input, int startIndex, int endIndex, MinMaxPointSearchResultUInt16 result) {
            fixed (ushort* inputPtr = input) {
                SciChartCorePINVOKE.ArrayOperationsUInt16_MinMax__SWIG_1(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, MinMaxPointSearchResultUInt16.getCPtr(result));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// count, not an end index, bounds the search; the native int is returned as is.
        /// </summary>
        public unsafe int FindIndexExactInUnsortedData(ushort[] input, int startIndex, int count, ushort value) {
            fixed (ushort* inputPtr = input) {
                int ret = SciChartCorePINVOKE.ArrayOperationsUInt16_FindIndexExactInUnsortedData(swigCPtr, (IntPtr)inputPtr, startIndex, count, value);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }
        }

        public unsafe int FindIndexExactInSortedData(ushort[] input, int startIndex, int endIndex, ushort key) {
            fixed (ushort* inputPtr = input) {
                // The result is held in ret until the pending-exception check passes, so an error
                // is raised instead of returned.
                int ret = SciChartCorePINVOKE.ArrayOperationsUInt16_FindIndexExactInSortedData(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, key);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }
        }

    }
}
