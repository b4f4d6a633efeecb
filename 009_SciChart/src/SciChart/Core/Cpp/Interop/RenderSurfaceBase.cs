/*
 * Bridges the managed extreme-value resampler base to native resampling code for series with
 * UInt64 X values and UInt32, Int16, UInt16, Byte or SByte Y values, with one wrapper class per Y
 * type and the same structure in each. Each wrapper holds a native object through a HandleRef and
 * releases it in Dispose or the finalizer, and its static constructor attempts to load the core
 * native library before any native call. Resampling runs in two native passes over pinned arrays:
 * UpdateIndices fills the index vector and returns a capacity bound, then Execute writes the
 * resampled X and Y as doubles into the Values buffers. MergeXyyInternal merges two index sets and
 * copies X, Y and Y1 by the merged indices through a static native call that needs no instance.
 * After every native call, a pending native error is rethrown as a managed exception.
 */
using System;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;

namespace SciChart.Core.Cpp.Interop
{
    /// <summary>
    /// Resampler for UInt64 X and UInt32 Y. The ExtremeResamplerBase subclass supplies
    /// ResampleInternal and MergeXyyInternal, and IDisposable releases the native object this
    /// wrapper holds.
    /// </summary>
    class ExtremeResamplerUInt64UInt32 : global::SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<System.UInt64, System.UInt32>, IDisposable
    {
        /// <summary>
        /// The HandleRef ties the native address to this wrapper, so the wrapper stays reachable
        /// while a P/Invoke that uses the address is still running. It becomes a zero handle after
        /// Dispose.
        /// </summary>
        private global::System.Runtime.InteropServices.HandleRef swigCPtr;
        /// <summary>
        /// True only when this wrapper must delete the native object. Dispose clears it before
        /// deleting, so the delete happens at most once.
        /// </summary>
        protected bool swigCMemOwn;

        /// <summary>
        /// Wraps an existing native pointer. With cMemoryOwn false, the native object belongs to
        /// someone else, and Dispose only drops the handle.
        /// </summary>
        internal ExtremeResamplerUInt64UInt32(IntPtr cPtr, bool cMemoryOwn) 
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
        }

        /// <summary>
        /// Gives native calls the handle of obj. A null obj yields a zero handle, which reaches
        /// native code as a null pointer instead of raising a managed exception.
        /// </summary>
        internal static global::System.Runtime.InteropServices.HandleRef getCPtr(ExtremeResamplerUInt64UInt32 obj) 
        {
            return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero)
                                 : obj.swigCPtr;
        }

        /// <summary>
        /// Finalizer path: releases the native object when Dispose was never called.
        /// </summary>
        ~ExtremeResamplerUInt64UInt32() 
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            // Serialises Dispose calls on the same instance, so one caller at a time reads and
            // clears the ownership flag.
            lock(this) 
            {
                // A zero handle means the wrapper was already disposed or never held a pointer, so
                // a repeated Dispose skips the release.
                if (swigCPtr.Handle != global::System.IntPtr.Zero) 
                {
                    if (swigCMemOwn) 
                    {
                        // Cleared before the delete call, so no later Dispose can delete the same
                        // native object a second time.
                        swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ExtremeResamplerUInt64UInt32(swigCPtr);
                    }

                    // Reset to zero even when this wrapper does not own the object, so later
                    // native calls receive a null pointer rather than a stale address.
                    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
                }

                // Once Dispose has run, the finalizer has nothing left to release, so finalization
                // is suppressed.
                global::System.GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Creates a new native resampler and passes true, so this wrapper owns it and Dispose
        /// deletes it.
        /// </summary>
        public ExtremeResamplerUInt64UInt32() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt64UInt32(), true) 
        {
            // The native constructor reports errors through the pending-exception slot instead of
            // a return value. Checking it here raises the error from the constructor.
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) 
            {
                throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// First native pass: fills indices for the given mode and args. Its int result is what
        /// ResampleInternal uses as the capacity of the X and Y outputs.
        /// </summary>
        public unsafe int UpdateIndices(global::SciChart.Data.Numerics.PointResamplers.IntVector indices, System.UInt64[] xInput, System.UInt32[] yInput, global::SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs args) 
        {
            // fixed pins both arrays so the garbage collector cannot move them while native code
            // reads through the raw pointers. A null or empty array yields a null pointer.
            fixed (ulong * p_xInput = xInput)
            fixed (uint * p_yInput = yInput)
            {
                // The mode enum crosses the boundary as its int value. IntVector and
                // ResamplingArgs cross as their native handles.
                int ret = SciChartCorePINVOKE.ExtremeResamplerUInt64UInt32_UpdateIndices(swigCPtr, global::SciChart.Data.Numerics.PointResamplers.IntVector.getCPtr(indices), (IntPtr) p_xInput, (IntPtr) p_yInput, (int)actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs.getCPtr(args));
                // Raises any native error before the returned bound is used.
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }
        }

        /// <summary>
        /// Second native pass: writes resampled X and Y as doubles into xOut and yOut, with
        /// resampledIndices passed as indicesOut. The output arrays are raw pinned buffers, so
        /// their length must cover what the native side writes.
        /// </summary>
        public unsafe void Execute(System.UInt64[] xInput, System.UInt32[] yInput, double[] xOut, double[] yOut, global::SciChart.Data.Numerics.PointResamplers.IntVector indicesOut, global::SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs args) 
        {
            // All four arrays stay pinned for the whole call, including the two outputs the native
            // code writes into.
            fixed (ulong * p_xInput = xInput)
            fixed (uint * p_yInput = yInput)
            fixed (double * p_xOut = xOut)
            fixed (double * p_yOut = yOut)
            {
                // X values reach xOut as doubles, so UInt64 values above 2^53 cannot all be kept
                // exactly.
                SciChartCorePINVOKE.ExtremeResamplerUInt64UInt32_Execute(swigCPtr, (IntPtr) p_xInput, (IntPtr) p_yInput, (IntPtr) p_xOut, (IntPtr) p_yOut, global::SciChart.Data.Numerics.PointResamplers.IntVector.getCPtr(indicesOut), (int)actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Static native call with no instance handle. It receives pointers to the pinned inputs,
        /// the index list and the three double outputs, plus count and the base-index arguments.
        /// MergeXyyInternal calls it with count set to the merged index count.
        /// </summary>
        public unsafe static void CopyValuesByIndices(System.UInt64[] xInput, System.UInt32[] yInput, System.UInt32[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) 
        {
            // Seven arrays are pinned together. y1Input shares the Y element type uint.
            fixed (ulong * p_xInput = xInput)
            fixed (uint * p_yInput = yInput)
            fixed (uint * p_y1Input = y1Input)
            fixed (int * p_indices = indices)
            fixed (double * p_xOut = xOut)
            fixed (double * p_yOut = yOut)
            fixed (double * p_y1Out = y1Out)
            {
                 // count, inputSize, inputBaseIndex and isCategoryData pass by value; only the
                 // arrays travel as pointers.
                 SciChartCorePINVOKE.ExtremeResamplerUInt64UInt32_CopyValuesByIndices((IntPtr) p_xInput, (IntPtr) p_yInput, (IntPtr) p_y1Input, (IntPtr) p_indices, (IntPtr) p_xOut, (IntPtr) p_yOut, (IntPtr) p_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
                 if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// The static constructor runs once, before the first instance or static member is used, so
        /// the core library load is attempted before any P/Invoke in this class.
        /// </summary>
        static ExtremeResamplerUInt64UInt32() 
        {
            CoreDllLoader.TryLoadCoreLibrary();
        }

        /// <summary>
        /// Resamples in steps whose order matters: choose the mode, fill indices and get the output
        /// bound, size the outputs, write them, then publish the count.
        /// </summary>
        protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, ulong[] xValues, uint[] yValues, ResamplingArgs args) 
        {
            // The mode is derived from args once, and the same value goes to both native passes so
            // they agree.
            ResamplingMode actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

            // Example: if UpdateIndices returns 400, both output buffers get capacity 400 before
            // Execute writes into them.
            int maxCount = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);

            // Capacity must be set before Execute, because Execute writes straight into the Items
            // arrays through pinned pointers.
            resampledXValues.Capacity = maxCount;
            resampledYValues.Capacity = maxCount;

            // resampledIndices goes in as indicesOut, the same vector UpdateIndices filled.
            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);
                                                            
            // The final point count comes from the index vector after Execute, not from maxCount.
            // With maxCount 400 and 250 indices left, both outputs report 250.
            int resultCount = resampledIndices.Count;
            
            resampledXValues.Count = resultCount;
            resampledYValues.Count = resultCount;
        }

        /// <summary>
        /// Merges two index sets for an X/Y/Y1 series and then copies the matching values. xySize
        /// and xy1Size go to MergeIndices; inputSize, inputBaseIndex and isCategoryData go to the
        /// copy.
        /// </summary>
        protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, ulong[] xValues, uint[] yValues, uint[] y1Values) 
        {
            // Capacity comes from indices.Count before MergeIndices writes the merged indices
            // directly into Items.
            resampledIndices.Capacity = indices.Count;

            // Returns how many merged indices were written. For example, 300 input indices merging
            // to 280 give a resultCount of 280.
            int resultCount = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);

            // All four Values report the same count, so X, Y, Y1 and the indices stay aligned
            // position by position.
            resampledIndices.Count = resultCount;
            resampledXValues.Count = resultCount;
            resampledYValues.Count = resultCount;
            resampledY1Values.Count = resultCount;

            // Copies resultCount entries by the merged indices just written, with the X, Y and Y1
            // Items arrays passed as raw output pointers.
            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, resultCount, inputSize, inputBaseIndex, isCategoryData);   
        }
    }

    /// <summary>
    /// Same wrapper shape for UInt64 X with signed 16-bit Y. Negative Y values convert to double
    /// exactly in the outputs.
    /// </summary>
    class ExtremeResamplerUInt64Int16 : global::SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<System.UInt64, System.Int16>, IDisposable
    {
        /// <summary>
        /// Native address held with this wrapper as owner; zeroed after disposal.
        /// </summary>
        private global::System.Runtime.InteropServices.HandleRef swigCPtr;
        /// <summary>
        /// Only an owning wrapper deletes the native Int16 resampler.
        /// </summary>
        protected bool swigCMemOwn;

        internal ExtremeResamplerUInt64Int16(IntPtr cPtr, bool cMemoryOwn) 
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
        }

        /// <summary>
        /// A null argument maps to a zero handle rather than throwing.
        /// </summary>
        internal static global::System.Runtime.InteropServices.HandleRef getCPtr(ExtremeResamplerUInt64Int16 obj) 
        {
            return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero)
                                 : obj.swigCPtr;
        }

        /// <summary>
        /// Runs Dispose when the wrapper becomes unreachable without an explicit Dispose.
        /// </summary>
        ~ExtremeResamplerUInt64Int16() 
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            lock(this) 
            {
                if (swigCPtr.Handle != global::System.IntPtr.Zero) 
                {
                    if (swigCMemOwn) 
                    {
                        // The flag is cleared first, so delete_ExtremeResamplerUInt64Int16 runs
                        // once per native object.
                        swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ExtremeResamplerUInt64Int16(swigCPtr);
                    }

                    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
                }

                global::System.GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Owning constructor. A native creation error surfaces here as an exception.
        /// </summary>
        public ExtremeResamplerUInt64Int16() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt64Int16(), true) 
        {
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) 
            {
                throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Fills indices and returns the capacity bound for the outputs of Execute, with the Y
        /// array pinned as short.
        /// </summary>
        public unsafe int UpdateIndices(global::SciChart.Data.Numerics.PointResamplers.IntVector indices, System.UInt64[] xInput, System.Int16[] yInput, global::SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs args) 
        {
            fixed (ulong * p_xInput = xInput)
            fixed (short * p_yInput = yInput)
            {
                int ret = SciChartCorePINVOKE.ExtremeResamplerUInt64Int16_UpdateIndices(swigCPtr, global::SciChart.Data.Numerics.PointResamplers.IntVector.getCPtr(indices), (IntPtr) p_xInput, (IntPtr) p_yInput, (int)actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }
        }

        /// <summary>
        /// Writes double X and Y for the selected points. The caller sizes xOut and yOut first.
        /// </summary>
        public unsafe void Execute(System.UInt64[] xInput, System.Int16[] yInput, double[] xOut, double[] yOut, global::SciChart.Data.Numerics.PointResamplers.IntVector indicesOut, global::SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs args) 
        {
            fixed (ulong * p_xInput = xInput)
            fixed (short * p_yInput = yInput)
            fixed (double * p_xOut = xOut)
            fixed (double * p_yOut = yOut)
            {
                SciChartCorePINVOKE.ExtremeResamplerUInt64Int16_Execute(swigCPtr, (IntPtr) p_xInput, (IntPtr) p_yInput, (IntPtr) p_xOut, (IntPtr) p_yOut, global::SciChart.Data.Numerics.PointResamplers.IntVector.getCPtr(indicesOut), (int)actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Both Y and Y1 are short arrays here and are widened to doubles in the outputs.
        /// </summary>
        public unsafe static void CopyValuesByIndices(System.UInt64[] xInput, System.Int16[] yInput, System.Int16[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) 
        {
            fixed (ulong * p_xInput = xInput)
            fixed (short * p_yInput = yInput)
            fixed (short * p_y1Input = y1Input)
            fixed (int * p_indices = indices)
            fixed (double * p_xOut = xOut)
            fixed (double * p_yOut = yOut)
            fixed (double * p_y1Out = y1Out)
            {
                 SciChartCorePINVOKE.ExtremeResamplerUInt64Int16_CopyValuesByIndices((IntPtr) p_xInput, (IntPtr) p_yInput, (IntPtr) p_y1Input, (IntPtr) p_indices, (IntPtr) p_xOut, (IntPtr) p_yOut, (IntPtr) p_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
                 if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Attempts to load the core library once, before this class makes its first native call.
        /// </summary>
        static ExtremeResamplerUInt64Int16() 
        {
            CoreDllLoader.TryLoadCoreLibrary();
        }

        /// <summary>
        /// Same order as the UInt32 wrapper: mode, UpdateIndices bound, capacities, Execute, then
        /// counts taken from resampledIndices.
        /// </summary>
        protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, ulong[] xValues, short[] yValues, ResamplingArgs args) 
        {
            ResamplingMode actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

            // maxCount is only a capacity. The published count comes later from the index vector.
            int maxCount = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);

            resampledXValues.Capacity = maxCount;
            resampledYValues.Capacity = maxCount;

            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);
                                                            
            // Read after Execute, so the count reflects the index vector as Execute left it.
            int resultCount = resampledIndices.Count;
            
            resampledXValues.Count = resultCount;
            resampledYValues.Count = resultCount;
        }

        /// <summary>
        /// Merge path for Int16 Y and Y1. The merged indices are written before any value is
        /// copied.
        /// </summary>
        protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, ulong[] xValues, short[] yValues, short[] y1Values) 
        {
            resampledIndices.Capacity = indices.Count;

            // MergeIndices writes into resampledIndices.Items, which was sized to indices.Count
            // just above.
            int resultCount = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);

            resampledIndices.Count = resultCount;
            resampledXValues.Count = resultCount;
            resampledYValues.Count = resultCount;
            resampledY1Values.Count = resultCount;

            // The copy uses the same resultCount that all four Values now report.
            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, resultCount, inputSize, inputBaseIndex, isCategoryData);   
        }
    }

    /// <summary>
    /// Wrapper for UInt64 X and UInt16 Y, structured like the UInt32 and Int16 wrappers.
    /// </summary>
    class ExtremeResamplerUInt64UInt16 : global::SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<System.UInt64, System.UInt16>, IDisposable
    {
        /// <summary>
        /// Pairs the native address with this wrapper; zero once disposed.
        /// </summary>
        private global::System.Runtime.InteropServices.HandleRef swigCPtr;
        /// <summary>
        /// Decides whether Dispose deletes the native object or only forgets it.
        /// </summary>
        protected bool swigCMemOwn;

        internal ExtremeResamplerUInt64UInt16(IntPtr cPtr, bool cMemoryOwn) 
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
        }

        /// <summary>
        /// Returns the stored handle, or a zero handle for a null wrapper.
        /// </summary>
        internal static global::System.Runtime.InteropServices.HandleRef getCPtr(ExtremeResamplerUInt64UInt16 obj) 
        {
            return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero)
                                 : obj.swigCPtr;
        }

        ~ExtremeResamplerUInt64UInt16() 
        {
            Dispose();
        }

        /// <summary>
        /// After the first call the handle is zero, so later calls release nothing.
        /// </summary>
        public virtual void Dispose()
        {
            lock(this) 
            {
                if (swigCPtr.Handle != global::System.IntPtr.Zero) 
                {
                    if (swigCMemOwn) 
                    {
                        swigCMemOwn = false;
                        // Reached only while this wrapper still owns the native object.
                        SciChartCorePINVOKE.delete_ExtremeResamplerUInt64UInt16(swigCPtr);
                    }

                    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
                }

                global::System.GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Creates a native UInt64/UInt16 resampler and takes ownership of it.
        /// </summary>
        public ExtremeResamplerUInt64UInt16() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt64UInt16(), true) 
        {
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) 
            {
                throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Pins the ushort Y array for the first pass, which returns the output bound.
        /// </summary>
        public unsafe int UpdateIndices(global::SciChart.Data.Numerics.PointResamplers.IntVector indices, System.UInt64[] xInput, System.UInt16[] yInput, global::SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs args) 
        {
            fixed (ulong * p_xInput = xInput)
            fixed (ushort * p_yInput = yInput)
            {
                int ret = SciChartCorePINVOKE.ExtremeResamplerUInt64UInt16_UpdateIndices(swigCPtr, global::SciChart.Data.Numerics.PointResamplers.IntVector.getCPtr(indices), (IntPtr) p_xInput, (IntPtr) p_yInput, (int)actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }
        }

        /// <summary>
        /// The output arrays are pinned alongside the inputs for the write pass.
        /// </summary>
        public unsafe void Execute(System.UInt64[] xInput, System.UInt16[] yInput, double[] xOut, double[] yOut, global::SciChart.Data.Numerics.PointResamplers.IntVector indicesOut, global::SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs args) 
        {
            fixed (ulong * p_xInput = xInput)
            fixed (ushort * p_yInput = yInput)
            fixed (double * p_xOut = xOut)
            fixed (double * p_yOut = yOut)
            {
                SciChartCorePINVOKE.ExtremeResamplerUInt64UInt16_Execute(swigCPtr, (IntPtr) p_xInput, (IntPtr) p_yInput, (IntPtr) p_xOut, (IntPtr) p_yOut, global::SciChart.Data.Numerics.PointResamplers.IntVector.getCPtr(indicesOut), (int)actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Static copy for UInt16 Y and Y1 into double outputs; no native instance is involved.
        /// </summary>
        public unsafe static void CopyValuesByIndices(System.UInt64[] xInput, System.UInt16[] yInput, System.UInt16[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) 
        {
            fixed (ulong * p_xInput = xInput)
            fixed (ushort * p_yInput = yInput)
            fixed (ushort * p_y1Input = y1Input)
            fixed (int * p_indices = indices)
            fixed (double * p_xOut = xOut)
            fixed (double * p_yOut = yOut)
            fixed (double * p_y1Out = y1Out)
            {
                 SciChartCorePINVOKE.ExtremeResamplerUInt64UInt16_CopyValuesByIndices((IntPtr) p_xInput, (IntPtr) p_yInput, (IntPtr) p_y1Input, (IntPtr) p_indices, (IntPtr) p_xOut, (IntPtr) p_yOut, (IntPtr) p_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
                 if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// The library load attempt is tied to the first use of this type.
        /// </summary>
        static ExtremeResamplerUInt64UInt16() 
        {
            CoreDllLoader.TryLoadCoreLibrary();
        }

        /// <summary>
        /// Capacities are raised to the UpdateIndices bound before Execute, then Count is set to
        /// the number of indices left.
        /// </summary>
        protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, ulong[] xValues, ushort[] yValues, ResamplingArgs args) 
        {
            ResamplingMode actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

            int maxCount = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);

            resampledXValues.Capacity = maxCount;
            resampledYValues.Capacity = maxCount;

            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);
                                                            
            int resultCount = resampledIndices.Count;
            
            resampledXValues.Count = resultCount;
            resampledYValues.Count = resultCount;
        }

        /// <summary>
        /// Sets capacity from indices.Count, merges, sets the four counts, then copies by the
        /// merged indices.
        /// </summary>
        protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, ulong[] xValues, ushort[] yValues, ushort[] y1Values) 
        {
            resampledIndices.Capacity = indices.Count;

            int resultCount = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);

            resampledIndices.Count = resultCount;
            resampledXValues.Count = resultCount;
            resampledYValues.Count = resultCount;
            resampledY1Values.Count = resultCount;

            // resultCount tells the native copy how many merged indices to use.
            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, resultCount, inputSize, inputBaseIndex, isCategoryData);   
        }
    }

    /// <summary>
    /// Wrapper for UInt64 X and Byte Y. Y values from 0 to 255 become doubles in the outputs.
    /// </summary>
    class ExtremeResamplerUInt64Byte : global::SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<System.UInt64, System.Byte>, IDisposable
    {
        /// <summary>
        /// Native handle owned by this wrapper; replaced with a zero handle on Dispose.
        /// </summary>
        private global::System.Runtime.InteropServices.HandleRef swigCPtr;
        /// <summary>
        /// Ownership flag that guards the single native delete.
        /// </summary>
        protected bool swigCMemOwn;

        internal ExtremeResamplerUInt64Byte(IntPtr cPtr, bool cMemoryOwn) 
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
        }

        /// <summary>
        /// A zero handle stands in for a null wrapper on the native side.
        /// </summary>
        internal static global::System.Runtime.InteropServices.HandleRef getCPtr(ExtremeResamplerUInt64Byte obj) 
        {
            return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero)
                                 : obj.swigCPtr;
        }

        /// <summary>
        /// Releases the native object if the wrapper is collected without Dispose.
        /// </summary>
        ~ExtremeResamplerUInt64Byte() 
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            lock(this) 
            {
                // The zero-handle check skips the release for wrappers already disposed.
                if (swigCPtr.Handle != global::System.IntPtr.Zero) 
                {
                    if (swigCMemOwn) 
                    {
                        swigCMemOwn = false;
                        SciChartCorePINVOKE.delete_ExtremeResamplerUInt64Byte(swigCPtr);
                    }

                    // The handle is dropped whether or not this wrapper owned the object.
                    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
                }

                global::System.GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// The native constructor result is owned here; errors are raised before the object is
        /// returned.
        /// </summary>
        public ExtremeResamplerUInt64Byte() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt64Byte(), true) 
        {
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) 
            {
                throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Pins the byte Y array and returns the capacity that the outputs need.
        /// </summary>
        public unsafe int UpdateIndices(global::SciChart.Data.Numerics.PointResamplers.IntVector indices, System.UInt64[] xInput, System.Byte[] yInput, global::SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs args) 
        {
            fixed (ulong * p_xInput = xInput)
            fixed (byte * p_yInput = yInput)
            {
                int ret = SciChartCorePINVOKE.ExtremeResamplerUInt64Byte_UpdateIndices(swigCPtr, global::SciChart.Data.Numerics.PointResamplers.IntVector.getCPtr(indices), (IntPtr) p_xInput, (IntPtr) p_yInput, (int)actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }
        }

        /// <summary>
        /// Writes into the caller-sized double buffers and the index vector.
        /// </summary>
        public unsafe void Execute(System.UInt64[] xInput, System.Byte[] yInput, double[] xOut, double[] yOut, global::SciChart.Data.Numerics.PointResamplers.IntVector indicesOut, global::SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs args) 
        {
            fixed (ulong * p_xInput = xInput)
            fixed (byte * p_yInput = yInput)
            fixed (double * p_xOut = xOut)
            fixed (double * p_yOut = yOut)
            {
                SciChartCorePINVOKE.ExtremeResamplerUInt64Byte_Execute(swigCPtr, (IntPtr) p_xInput, (IntPtr) p_yInput, (IntPtr) p_xOut, (IntPtr) p_yOut, global::SciChart.Data.Numerics.PointResamplers.IntVector.getCPtr(indicesOut), (int)actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Static gather for Byte Y and Y1, driven by the index array and count.
        /// </summary>
        public unsafe static void CopyValuesByIndices(System.UInt64[] xInput, System.Byte[] yInput, System.Byte[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) 
        {
            fixed (ulong * p_xInput = xInput)
            fixed (byte * p_yInput = yInput)
            fixed (byte * p_y1Input = y1Input)
            fixed (int * p_indices = indices)
            fixed (double * p_xOut = xOut)
            fixed (double * p_yOut = yOut)
            fixed (double * p_y1Out = y1Out)
            {
                 SciChartCorePINVOKE.ExtremeResamplerUInt64Byte_CopyValuesByIndices((IntPtr) p_xInput, (IntPtr) p_yInput, (IntPtr) p_y1Input, (IntPtr) p_indices, (IntPtr) p_xOut, (IntPtr) p_yOut, (IntPtr) p_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
                 if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Runs before the first native call made by this class.
        /// </summary>
        static ExtremeResamplerUInt64Byte() 
        {
            CoreDllLoader.TryLoadCoreLibrary();
        }

        /// <summary>
        /// Uses one resolved mode for both passes, then trims the outputs to the index count.
        /// </summary>
        protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, ulong[] xValues, byte[] yValues, ResamplingArgs args) 
        {
            ResamplingMode actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

            int maxCount = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);

            // Sized before Execute writes into Items through a pinned pointer.
            resampledXValues.Capacity = maxCount;
            resampledYValues.Capacity = maxCount;

            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);
                                                            
            int resultCount = resampledIndices.Count;
            
            resampledXValues.Count = resultCount;
            resampledYValues.Count = resultCount;
        }

        /// <summary>
        /// Merge path for Byte Y and Y1. The index merge comes first, then the value copy.
        /// </summary>
        protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, ulong[] xValues, byte[] yValues, byte[] y1Values) 
        {
            resampledIndices.Capacity = indices.Count;

            // Writes the merged indices straight into the Items array sized just above.
            int resultCount = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);

            resampledIndices.Count = resultCount;
            resampledXValues.Count = resultCount;
            resampledYValues.Count = resultCount;
            resampledY1Values.Count = resultCount;

            // Fills X, Y and Y1 for the resultCount merged positions.
            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, resultCount, inputSize, inputBaseIndex, isCategoryData);   
        }
    }

    /// <summary>
    /// Wrapper for UInt64 X and SByte Y. Values from -128 to 127 convert to double exactly.
    /// </summary>
    class ExtremeResamplerUInt64SByte : global::SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<System.UInt64, System.SByte>, IDisposable
    {
        /// <summary>
        /// Native address for this wrapper; becomes zero after Dispose.
        /// </summary>
        private global::System.Runtime.InteropServices.HandleRef swigCPtr;
        /// <summary>
        /// Set only for wrappers that created or were handed ownership of the native object.
        /// </summary>
        protected bool swigCMemOwn;

        internal ExtremeResamplerUInt64SByte(IntPtr cPtr, bool cMemoryOwn) 
        {
            swigCMemOwn = cMemoryOwn;
            swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
        }

        /// <summary>
        /// Returns a zero handle for null, so native code sees a null pointer.
        /// </summary>
        internal static global::System.Runtime.InteropServices.HandleRef getCPtr(ExtremeResamplerUInt64SByte obj) 
        {
            return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero)
                                 : obj.swigCPtr;
        }

        /// <summary>
        /// The finalizer delegates to Dispose, which does nothing if the handle is already zero.
        /// </summary>
        ~ExtremeResamplerUInt64SByte() 
        {
            Dispose();
        }

        public virtual void Dispose()
        {
            lock(this) 
            {
                if (swigCPtr.Handle != global::System.IntPtr.Zero) 
                {
                    if (swigCMemOwn) 
                    {
                        swigCMemOwn = false;
                        // Clearing the flag first ensures a later Dispose cannot reach this
                        // delete.
                        SciChartCorePINVOKE.delete_ExtremeResamplerUInt64SByte(swigCPtr);
                    }

                    swigCPtr = new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero);
                }

                global::System.GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Creates and owns a native UInt64/SByte resampler; creation errors throw here.
        /// </summary>
        public ExtremeResamplerUInt64SByte() : this(SciChartCorePINVOKE.new_ExtremeResamplerUInt64SByte(), true) 
        {
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) 
            {
                throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Pins the sbyte Y array for the indexing pass and returns the output bound.
        /// </summary>
        public unsafe int UpdateIndices(global::SciChart.Data.Numerics.PointResamplers.IntVector indices, System.UInt64[] xInput, System.SByte[] yInput, global::SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs args) 
        {
            fixed (ulong * p_xInput = xInput)
            fixed (sbyte * p_yInput = yInput)
            {
                int ret = SciChartCorePINVOKE.ExtremeResamplerUInt64SByte_UpdateIndices(swigCPtr, global::SciChart.Data.Numerics.PointResamplers.IntVector.getCPtr(indices), (IntPtr) p_xInput, (IntPtr) p_yInput, (int)actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                return ret;
            }
        }

        /// <summary>
        /// The native side writes the doubles directly into xOut and yOut while they are pinned.
        /// </summary>
        public unsafe void Execute(System.UInt64[] xInput, System.SByte[] yInput, double[] xOut, double[] yOut, global::SciChart.Data.Numerics.PointResamplers.IntVector indicesOut, global::SciChart.Data.Numerics.PointResamplers.ResamplingMode actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs args) 
        {
            fixed (ulong * p_xInput = xInput)
            fixed (sbyte * p_yInput = yInput)
            fixed (double * p_xOut = xOut)
            fixed (double * p_yOut = yOut)
            {
                SciChartCorePINVOKE.ExtremeResamplerUInt64SByte_Execute(swigCPtr, (IntPtr) p_xInput, (IntPtr) p_yInput, (IntPtr) p_xOut, (IntPtr) p_yOut, global::SciChart.Data.Numerics.PointResamplers.IntVector.getCPtr(indicesOut), (int)actualResamplingMode, global::SciChart.Data.Numerics.PointResamplers.ResamplingArgs.getCPtr(args));
                if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Static copy for SByte Y and Y1; works without a native instance.
        /// </summary>
        public unsafe static void CopyValuesByIndices(System.UInt64[] xInput, System.SByte[] yInput, System.SByte[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) 
        {
            fixed (ulong * p_xInput = xInput)
            fixed (sbyte * p_yInput = yInput)
            fixed (sbyte * p_y1Input = y1Input)
            fixed (int * p_indices = indices)
            fixed (double * p_xOut = xOut)
            fixed (double * p_yOut = yOut)
            fixed (double * p_y1Out = y1Out)
            {
                 SciChartCorePINVOKE.ExtremeResamplerUInt64SByte_CopyValuesByIndices((IntPtr) p_xInput, (IntPtr) p_yInput, (IntPtr) p_y1Input, (IntPtr) p_indices, (IntPtr) p_xOut, (IntPtr) p_yOut, (IntPtr) p_y1Out, count, inputSize, inputBaseIndex, isCategoryData);
                 if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
        }

        /// <summary>
        /// Attempts to load the core library before the first native call through this type.
        /// </summary>
        static ExtremeResamplerUInt64SByte() 
        {
            CoreDllLoader.TryLoadCoreLibrary();
        }

        /// <summary>
        /// The same sequence as the other wrappers: resolve the mode, bound, size, execute, then
        /// count from the indices.
        /// </summary>
        protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, ulong[] xValues, sbyte[] yValues, ResamplingArgs args) 
        {
            ResamplingMode actualResampling = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

            int maxCount = UpdateIndices(resampledIndices, xValues, yValues, actualResampling, args);

            resampledXValues.Capacity = maxCount;
            resampledYValues.Capacity = maxCount;

            // Must follow the capacity changes above, because the native write uses the Items
            // arrays as they stand.
            Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResampling, args);
                                                            
            int resultCount = resampledIndices.Count;
            
            resampledXValues.Count = resultCount;
            resampledYValues.Count = resultCount;
        }

        /// <summary>
        /// The index merge writes into resampledIndices first; the value copy then reads those
        /// indices.
        /// </summary>
        protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, ulong[] xValues, sbyte[] yValues, sbyte[] y1Values) 
        {
            resampledIndices.Capacity = indices.Count;

            // The returned count becomes the length of all four outputs.
            int resultCount = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);

            resampledIndices.Count = resultCount;
            resampledXValues.Count = resultCount;
            resampledYValues.Count = resultCount;
            resampledY1Values.Count = resultCount;

            // Copies values for the resultCount merged positions into the X, Y and Y1 buffers.
            CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, resultCount, inputSize, inputBaseIndex, isCategoryData);   
        }
    }
}
