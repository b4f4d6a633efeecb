/*
 * Manages the lifetime of one native object behind a HandleRef and reads or writes two int and two
 * byte values on it through NativeBindings. After every native call, including the one in the
 * parameterless constructor, a pending exception recorded in NativeBindings.ExceptionState is
 * taken and thrown, so no getter returns a value from a failed call. Disposal runs
 * NativeBindings.ntj only for an owned pointer and leaves the handle zero afterwards.
 */
using System;
using System.Runtime.InteropServices;
using SciChart.Core.Helpers;

internal class BrushHandle : IDisposable
{
	private HandleRef handle;

	protected bool ownsHandle;

	internal BrushHandle(IntPtr pointer, bool ownsMemory)
	{
		this.ownsHandle = ownsMemory;
		this.handle = new HandleRef(this, pointer);
	}

	/// <summary>
	/// Returns a zero HandleRef for a null wrapper instead of throwing, so native calls receive
	/// IntPtr.Zero for a missing object.
	/// </summary>
	internal static HandleRef GetHandle(BrushHandle instance)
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

	~BrushHandle()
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
		// Under the lock only one caller can pass the zero check while the pointer is set; once
		// the handle is zeroed, any later Dispose does nothing.
		lock (this)
		{
			if (this.handle.Handle != IntPtr.Zero)
			{
				if (this.ownsHandle)
				{
					this.ownsHandle = false;
					NativeBindings.ntj(this.handle);
				}
				this.handle = new HandleRef(null, IntPtr.Zero);
			}
		}
	}

	public int FirstValue
	{
		get
		{
			int result = NativeBindings.ntb(this.handle);
			// The int result alone does not show failure; the pending-exception check does.
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
			return result;
		}
		set
		{
			NativeBindings.nta(this.handle, value);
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
			int result = NativeBindings.ntd(this.handle);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
			return result;
		}
		set
		{
			NativeBindings.ntc(this.handle, value);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
		}
	}

	public byte FirstByte
	{
		get
		{
			byte result = NativeBindings.ntf(this.handle);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
			return result;
		}
		set
		{
			NativeBindings.nte(this.handle, value);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
		}
	}

	public byte SecondByte
	{
		get
		{
			byte result = NativeBindings.nth(this.handle);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
			return result;
		}
		set
		{
			NativeBindings.ntg(this.handle, value);
			if (NativeBindings.ExceptionState.HasPendingException)
			{
				throw NativeBindings.ExceptionState.TakePendingException();
			}
		}
	}

	/// <summary>
	/// Owns the returned pointer, so disposal will pass it to NativeBindings.ntj.
	/// </summary>
	public BrushHandle()
		: this(NativeBindings.nti(), true)
	{
		if (NativeBindings.ExceptionState.HasPendingException)
		{
			throw NativeBindings.ExceptionState.TakePendingException();
		}
	}
}
