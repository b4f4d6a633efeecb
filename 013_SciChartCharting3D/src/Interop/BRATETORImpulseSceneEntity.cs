/*
 * Wraps one native impulse scene entity behind a handle. Each instance method first checks that
 * handle, then calls a single BrateZaEngine3DPINVOKE entry point with it, then rethrows any
 * exception the native side left pending. The public constructor creates a new native object that
 * this wrapper owns. The internal constructor wraps an existing pointer and gives the base class
 * an upcast copy of it. Sizes, colours and the transparency flag are not cached on the managed
 * side, so every getter reads its value from the native object. UpdateMeshes pins the managed
 * arrays for one call and passes their addresses.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {
	/// <summary>
	/// Adds point, column, colour and mesh settings on top of BRATETORSceneEntity, with the
	/// material and visibility calls redirected to the impulse entry points.
	/// </summary>
	public class BRATETORImpulseSceneEntity : BRATETORSceneEntity {
		/// <summary>
		/// Raw pointer for this class's own native calls. HandleRef keeps the wrapper reachable
		/// until a native call returns. A zero handle means the wrapper has no native object.
		/// </summary>
		private HandleRef swigCPtr;

		/// <summary>
		/// The base class keeps the upcast pointer, and this class keeps cPtr unchanged. cMemoryOwn
		/// goes only to the base class, which decides whether the native object is released there.
		/// </summary>
		internal BRATETORImpulseSceneEntity(IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORImpulseSceneEntity_SWIGUpcast(cPtr), cMemoryOwn) {
			swigCPtr = new HandleRef(this, cPtr);
		}

		/// <summary>
		/// A null wrapper becomes a zero handle, so a caller can pass "no entity" to native code
		/// without a null check of its own.
		/// </summary>
		internal static HandleRef getCPtr(BRATETORImpulseSceneEntity obj) {
			return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
		}

		/// <summary>
		/// The native object may have thrown during construction, so the pending slot is checked
		/// before the new wrapper is handed back.
		/// </summary>
		public BRATETORImpulseSceneEntity() : this(BrateZaEngine3DPINVOKE.new_BRATETORImpulseSceneEntity(), true) {
			if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
		}

		public override void SetMaterial(SELLAVEXMaterial _material) {
			// A zero handle with ownership set means the object was released, which gives
			// ObjectDisposedException. Without ownership it means a wrapper that never held an
			// object, which gives NullReferenceException. Every method below repeats this guard.
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new System.ObjectDisposedException("this");
				throw new System.NullReferenceException();
			}
			BrateZaEngine3DPINVOKE.BRATETORImpulseSceneEntity_SetMaterial(swigCPtr, SELLAVEXMaterial.getCPtr(_material));
			if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// The camera wrapper and _uiCamerasCount pass straight through. Nothing here checks the
		/// count against the camera.
		/// </summary>
		public override void UpdateVisibility(SELLAVEXCamera _pCamera, uint _uiCamerasCount) {
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new System.ObjectDisposedException("this");
				throw new System.NullReferenceException();
			}
			BrateZaEngine3DPINVOKE.BRATETORImpulseSceneEntity_UpdateVisibility(swigCPtr, SELLAVEXCamera.getCPtr(_pCamera), _uiCamerasCount);
			if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
		}

		public void SetOpacity(float _fOpacity) {
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new System.ObjectDisposedException("this");
				throw new System.NullReferenceException();
			}
			BrateZaEngine3DPINVOKE.BRATETORImpulseSceneEntity_SetOpacity(swigCPtr, _fOpacity);
			if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
		}

		public void SetPointMarkerMesh(SELLAVEXIndexedMesh _pValue) {
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new System.ObjectDisposedException("this");
				throw new System.NullReferenceException();
			}
			BrateZaEngine3DPINVOKE.BRATETORImpulseSceneEntity_SetPointMarkerMesh(swigCPtr, SELLAVEXIndexedMesh.getCPtr(_pValue));
			if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
		}

		public float GetPointSize() {
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new System.ObjectDisposedException("this");
				throw new System.NullReferenceException();
			}
			// The value is taken first but returned only if no native exception is pending.
			// Otherwise the exception replaces it.
			float result = BrateZaEngine3DPINVOKE.BRATETORImpulseSceneEntity_GetPointSize(swigCPtr);
			if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
			return result;
		}

		public void SetPointSize(float _fValue) {
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new System.ObjectDisposedException("this");
				throw new System.NullReferenceException();
			}
			BrateZaEngine3DPINVOKE.BRATETORImpulseSceneEntity_SetPointSize(swigCPtr, _fValue);
			if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
		}

		public float GetColumnSize() {
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new System.ObjectDisposedException("this");
				throw new System.NullReferenceException();
			}
			float result = BrateZaEngine3DPINVOKE.BRATETORImpulseSceneEntity_GetColumnSize(swigCPtr);
			if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
			return result;
		}

		public void SetColumnSize(float _fValue) {
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new System.ObjectDisposedException("this");
				throw new System.NullReferenceException();
			}
			BrateZaEngine3DPINVOKE.BRATETORImpulseSceneEntity_SetColumnSize(swigCPtr, _fValue);
			if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
		}

		/// <summary>
		/// Colours travel as a raw uint in both directions, with no conversion or channel split in
		/// this wrapper.
		/// </summary>
		public uint GetPointColor() {
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new System.ObjectDisposedException("this");
				throw new System.NullReferenceException();
			}
			uint result = BrateZaEngine3DPINVOKE.BRATETORImpulseSceneEntity_GetPointColor(swigCPtr);
			if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
			return result;
		}

		public void SetPointColor(uint _uiValue) {
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new System.ObjectDisposedException("this");
				throw new System.NullReferenceException();
			}
			BrateZaEngine3DPINVOKE.BRATETORImpulseSceneEntity_SetPointColor(swigCPtr, _uiValue);
			if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
		}

		public uint GetColumnColor() {
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new System.ObjectDisposedException("this");
				throw new System.NullReferenceException();
			}
			uint result = BrateZaEngine3DPINVOKE.BRATETORImpulseSceneEntity_GetColumnColor(swigCPtr);
			if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
			return result;
		}

		public void SetColumnColor(uint _uiValue) {
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new System.ObjectDisposedException("this");
				throw new System.NullReferenceException();
			}
			BrateZaEngine3DPINVOKE.BRATETORImpulseSceneEntity_SetColumnColor(swigCPtr, _uiValue);
			if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
		}

		public bool GetSupportTransparency() {
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new System.ObjectDisposedException("this");
				throw new System.NullReferenceException();
			}
			bool result = BrateZaEngine3DPINVOKE.BRATETORImpulseSceneEntity_GetSupportTransparency(swigCPtr);
			if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
			return result;
		}

		/// <summary>
		/// Stored on the native entity and read back unchanged by GetSupportTransparency.
		/// </summary>
		public void SetSupportTransparency(bool _bValue) {
			if (swigCPtr.Handle == IntPtr.Zero) {
				if (swigCMemOwn) throw new System.ObjectDisposedException("this");
				throw new System.NullReferenceException();
			}
			BrateZaEngine3DPINVOKE.BRATETORImpulseSceneEntity_SetSupportTransparency(swigCPtr, _bValue);
			if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
		}

	
  /// <summary>
  /// Hands the entity the top of each stem, with the colour of its point, its scale and the colour
  /// of its stem. The arrays are pinned only for the call.
  /// </summary>
  public void UpdateMeshes(float[] xCoords, float[] yCoords, float[] zCoords, uint[] pointColors, float[] scales, uint[] columnColors, int count) {
    // The guard runs before pinning, so a released wrapper fails without fixing any array.
    if (swigCPtr.Handle == global::System.IntPtr.Zero) {
      if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
      throw new global::System.NullReferenceException();
    }
    unsafe {
    // Each array stays pinned only inside these blocks. A null or empty array yields a null
    // pointer rather than an exception here.
    fixed (float* p_xCoords = xCoords, p_yCoords = yCoords, p_zCoords = zCoords, p_scales = scales) {
    fixed (uint* p_pointColors = pointColors, p_columnColors = columnColors) {
    // Native code gets only bare addresses plus count and cannot see the array lengths. For count
    // = 3, each array must hold at least three elements, for example xCoords[0..2] and
    // pointColors[0..2].
    BrateZaEngine3DPINVOKE.BRATETORImpulseSceneEntity_UpdateMeshes(swigCPtr, (global::System.IntPtr)p_xCoords, (global::System.IntPtr)p_yCoords, (global::System.IntPtr)p_zCoords, (global::System.IntPtr)p_pointColors, (global::System.IntPtr)p_scales, (global::System.IntPtr)p_columnColors, count);
    }
    }
    }
    // This check runs after the fixed blocks close, so the arrays are unpinned before any native
    // exception is rethrown.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }
}
}
