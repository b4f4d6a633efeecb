/*
 * Wraps a native resampler object that takes int X values and sbyte Y values and emits doubles.
 * First, ResampleInternal resolves the mode and obtains a point count from UpdateIndices. It then
 * raises both output capacities to that count, runs Execute, and takes the final counts from the
 * index vector. MergeXyyInternal merges two index runs and copies X, Y and Y1 values via the
 * static CopyValuesByIndices. The static constructor loads the core library before any native
 * call.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Data.Model;

namespace SciChart.Core.Cpp.Interop {
internal class ExtremeResamplerInt32SByte : ExtremeResamplerBase<int, sbyte>, IDisposable {
  /// <summary>
  /// Handle to the native object. Wrapping it in a HandleRef with this object keeps the wrapper
  /// alive for the duration of each native call that uses it.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Marks whether this wrapper deletes the native object. Dispose sets it false before deleting,
  /// so the delete runs no more than once.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerInt32SByte(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerInt32SByte obj) {
    // For a null wrapper this returns a zero handle, which native code sees as a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerInt32SByte() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock prevents the finalizer and other callers from disposing concurrently. Dropping
    // ownership before the delete and zeroing the handle after it turns repeated calls into
    // no-ops. A wrapper that does not own the object simply forgets the pointer.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerInt32SByte(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Constructs a native resampler owned by this wrapper. A pending native error is rethrown here
  /// as a managed exception.
  /// </summary>
  public ExtremeResamplerInt32SByte() : this(SciChartCorePINVOKE.new_ExtremeResamplerInt32SByte(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  public unsafe int UpdateIndices(IntVector indices, int[] xInput, sbyte[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    // fixed pins both arrays, so the garbage collector cannot relocate them while native code
    // reads through the pointers; a null or empty array arrives as a null pointer.
    // ResampleInternal uses the returned count to size the outputs.
    fixed (int* xInputPtr = xInput) {
      fixed (sbyte* yInputPtr = yInput) {
        int ret = SciChartCorePINVOKE.ExtremeResamplerInt32SByte_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInputPtr, (IntPtr)yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }
    }
  }

  /// <summary>
  /// Native code writes directly into xOut and yOut, and their lengths are not passed. Both arrays
  /// must be allocated large enough in advance, which ResampleInternal does through Capacity.
  /// </summary>
  public unsafe void Execute(int[] xInput, sbyte[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (int* xInputPtr = xInput) {
      fixed (sbyte* yInputPtr = yInput) {
        fixed (double* xOutPtr = xOut) {
          fixed (double* yOutPtr = yOut) {
            SciChartCorePINVOKE.ExtremeResamplerInt32SByte_Execute(swigCPtr, (IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          }
        }
      }
    }
  }

  /// <summary>
  /// Static, so it works without a native resampler instance. It pins all seven arrays and hands
  /// them over with count, inputSize, inputBaseIndex and isCategoryData; MergeXyyInternal provides
  /// the merged indices and output lists sized to count.
  /// </summary>
  public static unsafe void CopyValuesByIndices(int[] xInput, sbyte[] yInput, sbyte[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (int* xInputPtr = xInput) {
      fixed (sbyte* yInputPtr = yInput) {
        fixed (sbyte* y1InputPtr = y1Input) {
          fixed (int* indicesPtr = indices) {
            fixed (double* xOutPtr = xOut) {
              fixed (double* yOutPtr = yOut) {
                fixed (double* y1OutPtr = y1Out) {
                  SciChartCorePINVOKE.ExtremeResamplerInt32SByte_CopyValuesByIndices((IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)y1InputPtr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
                  if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                }
              }
            }
          }
        }
      }
    }
  }

    /// <summary>
    /// Executes once before the type is first used, so the core library is present before any
    /// constructor or static native call.
    /// </summary>
    static ExtremeResamplerInt32SByte()
    {
        CoreDllLoader.TryLoadCoreLibrary();
    }

    protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues,
        IntVector resampledIndices, int[] xValues, sbyte[] yValues, ResamplingArgs args)
    {
        // UpdateIndices and Execute both receive this resolved mode, so they work under the same
        // mode.
        var actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

        int count = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);

        // Capacity is raised before Execute because native code writes straight into Items. If
        // UpdateIndices returns 64, both buffers are grown to take 64 points before the write.
        resampledXValues.Capacity = count;
        resampledYValues.Capacity = count;

        Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices,
            actualResamplingMode, args);

        // The final counts come from the index vector after Execute, not from count. For example,
        // if 60 indices remain, both series report 60 points.
        int newCount = resampledIndices.Count;
        resampledXValues.Count = newCount;
        resampledYValues.Count = newCount;
    }

    protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues,
        Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size,
        int inputSize, int inputBaseIndex, bool isCategoryData, int[] xValues, sbyte[] yValues, sbyte[] y1Values)
    {
        // Grows the index buffer to the incoming index count so that MergeIndices can write into
        // Items.
        resampledIndices.Capacity = indices.Count;

        int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);

        // Giving all four lists the merged count before the copy keeps the indices and the three
        // value series the same length.
        resampledIndices.Count = count;
        resampledXValues.Count = count;
        resampledYValues.Count = count;
        resampledY1Values.Count = count;

        CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items,
            resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
    }
}

}
