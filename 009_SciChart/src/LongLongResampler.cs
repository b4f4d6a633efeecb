/*
 * Holds a native Int64 resampling object through a HandleRef and exposes its creation, its
 * Resample call and its release. Only a wrapper that owns the pointer deletes the native object
 * when disposed. The finalizer and the public Dispose both go through the single locked
 * Dispose(bool) path, and every native call is followed by a check that rethrows any pending
 * native error.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Charting2D.Interop;

internal class LongLongResampler : IDisposable
{
	private HandleRef swigCPtr;
	/// <summary>
	/// When true, Dispose deletes the native object; when false, the pointer belongs elsewhere and
	/// is only dropped.
	/// </summary>
	protected bool OwnsHandle;
	
	internal LongLongResampler(IntPtr cPtr, bool cMemoryOwn)
	{
		OwnsHandle = cMemoryOwn;
		swigCPtr = new HandleRef(this, cPtr);
	}

	internal static HandleRef GetHandle(LongLongResampler obj)
	{
		return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
	}

  ~LongLongResampler()
  {
	SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
	Dispose(false);
  }

  public void Dispose()
  {
	Dispose(true);
	// Suppressing finalization after an explicit Dispose stops the finalizer from entering the
	// release path a second time.
	GC.SuppressFinalize(this);
  }

  protected virtual void Dispose(bool disposing)
  {
	lock(this)
	{
	  if (swigCPtr.Handle != IntPtr.Zero)
	  {
		if (OwnsHandle)
		{
		  OwnsHandle = false;
		  NativeBindings.delete_ResamplingMethodInt64(swigCPtr);
		}
		swigCPtr = new HandleRef(null, IntPtr.Zero);
	  }
	}
  }

  public LongLongResampler() : this(NativeBindings.new_ResamplingMethodInt64__SWIG_0(), true)
  {
	if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
  }

  public SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_long_long_DoubleArrayYResampleOutput_t_t Resample(ResamplingArgs xValues, ResamplingMode mode)
  {
	if (swigCPtr.Handle == IntPtr.Zero)
	{
	  // A zero handle with OwnsHandle still set raises ObjectDisposedException with a resource
	  // message; any other zero handle raises NullReferenceException.
	  if (OwnsHandle) throw new ObjectDisposedException(ResourceStrings.GetString(39587));
	  throw new NullReferenceException();
	}
	SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_long_long_DoubleArrayYResampleOutput_t_t ret = new SWIGTYPE_p_std__shared_ptrT_ResamplingMethodT_long_long_DoubleArrayYResampleOutput_t_t(NativeBindings.ResamplingMethodInt64_ResampleMin(swigCPtr, ResamplingArgs.GetHandle(xValues), (int)mode), true);
	if (NativeBindings.ExceptionState.HasPendingException) throw NativeBindings.ExceptionState.TakePendingException();
	return ret;
  }

}
