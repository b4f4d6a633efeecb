/*
 * Wraps a pointer to a native object and exposes two int and two short values of it through
 * NativeBindings getter and setter calls. Each access passes the stored HandleRef to a native
 * call, then rethrows any exception that call left pending in NativeBindings.ExceptionState.
 * Dispose, or the finalizer if Dispose was skipped, calls NativeBindings.nsp once on an owned
 * pointer and then zeroes the handle.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core.Helpers;

internal class AxisHandle : IDisposable
{
	/// <summary>
	/// HandleRef ties the pointer to this wrapper, so the wrapper stays reachable while a native
	/// call that receives it is running.
	/// </summary>
	private HandleRef handle;

	protected bool ownsHandle;

	/// <summary>
	/// With ownsMemory false the pointer is only borrowed: Dispose zeroes the handle but makes no
	/// release call.
	/// </summary>
	internal AxisHandle(IntPtr pointer, bool ownsMemory)
	{
		this.ownsHandle = ownsMemory;
		this.handle = new HandleRef(this, pointer);
	}

	internal static HandleRef GetHandle(AxisHandle instance)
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

	~AxisHandle()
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
					// Cleared before the release call, so a repeated Dispose, also guarded by the
					// lock, cannot release the pointer twice.
					this.ownsHandle = false;
					NativeBindings.nsp(this.handle);
				}
				this.handle = new HandleRef(null, IntPtr.Zero);
			}
		}
	}

	public int FirstValue
	{
		get
		{
			int result = NativeBindings.nsh(this.handle);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
			return result;
		}
		set
		{
			NativeBindings.nsg(this.handle, value);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
		}
	}

	public int SecondValue
	{
		get
		{
			int result = NativeBindings.nsj(this.handle);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
			return result;
		}
		set
		{
			NativeBindings.nsi(this.handle, value);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
		}
	}

	public short FirstShort
	{
		get
		{
			short result = NativeBindings.nsl(this.handle);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
			return result;
		}
		set
		{
			NativeBindings.nsk(this.handle, value);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
		}
	}

	public short SecondShort
	{
		get
		{
			short result = NativeBindings.nsn(this.handle);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
			return result;
		}
		set
		{
			NativeBindings.nsm(this.handle, value);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
		}
	}

	/// <summary>
	/// Takes ownership of the pointer returned by NativeBindings.nso; an exception left pending by
	/// that call is thrown here.
	/// </summary>
	public AxisHandle()
		: this(NativeBindings.nso(), true)
	{
		if (NativeBindings.ExceptionState.HasPendingException)
		{
			throw NativeBindings.ExceptionState.TakePendingException();
		}
	}
}
