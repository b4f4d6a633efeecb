/*
 * Bridges sbyte X and short Y arrays to a native extreme-value resampler held by handle in
 * swigCPtr. A resample first calls UpdateIndices to get a point count, sets output capacity, then
 * calls Execute to write doubles into the outputs. An XYY merge combines two index sets through a
 * helper and copies values at the merged indices with the static CopyValuesByIndices. Native
 * errors are rethrown after construction and after each resampling call, and Dispose frees the
 * native object only if this wrapper owns it.
 */
namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;

internal class ExtremeResamplerSByteInt16 : SciChart.Data.Numerics.PointResamplers.ExtremeResamplerBase<sbyte, short> , IDisposable {
  /// <summary>
  /// The HandleRef keeps this wrapper reachable until a native call that uses it returns; Dispose
  /// swaps it for a zero handle.
  /// </summary>
  private HandleRef swigCPtr;
  protected bool swigCMemOwn;

  /// <summary>
  /// Adopts an existing pointer; Dispose deletes it only when cMemoryOwn is true.
  /// </summary>
  internal ExtremeResamplerSByteInt16(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(ExtremeResamplerSByteInt16 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  ~ExtremeResamplerSByteInt16() {
    // Runs only if Dispose was never called, since Dispose suppresses finalization.
    Dispose();
  }

  public virtual void Dispose() {
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerSByteInt16(swigCPtr);
        }
        // Zeroed whether or not the object was owned, so later calls pass a null handle.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  public ExtremeResamplerSByteInt16() : this(SciChartCorePINVOKE.new_ExtremeResamplerSByteInt16(), true) {
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  public int UpdateIndices(IntVector indices, sbyte[] xInput, short[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    int result = 0;
    unsafe {
      // fixed pins the arrays so the garbage collector cannot move them while native code reads
      // through the pointers.
      fixed (sbyte* xInput_pinned = xInput)
      {
        fixed (short* yInput_pinned = yInput)
        {
          result = (int)SciChartCorePINVOKE.ExtremeResamplerSByteInt16_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), (IntPtr)xInput_pinned, (IntPtr)yInput_pinned, (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
          if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
        }
      }
    }
    return result;
  }

  /// <summary>
  /// Output arrays are doubles whatever the input types and travel as bare pointers, so they must
  /// already be large enough; ResampleInternal sets their capacity first.
  /// </summary>
  public void Execute(sbyte[] xInput, short[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
    unsafe {
      fixed (sbyte* xInput_pinned = xInput)
      {
        fixed (short* yInput_pinned = yInput)
        {
          fixed (double* xOut_pinned = xOut)
          {
            fixed (double* yOut_pinned = yOut)
            {
              SciChartCorePINVOKE.ExtremeResamplerSByteInt16_Execute(swigCPtr, (IntPtr)xInput_pinned, (IntPtr)yInput_pinned, (IntPtr)xOut_pinned, (IntPtr)yOut_pinned, IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
              if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
            }
          }
        }
      }
    }
  }

  /// <summary>
  /// All seven arrays stay pinned for the single native call; indices supplies count positions
  /// whose X, Y and Y1 values land in the double outputs.
  /// </summary>
  public static void CopyValuesByIndices(sbyte[] xInput, short[] yInput, short[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
    unsafe {
      fixed (sbyte* xInput_pinned = xInput)
      {
        fixed (short* yInput_pinned = yInput)
        {
          fixed (short* y1Input_pinned = y1Input)
          {
            fixed (int* indices_pinned = indices)
            {
              fixed (double* xOut_pinned = xOut)
              {
                fixed (double* yOut_pinned = yOut)
                {
                  fixed (double* y1Out_pinned = y1Out)
                  {
                    SciChartCorePINVOKE.ExtremeResamplerSByteInt16_CopyValuesByIndices((IntPtr)xInput_pinned, (IntPtr)yInput_pinned, (IntPtr)y1Input_pinned, (IntPtr)indices_pinned, (IntPtr)xOut_pinned, (IntPtr)yOut_pinned, (IntPtr)y1Out_pinned, count, inputSize, inputBaseIndex, isCategoryData);
                    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
                  }
                }
              }
            }
          }
        }
      }
    }
  }

  static ExtremeResamplerSByteInt16() {
    // Static constructor: the load call happens before any instance is created or static member
    // used.
    CoreDllLoader.TryLoadCoreLibrary();
  }  

	#region Overrides

    protected override void ResampleInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, IntVector resampledIndices, sbyte[] xValues, short[] yValues, ResamplingArgs args)
    {
      // The mode comes from args through the helper and goes unchanged to both native calls so
      // they agree.
      ResamplingMode actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

      var resultCount = this.UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
      resampledXValues.Capacity = resultCount;
      resampledYValues.Capacity = resultCount;

      this.Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, actualResamplingMode, args);

      // Read after Execute, so the visible counts match the index vector Execute left rather than
      // the earlier resultCount.
      var resampledSize = resampledIndices.Count;
      resampledXValues.Count = resampledSize;
      resampledYValues.Count = resampledSize;
  	}

    protected override void MergeXyyInternal(SciChart.Data.Model.Values<double> resampledXValues, SciChart.Data.Model.Values<double> resampledYValues, SciChart.Data.Model.Values<double> resampledY1Values, SciChart.Data.Model.Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, sbyte[] xValues, short[] yValues, short[] y1Values)
    {
      resampledIndices.Capacity = indices.Count;

      var resultCount = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);

      // All four counts take the merged count before the copy, which writes that many entries into
      // each Items array.
      resampledIndices.Count = resultCount;

      resampledXValues.Count = resultCount;

      resampledYValues.Count = resultCount;

      resampledY1Values.Count = resultCount;

      ExtremeResamplerSByteInt16.CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, resultCount, inputSize, inputBaseIndex, isCategoryData);
    }

	#endregion
}

}
