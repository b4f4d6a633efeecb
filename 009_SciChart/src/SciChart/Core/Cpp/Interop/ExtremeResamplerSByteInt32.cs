/*
 * Wraps a native resampler over sbyte X values and int Y values, and carries out the managed base
 * class's resample and XYY merge steps through it. Each instance holds a handle to the native
 * object and a flag saying whether disposal must delete it. Resampling calls UpdateIndices to get
 * a count, sizes both double outputs from it, calls Execute, then sets the outputs' length from
 * the index vector. Merging fills an index list through a helper and passes the chosen indices to
 * CopyValuesByIndices.
 */
using System;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Data.Model;

namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerSByteInt32 : ExtremeResamplerBase<sbyte, int>, IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// True when Dispose must delete the native object; the public constructor sets it.
  /// </summary>
  protected bool swigCMemOwn;

  /// <summary>
  /// With cMemoryOwn false, Dispose drops the handle but leaves the native object alive.
  /// </summary>
  internal ExtremeResamplerSByteInt32(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper reaches native calls as a zero handle.
  /// </summary>
  internal static HandleRef getCPtr(ExtremeResamplerSByteInt32 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerSByteInt32() {
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Clearing ownership before the delete and zeroing the handle make a second Dispose do
          // nothing except suppress finalization.
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerSByteInt32(swigCPtr);
        }
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

	public ExtremeResamplerSByteInt32() : this(SciChartCorePINVOKE.new_ExtremeResamplerSByteInt32(), true) {
    // A native error is left pending and rethrown here as a managed exception.
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

	public unsafe int UpdateIndices(IntVector indices, sbyte[] xInput, int[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
      // Pinning keeps the collector from moving the arrays while native code reads them; a null or
      // empty array pins as a null pointer.
      fixed (sbyte* data = xInput) {
        fixed (int* data_1 = yInput) {
    int ret = SciChartCorePINVOKE.ExtremeResamplerSByteInt32_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)data, (IntPtr)data_1, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    return ret;
      }
      }
  }

	/// <summary>
	/// Only pointers to xOut and yOut are passed, so they must already be sized for what Execute
	/// writes.
	/// </summary>
	public unsafe void Execute(sbyte[] xInput, int[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
      fixed (sbyte* data = xInput) {
        fixed (int* data_1 = yInput) {
          fixed (double* data_2 = xOut) {
            fixed (double* data_3 = yOut) {
    SciChartCorePINVOKE.ExtremeResamplerSByteInt32_Execute(swigCPtr, (IntPtr)data, (IntPtr)data_1, (IntPtr)data_2, (IntPtr)data_3, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
          }
        }
      }
  }

	public static unsafe void CopyValuesByIndices(sbyte[] xInput, int[]yInput, int[]y1Input, int[] indices, double[] xOut, double[]yOut, double[]y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    fixed (sbyte* data = xInput) {
      fixed (int* data_1 = yInput) {
        fixed (int* data_2 = y1Input) {
          fixed (int* data_3 = indices) {
            fixed (double* data_4 = xOut) {
              fixed (double* data_5 = yOut) {
                fixed (double* data_6 = y1Out) {
    SciChartCorePINVOKE.ExtremeResamplerSByteInt32_CopyValuesByIndices((IntPtr)data, (IntPtr)data_1, (IntPtr)data_2, (IntPtr)data_3, (IntPtr)data_4, (IntPtr)data_5, (IntPtr)data_6, count, inputSize, inputBaseIndex, isCategoryData);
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
  /// Tries to load the core library before the first use of the type, since every method here calls
  /// into it.
  /// </summary>
  static ExtremeResamplerSByteInt32() {
    CoreDllLoader.TryLoadCoreLibrary();
  }

  protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, sbyte[] xValues, int[] yValues, ResamplingArgs args) {
    ResamplingMode resampleMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);
    
    var count = this.UpdateIndices(resampledIndices, xValues, yValues, resampleMode, args);
    // Capacity is set before Items is read, so Execute gets buffers sized from the count; a count
    // of 6 sets both to 6.
    resampledXValues.Capacity = count;
    resampledYValues.Capacity = count;

    this.Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, resampleMode, args);

    // The final length comes from the index vector after Execute: if the count was 6 and 4 indices
    // remain, both outputs end with Count 4.
    var resampledCount = resampledIndices.Count;
    resampledXValues.Count = resampledCount;
    resampledYValues.Count = resampledCount;
  }

  protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, sbyte[] xValues, int[] yValues, int[] y1Values) {
    // Sized before the helper writes into Items.
    resampledIndices.Capacity = indices.Count;
    var distinctCount = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
    resampledIndices.Count = distinctCount;
    // All three outputs take the merged count before CopyValuesByIndices is given that same count.
    resampledXValues.Count = resampledYValues.Count = resampledY1Values.Count = distinctCount;

    CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, distinctCount, inputSize, inputBaseIndex, isCategoryData);
  }

}

}
