/*
 * Holds the pointer returned by NativeBindings.ntu, or one adopted through the internal
 * constructor, behind a HandleRef with no property accessors. Disposal, explicit or from the
 * finalizer, calls NativeBindings.ntv only when ownsHandle is set, then zeroes the handle, so a
 * second call does nothing.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core.Helpers;

internal class FontHandle : IDisposable
{
	private HandleRef handle;

	protected bool ownsHandle;

	internal FontHandle(IntPtr pointer, bool ownsMemory)
	{
		this.ownsHandle = ownsMemory;
		this.handle = new HandleRef(this, pointer);
	}

	/// <summary>
	/// A null instance yields a zero HandleRef.
	/// </summary>
	internal static HandleRef GetHandle(FontHandle instance)
	{
		HandleRef result;
		if (instance != null)
		{
			result = instance.handle;
		}
		else
		{
			result = new HandleRef(null, IntPtr.Zero);
		}
		return result;
	}

	~FontHandle()
	{
		FinalizerDebugHelper.DebugFinalizer(this);
		Dispose(false);
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}

	protected virtual void Dispose(bool disposing)
	{
		lock (this)
		{
			if (this.handle.Handle != IntPtr.Zero)
			{
				if (this.ownsHandle)
				{
					this.ownsHandle = false;
					NativeBindings.ntv(this.handle);
				}
				this.handle = new HandleRef(null, IntPtr.Zero);
			}
		}
	}

	public FontHandle()
		: this(NativeBindings.ntu(), true)
	{
		if (NativeBindings.ExceptionState.HasPendingException)
		{
			throw NativeBindings.ExceptionState.TakePendingException();
		}
	}
}
