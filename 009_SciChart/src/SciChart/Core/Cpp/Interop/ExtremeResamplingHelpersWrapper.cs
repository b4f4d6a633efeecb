/*
 * Exposes static native helpers: copying an int vector into a managed array, merging index ranges
 * into a managed array, and working out the resampling mode for given arguments. Each helper
 * passes native handles or pinned array addresses and rethrows any pending native exception.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

namespace SciChart.Core.Cpp.Interop
{
    internal class ExtremeResamplingHelpersWrapper : IDisposable
    {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;
        internal ExtremeResamplingHelpersWrapper(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(ExtremeResamplingHelpersWrapper obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        /// <summary>
        /// No finalizer is declared, so disposal happens only through explicit calls; an owning
        /// wrapper throws MethodAccessException here instead of freeing native memory.
        /// </summary>
        public virtual void Dispose() {
            lock(this) {
                if(swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        swigCMemOwn = false;
                        throw new MethodAccessException("C++ destructor does not have public access");
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Only the destination's address crosses the boundary, with no length, so the caller must
        /// size the array to hold the source vector.
        /// </summary>
        public static unsafe void CopyVectorTo(IntVector source, int[] destination) {
            fixed (int* destinationPtr = destination) {
                SciChartCorePINVOKE.ExtremeResamplingHelpersWrapper_CopyVectorTo(IntVector.getCPtr(source), (IntPtr)destinationPtr);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// size1 and size2 are passed through with the vector, and the native int result is
        /// returned after the exception check.
        /// </summary>
        public static unsafe int MergeIndices(IntVector source, int size1, int size2, int[] destination) {
            fixed (int* destinationPtr = destination) {
                int ret = SciChartCorePINVOKE.ExtremeResamplingHelpersWrapper_MergeIndices(IntVector.getCPtr(source), size1, size2, (IntPtr)destinationPtr);
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }
        }

        public static ResamplingMode GetActualResampling(ResamplingArgs args) {
            // The native int is cast straight to ResamplingMode, so it must match one of that
            // enum's values.
            ResamplingMode ret = (ResamplingMode)SciChartCorePINVOKE.ExtremeResamplingHelpersWrapper_GetActualResampling(ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }
    }
}
