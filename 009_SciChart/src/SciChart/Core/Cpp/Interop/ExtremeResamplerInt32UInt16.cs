/*
 * Wraps a native resampler object that takes int X values and ushort Y values and yields doubles.
 * ResampleInternal resolves the resampling mode, gets a point count from UpdateIndices, and raises
 * both output capacities to it. It then calls Execute and reads the output counts back from the
 * index vector. MergeXyyInternal merges two index runs and fills X, Y and Y1 outputs through the
 * static CopyValuesByIndices. The static constructor loads the core library before any native
 * call.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Data.Model;

namespace SciChart.Core.Cpp.Interop {
internal class ExtremeResamplerInt32UInt16 : ExtremeResamplerBase<int, ushort>, IDisposable {
  /// <summary>
  /// Native object pointer. Holding it in a HandleRef with this wrapper prevents the wrapper from
  /// being collected while a native call that uses it is in progress.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// Indicates that this wrapper owns the native object and must delete it. Dispose clears the flag
  /// before deleting, so the delete happens at most once.
  /// </summary>
  protected bool swigCMemOwn;

  internal ExtremeResamplerInt32UInt16(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerInt32UInt16 obj) {
    // A null argument produces a zero handle, which native code receives as a null pointer.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerInt32UInt16() {
    Dispose();
  }

  public virtual void Dispose() {
    // The lock keeps the finalizer and explicit Dispose calls from overlapping. Ownership is
    // cleared before the delete and the handle is reset to zero afterwards, so any later call does
    // nothing. When the wrapper does not own the object, it only forgets the pointer.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerInt32UInt16(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Makes a native resampler that this wrapper owns. A native error left pending is thrown here as
  /// a managed exception.
  /// </summary>
  public ExtremeResamplerInt32UInt16() : this(SciChartCorePINVOKE.new_ExtremeResamplerInt32UInt16(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  public unsafe int UpdateIndices(IntVector indices, int[] xInput, ushort[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    // fixed pins both arrays so the garbage collector cannot move them during the native read; a
    // null or empty array is passed as a null pointer. The returned count is what ResampleInternal
    // uses to size the output buffers.
    fixed (int* xInputPtr = xInput) {
      fixed (ushort* yInputPtr = yInput) {
        int ret = SciChartCorePINVOKE.ExtremeResamplerInt32UInt16_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInputPtr, (IntPtr)yInputPtr, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
        if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        return ret;
      }
    }
  }

  /// <summary>
  /// Native code fills xOut and yOut through raw pointers, and no length goes with them. Both
  /// arrays must already be big enough, which ResampleInternal guarantees by setting Capacity
  /// first.
  /// </summary>
  public unsafe void Execute(int[] xInput, ushort[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    fixed (int* xInputPtr = xInput) {
      fixed (ushort* yInputPtr = yInput) {
        fixed (double* xOutPtr = xOut) {
          fixed (double* yOutPtr = yOut) {
            SciChartCorePINVOKE.ExtremeResamplerInt32UInt16_Execute(swigCPtr, (IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
            if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
          }
        }
      }
    }
  }

  /// <summary>
  /// Static, so it needs no native resampler instance. It pins seven arrays and passes them with
  /// count, inputSize, inputBaseIndex and isCategoryData; MergeXyyInternal gives it the merged
  /// indices and output lists sized to count.
  /// </summary>
  public static unsafe void CopyValuesByIndices(int[] xInput, ushort[] yInput, ushort[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (int* xInputPtr = xInput) {
      fixed (ushort* yInputPtr = yInput) {
        fixed (ushort* y1InputPtr = y1Input) {
          fixed (int* indicesPtr = indices) {
            fixed (double* xOutPtr = xOut) {
              fixed (double* yOutPtr = yOut) {
                fixed (double* y1OutPtr = y1Out) {
                  SciChartCorePINVOKE.ExtremeResamplerInt32UInt16_CopyValuesByIndices((IntPtr)xInputPtr, (IntPtr)yInputPtr, (IntPtr)y1InputPtr, (IntPtr)indicesPtr, (IntPtr)xOutPtr, (IntPtr)yOutPtr, (IntPtr)y1OutPtr, count, inputSize, inputBaseIndex, isCategoryData);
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
    /// Runs once before the type is first used, so the core library is loaded before any
    /// constructor or static native call.
    /// </summary>
    static ExtremeResamplerInt32UInt16()
    {
        CoreDllLoader.TryLoadCoreLibrary();
    }

    protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues,
        IntVector resampledIndices, int[] xValues, ushort[] yValues, ResamplingArgs args)
    {
        // Reusing this one resolved mode for UpdateIndices and Execute keeps the point count and
        // the resampling run consistent.
        var actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

        int count = UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);

        // Both capacities are raised before Execute because Items goes to native code as a raw
        // buffer. If UpdateIndices returns 1000, each buffer is grown to 1000 points before
        // anything is written.
        resampledXValues.Capacity = count;
        resampledYValues.Capacity = count;

        Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices,
            actualResamplingMode, args);

        // The counts are taken from the index vector after Execute instead of from count. For
        // example, if Execute leaves 950 indices, both series report 950 points.
        int newCount = resampledIndices.Count;
        resampledXValues.Count = newCount;
        resampledYValues.Count = newCount;
    }

    protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues,
        Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size,
        int inputSize, int inputBaseIndex, bool isCategoryData, int[] xValues, ushort[] yValues, ushort[] y1Values)
    {
        // Sizes the index buffer to the incoming index count before MergeIndices writes into
        // Items.
        resampledIndices.Capacity = indices.Count;

        int count = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);

        // The indices and the three value lists receive the merged count before the copy, so all
        // four report the same length.
        resampledIndices.Count = count;
        resampledXValues.Count = count;
        resampledYValues.Count = count;
        resampledY1Values.Count = count;

        CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items,
            resampledYValues.Items, resampledY1Values.Items, count, inputSize, inputBaseIndex, isCategoryData);
    }
}

}
