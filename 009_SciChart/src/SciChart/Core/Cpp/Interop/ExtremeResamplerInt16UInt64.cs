namespace SciChart.Core.Cpp.Interop {

using System;
using System.Runtime.InteropServices;
using SciChart.Data.Model;
using SciChart.Data.Numerics.PointResamplers;

/// <summary>
/// This class implements some logic to resample a series
/// </summary>
internal class ExtremeResamplerInt16UInt64 : ExtremeResamplerBase<short, ulong>, IDisposable {
  /// <summary>
  /// The HandleRef keeps this wrapper reachable while a native call that uses the pointer is still
  /// running.
  /// </summary>
  private HandleRef swigCPtr;
  /// <summary>
  /// The native object is freed only when this is true, so a wrapper that does not own its pointer
  /// never deletes it.
  /// </summary>
  protected bool swigCMemOwn;
  internal ExtremeResamplerInt16UInt64(IntPtr cPtr, bool cMemoryOwn) {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  /// <summary>
  /// A null wrapper maps to a zero handle, so native code receives a null pointer instead of a
  /// managed exception being thrown here.
  /// </summary>
  internal static HandleRef getCPtr(ExtremeResamplerInt16UInt64 obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// The finalizer frees the native object when Dispose was never called.
  /// </summary>
  ~ExtremeResamplerInt16UInt64() {
    Dispose();
  }

  
  public virtual void Dispose() {
    // The lock stops a Dispose call and the finalizer from both deleting the same native object.
    lock(this) {
      if(swigCPtr.Handle != IntPtr.Zero) {
        if (swigCMemOwn) {
          // Ownership is cleared before the delete, so a later Dispose cannot free the object a
          // second time.
          swigCMemOwn = false;
          SciChartCorePINVOKE.delete_ExtremeResamplerInt16UInt64(swigCPtr);
        }
        // The handle is zeroed so repeated Dispose calls do nothing.
        swigCPtr = new HandleRef(null, IntPtr.Zero);
      }
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
/// Initializes a new instance of the <see cref="ExtremeResamplerInt16UInt64"/> class.
/// </summary>
  public ExtremeResamplerInt16UInt64() : this(SciChartCorePINVOKE.new_ExtremeResamplerInt16UInt64(), true) {
    // Errors raised in the native constructor are queued and only surface as managed exceptions
    // through this check.
    if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
/// The function updates resampled indices based on current viewport / resampling mode. It retuns a number of points after resampling.
/// </summary>
/// <param name="indices">The indices to update.</param>
/// <param name="xInput">[In] The x data.</param>
/// <param name="yInput">[In] The y data.</param>
/// <param name="actualResamplingMode">[In] Actual Resampling Mode: No resampling, decimation, maxmin or average.</param>
/// <param name="args">[In] The resampling args.</param>
/// <returns>New size for x and y values.</returns>
  public unsafe int UpdateIndices(IntVector indices, short[] xInput, ulong[] yInput, ResamplingMode actualResamplingMode, ResamplingArgs args) {
// Pinning stops the garbage collector from moving the arrays while native code reads them through
// raw pointers.
fixed(short* __MRef__xInput = xInput) 
fixed(ulong* __MRef__yInput = yInput)     {
      
      
      int ret = SciChartCorePINVOKE.ExtremeResamplerInt16UInt64_UpdateIndices(swigCPtr, IntVector.getCPtr(indices), ((IntPtr)(void*)__MRef__xInput), ((IntPtr)(void*)__MRef__yInput), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      // A native failure is rethrown here, so no caller ever sees a result from a failed call.
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      return ret;
}
      }

  /// <summary>
/// The function excecutes resampling in accordance with indices given.
/// </summary>
/// <param name="xInput">[In] X input values.</param>
/// <param name="yInput">[In] Y input values.</param>
/// <param name="xOut">[Out] X output values.</param>
/// <param name="yOut">[Out] Y output values.</param>
/// <param name="indicesOut">[In,Out] Update is performed on input and indices out.</param>
/// <param name="actualResamplingMode">[In] Chosen resampling mode.</param>
/// <param name="args">[In] Resampling Args.</param>
  public unsafe void Execute(short[] xInput, ulong[] yInput, double[] xOut, double[] yOut, IntVector indicesOut, ResamplingMode actualResamplingMode, ResamplingArgs args) {
// The output arrays are pinned too, because native code writes results straight into their memory.
fixed(short* __MRef__xInput = xInput) 
fixed(ulong* __MRef__yInput = yInput) 
fixed(double* __MRef__xOut = xOut) 
fixed(double* __MRef__yOut = yOut)     {
      
      
      
      
      
      SciChartCorePINVOKE.ExtremeResamplerInt16UInt64_Execute(swigCPtr, ((IntPtr)(void*)__MRef__xInput), ((IntPtr)(void*)__MRef__yInput), ((IntPtr)(void*)__MRef__xOut), ((IntPtr)(void*)__MRef__yOut), IntVector.getCPtr(indicesOut), (int)actualResamplingMode, ResamplingArgs.getCPtr(args));
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
      
    }
  }

  /// <summary>
/// The functions copies values to separate output vectors by indices. It also handles category method and the input base index for XyDataSeries.
/// </summary>
/// <param name="xInput">[In] The x input.</param>
/// <param name="yInput">[In] The y input.</param>
/// <param name="y1Input">[In] The y1 input.</param>
/// <param name="indices">[In] The indices.</param>
/// <param name="xOut">[Out] The x output vector.</param>
/// <param name="yOut">[Out] The y output vector.</param>
/// <param name="y1Out">[Out] The y1 output vector.</param>
/// <param name="count">The size of data.</param>
/// <param name="inputSize">The input buffer size.</param>
/// <param name="inputBaseIndex">The input base index.</param>
/// <param name="isCategoryData">If set to <c>true</c> then it's category data.</param>
  public static unsafe void CopyValuesByIndices(short[] xInput, ulong[] yInput, ulong[] y1Input, int[] indices, double[] xOut, double[] yOut, double[] y1Out, int count, int inputSize, int inputBaseIndex, bool isCategoryData) {
// All seven arrays stay pinned for the whole copy.
fixed(short* __MRef__xInput = xInput) 
fixed(ulong* __MRef__yInput = yInput) 
fixed(ulong* __MRef__y1Input = y1Input) 
fixed(int* __MRef__indices = indices) 
fixed(double* __MRef__xOut = xOut) 
fixed(double* __MRef__yOut = yOut) 
fixed(double* __MRef__y1Out = y1Out)     {
      
      
      
      
      
      
      
      
      // Ulong Y values land in double outputs, and a double holds integers exactly only up to
      // 2^53.
      SciChartCorePINVOKE.ExtremeResamplerInt16UInt64_CopyValuesByIndices(((IntPtr)(void*)__MRef__xInput), ((IntPtr)(void*)__MRef__yInput), ((IntPtr)(void*)__MRef__y1Input), ((IntPtr)(void*)__MRef__indices), ((IntPtr)(void*)__MRef__xOut), ((IntPtr)(void*)__MRef__yOut), ((IntPtr)(void*)__MRef__y1Out), count, inputSize, inputBaseIndex, isCategoryData);
      if (SciChartCorePINVOKE.SWIGPendingException.Pending) throw SciChartCorePINVOKE.SWIGPendingException.Retrieve();
    }
  }
/// <summary>
/// The core library is loaded before any instance is made, so the first P/Invoke call can resolve.
/// </summary>
static ExtremeResamplerInt16UInt64() {
	CoreDllLoader.TryLoadCoreLibrary();
}


  protected override void ResampleInternal(Values<double> resampledXValues, Values<double> resampledYValues, IntVector resampledIndices, short[] xValues, ulong[] yValues, ResamplingArgs args) {
    var actualResamplingMode = ExtremeResamplingHelpersWrapper.GetActualResampling(args);

    // The returned size is the number of points after resampling, and it sets the size of the
    // output buffers.
    int size = this.UpdateIndices(resampledIndices, xValues, yValues, actualResamplingMode, args);
    // Capacity must be set before Execute because native code writes into Items and cannot grow
    // the arrays.
    resampledXValues.Capacity = size;
    resampledYValues.Capacity = size;
    this.Execute(xValues, yValues, resampledXValues.Items, resampledYValues.Items, resampledIndices, 
      actualResamplingMode, args);
    // The final count comes from the indices after Execute, because Execute updates them and may
    // leave fewer points than the returned size.
    int newSize = resampledIndices.Count;
    resampledXValues.Count = newSize;
    resampledYValues.Count = newSize;
  }

  protected override void MergeXyyInternal(Values<double> resampledXValues, Values<double> resampledYValues, Values<double> resampledY1Values, Values<int> resampledIndices, IntVector indices, int xySize, int xy1Size, int inputSize, int inputBaseIndex, bool isCategoryData, short[] xValues, ulong[] yValues, ulong[] y1Values) {
    // Capacity is set to the full index count so the merged indices always fit, whatever
    // MergeIndices returns.
    resampledIndices.Capacity = indices.Count;
    int size = ExtremeResamplingHelpersWrapper.MergeIndices(indices, xySize, xy1Size, resampledIndices.Items);
    // Every output count is set to the merged size before the copy, so each Items buffer holds
    // that many points.
    resampledIndices.Count = size;
    resampledXValues.Count = size;
    resampledYValues.Count = size;
    resampledY1Values.Count = size;

    // Only the first size indices are copied, and X, Y and Y1 stay aligned point for point.
    ExtremeResamplerInt16UInt64.CopyValuesByIndices(xValues, yValues, y1Values, resampledIndices.Items, resampledXValues.Items, resampledYValues.Items, resampledY1Values.Items, size, inputSize, inputBaseIndex, isCategoryData);
  }
}

}
