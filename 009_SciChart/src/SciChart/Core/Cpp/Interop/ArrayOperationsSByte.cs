/*
 * Wraps a native object that runs minimum, maximum, min-max and exact-match searches over ranges
 * of sbyte arrays. Native memory is owned according to the flag given at construction. Each search
 * pins the managed array, hands its address and bounds to the native call, then checks for a
 * stored native exception before it returns or writes anything further. The object stays valid
 * until Dispose or the finalizer zeroes the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Core.Cpp.Interop
{
    internal class ArrayOperationsSByte : IDisposable
    {
        private HandleRef swigCPtr;
        /// <summary>
        /// When false, the pointer is borrowed: Dispose only forgets it and leaves the native
        /// object alive.
        /// </summary>
        protected bool swigCMemOwn;
        internal ArrayOperationsSByte(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(ArrayOperationsSByte obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        /// <summary>
        /// The finalizer releases native memory if Dispose was never called; an explicit Dispose
        /// suppresses this run.
        /// </summary>
        ~ArrayOperationsSByte() {
            Dispose();
        }

        public virtual void Dispose() {
            lock(this) {
                // A zero handle means disposal already happened, which makes repeated Dispose
                // calls harmless.
                if(swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ArrayOperationsSByte(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                // Runs even when nothing was freed, so a disposed wrapper is never finalized.
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// The new native object is owned (true), so this wrapper is responsible for deleting it.
        /// </summary>
        public ArrayOperationsSByte() : this(SciChartCorePINVOKE.new_ArrayOperationsSByte(), true) {
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }

        public unsafe void Min(sbyte[] input, int startIndex, int endIndex, ref sbyte min) {
            // Pinning is needed because the array is passed as a bare address; it is released when
            // the fixed block ends, after the exception check.
            fixed (sbyte* inputPtr = input) {
                SciChartCorePINVOKE.ArrayOperationsSByte_Min__SWIG_0(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, ref min);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Adds minIndex, passed by reference, so the native side can report a position as well as
        /// the value.
        /// </summary>
        public unsafe void Min(sbyte[] input, int startIndex, int endIndex, ref sbyte min, ref int minIndex) {
            fixed (sbyte* inputPtr = input) {
                SciChartCorePINVOKE.ArrayOperationsSByte_Min__SWIG_1(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, ref min, ref minIndex);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public unsafe void Max(sbyte[] input, int startIndex, int endIndex, ref sbyte max) {
            fixed (sbyte* inputPtr = input) {
                SciChartCorePINVOKE.ArrayOperationsSByte_Max__SWIG_0(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, ref max);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public unsafe void Max(sbyte[] input, int startIndex, int endIndex, ref sbyte max, ref int maxIndex) {
            fixed (sbyte* inputPtr = input) {
                SciChartCorePINVOKE.ArrayOperationsSByte_Max__SWIG_1(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, ref max, ref maxIndex);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public unsafe void MinMax(sbyte[] input, int startIndex, int endIndex, ref sbyte min, ref sbyte max) {
            fixed (sbyte* inputPtr = input) {
                SciChartCorePINVOKE.ArrayOperationsSByte_MinMax__SWIG_0(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, ref min, ref max);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public unsafe void MinMax(sbyte[] input, int startIndex, int endIndex, MinMaxPointSearchResultSByte result) {
            fixed (sbyte* inputPtr = input) {
                SciChartCorePINVOKE.ArrayOperationsSByte_MinMax__SWIG_1(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, MinMaxPointSearchResultSByte.getCPtr(result));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        public unsafe int FindIndexExactInUnsortedData(sbyte[] input, int startIndex, int count, sbyte value) {
            fixed (sbyte* inputPtr = input) {
                int ret = SciChartCorePINVOKE.ArrayOperationsSByte_FindIndexExactInUnsortedData(swigCPtr, (IntPtr)inputPtr, startIndex, count, value);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }
        }

        /// <summary>
        /// Here the range is startIndex to endIndex, not a count as in the unsorted search; the
        /// method name states that the range is expected to be sorted.
        /// </summary>
        public unsafe int FindIndexExactInSortedData(sbyte[] input, int startIndex, int endIndex, sbyte key) {
            fixed (sbyte* inputPtr = input) {
                int ret = SciChartCorePINVOKE.ArrayOperationsSByte_FindIndexExactInSortedData(swigCPtr, (IntPtr)inputPtr, startIndex, endIndex, key);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }
        }

    }
}
