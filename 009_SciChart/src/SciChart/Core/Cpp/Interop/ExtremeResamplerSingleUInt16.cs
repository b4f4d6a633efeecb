namespace SciChart.Core.Cpp.Interop {
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Downsamples float X and ushort Y series through a native resampler and copies the chosen
    /// points into double buffers. The wrapper holds one native object through a handle and an
    /// ownership flag. Dispose releases the object once, and the finalizer falls back to Dispose.
    /// ResampleInternal chains UpdateIndices, which gives the capacity for the X and Y outputs,
    /// with Execute, which fills them. MergeXyyInternal merges two index runs and gathers X, Y and
    /// Y1 from them with CopyValuesByIndices. Native exceptions left pending are rethrown after
    /// each call.
    /// </summary>
    internal class ExtremeResamplerSingleUInt16 : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<float, ushort> , IDisposable {
        /// <summary>
        /// cMemoryOwn controls whether Dispose deletes the native object or only drops the handle.
        /// </summary>
        internal ExtremeResamplerSingleUInt16(IntPtr cPtr, bool cMemoryOwn) {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new HandleRef(this, cPtr);
        }

        /// <summary>
        /// A null wrapper becomes a zero handle, so native code sees a null pointer.
        /// </summary>
        internal static HandleRef getCPtr(SciChart.Core.Cpp.Interop.ExtremeResamplerSingleUInt16 obj) {
            return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
        }

        ~ExtremeResamplerSingleUInt16() {
            Dispose();
        }

        public virtual void Dispose() {
            lock(this) {
                // A zero handle means release already ran.
                if(swigCPtr.Handle != IntPtr.Zero) {
                    if (swigCMemOwn) {
                        // Cleared before the delete so it can never run twice.
                        swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ExtremeResamplerSingleUInt16(swigCPtr);
                    }
                    swigCPtr = new HandleRef(null, IntPtr.Zero);
                }
                // Prevents the finalizer from running Dispose again.
                GC.SuppressFinalize(this);
            }
        }

        protected bool swigCMemOwn;
        /// <summary>
        /// The native object handle, kept reachable during each native call.
        /// </summary>
        private HandleRef swigCPtr;

        /// <summary>
        /// Creates and owns a new native resampler.
        /// </summary>
        public ExtremeResamplerSingleUInt16() : this(SciChartCorePINVOKE.new_ExtremeResamplerSingleUInt16(), true) {
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }

        /// <summary>
        /// ResampleInternal uses the returned count as the output capacity.
        /// </summary>
        public unsafe int UpdateIndices(SciChart.Core.Cpp.Interop.IntVector indices, float[] xInput, ushort[] yInput, SciChart.Core.Cpp.Interop.ResamplingMode actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs args) {
          // fixed pins the arrays for the call; null or empty arrays give null pointers.
          fixed(float* xInputPtr = xInput)
          fixed(ushort* yInputPtr = yInput){
            int ret = SciChartCorePINVOKE.ExtremeResamplerSingleUInt16_UpdateIndices(swigCPtr, SciChart.Core.Cpp.Interop.IntVector.getCPtr(indices), (System.IntPtr)xInputPtr, (System.IntPtr)yInputPtr, (int)actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            return ret;
        }}

        /// <summary>
        /// Only pointers are passed, so outputs must already be long enough.
        /// </summary>
        public unsafe void Execute(float[] xInput, ushort[] yInput, double[] xOut, double[] yOut, SciChart.Core.Cpp.Interop.IntVector indicesOut, SciChart.Core.Cpp.Interop.ResamplingMode actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs args) {
          fixed(float* xInputPtr = xInput)
          fixed(ushort* yInputPtr = yInput)
          fixed(double* xOutPtr = xOut)
          fixed(double* yOutPtr = yOut){
            SciChartCorePINVOKE.ExtremeResamplerSingleUInt16_Execute(swigCPtr, (    System.IntPtr)xInputPtr, (System.IntPtr)yInputPtr, (System.IntPtr)xOutPtr, (System.IntPtr)yOutPtr, SciChart.Core.Cpp.Interop.IntVector.getCPtr(indicesOut), (int)actualResamplingMode, SciChart.Core.Cpp.Interop.ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }}

        /// <summary>
        /// Pins all seven arrays; count bounds how many indices are used.
        /// </summary>
        public static unsafe void CopyValuesByIndices(float[] xInput, ushort[] yInput, ushort[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
          fixed(float* xInputPtr = xInput)
          fixed(ushort* yInputPtr = yInput)
          fixed(ushort* y1InputPtr = y1Input)
          fixed(int* indicesPtr = indices)
          fixed(double* xOutPtr = xOut)
          fixed(double* yOutPtr = yOut)
          fixed(double* y1OutPtr = y1Out){
            SciChartCorePINVOKE.ExtremeResamplerSingleUInt16_CopyValuesByIndices((System.IntPtr)xInputPtr, (System.IntPtr)yInputPtr, (System.IntPtr)y1InputPtr, (System.IntPtr)indicesPtr, (System.IntPtr)xOutPtr, (System.IntPtr)yOutPtr, (System.IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }}

        /// <summary>
        /// The load attempt precedes any native call through this type.
        /// </summary>
        static ExtremeResamplerSingleUInt16() {
            SciChart.Core.Cpp.Interop.CoreDllLoader.TryLoadCoreLibrary();
        }

        protected override void ResampleInternal(
            SciChart.Data.Model.Values<double> resampledXValues, 
            SciChart.Data.Model.Values<double> resampledYValues, 
            SciChart.Core.Cpp.Interop.IntVector resampledIndices, 
            float[] xValues, 
            ushort[] yValues, 
            ResamplingArgs args)
        {
            // Shared by UpdateIndices and Execute so both use one mode.
            var actualResolution = SciChart.Core.Cpp.Interop.ExtremeResamplingHelpersWrapper.GetActualResampling(args);
            var reservedCapacity = UpdateIndices(resampledIndices, xValues, yValues, actualResolution, args);

            // Must come before Execute, which writes without bounds checks.
            resampledXValues.Capacity = reservedCapacity;
            resampledYValues.Capacity = reservedCapacity;

            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResolution, args);

            // Capacity 800 with 410 indices left yields Count 410.
            var newSize = resampledIndices.Count;
            resampledXValues.Count = newSize;
            resampledYValues.Count = newSize;
        }

        protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, SciChart.Core.Cpp.Interop.IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, float[] xValues, ushort[] yValues, ushort[] y1Values) {
            // MergeIndices fills Items directly.
            resampledIndices.Capacity = indices.Count;
            
            var mergedCount = SciChart.Core.Cpp.Interop.ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
            
            // 20 indices merging to 14 give each output Count 14.
            resampledIndices.Count = mergedCount;
            resampledXValues.Count = mergedCount;
            resampledYValues.Count = mergedCount;
            resampledY1Values.Count = mergedCount;

            // Gathers exactly mergedCount entries.
            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, mergedCount, inputSize, inputBaseIndex, isCategoryData);
        }
    }
}
