/*
 * Wraps a native axis-plane scene entity so managed code can drive it. Each call checks the held
 * native pointer, forwards through BrateZaEngine3DPINVOKE, then rethrows any exception the native
 * side left pending. The base class gets an upcast pointer to the same native object, while this
 * class keeps its own handle.
 */
namespace SciChart.Charting3D.Interop {
    using System;
    
    public class BRATETORAxisPlaneEntity : BRATETORSceneEntity {
        /// <summary>
        /// The HandleRef keeps this wrapper alive for the length of each native call that uses the
        /// pointer.
        /// </summary>
        private global::System.Runtime.InteropServices.HandleRef swigCPtr;
        
        /// <summary>
        /// The base gets the upcast form of the same cPtr, and cMemoryOwn records whether this
        /// wrapper owns the native object.
        /// </summary>
        internal BRATETORAxisPlaneEntity(System.IntPtr cPtr, bool cMemoryOwn) : base(BrateZaEngine3DPINVOKE.BRATETORAxisPlaneEntity_SWIGUpcast(cPtr), cMemoryOwn) {
            swigCPtr = new global::System.Runtime.InteropServices.HandleRef(this, cPtr);
        }
        
        internal static global::System.Runtime.InteropServices.HandleRef getCPtr(BRATETORAxisPlaneEntity obj) {
            // A null wrapper maps to a zero pointer, so native code receives null rather than
            // managed code throwing.
            return (obj == null) ? new global::System.Runtime.InteropServices.HandleRef(null, global::System.IntPtr.Zero) : obj.swigCPtr;
        }

        /// <summary>
        /// Ownership is true because this constructor creates the native object itself.
        /// </summary>
        public BRATETORAxisPlaneEntity(SWIGTYPE_p_eAxisPlane _axisPlane, BRATETORAxisCubeDescriptor crAxisCubeDescriptor, SWIGTYPE_p_BRATETORAxisPlaneTextCalculator _rTextCalc) : this(BrateZaEngine3DPINVOKE.new_BRATETORAxisPlaneEntity(SWIGTYPE_p_eAxisPlane.getCPtr(_axisPlane), BRATETORAxisCubeDescriptor.getCPtr(crAxisCubeDescriptor), SWIGTYPE_p_BRATETORAxisPlaneTextCalculator.getCPtr(_rTextCalc)), true) {
            if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        public override void UpdateVisibility(SELLAVEXCamera _pCamera, uint _uiCamerasCount) {
            if (swigCPtr.Handle == global::System.IntPtr.Zero) {
                // A zero handle on an owning wrapper means it was already disposed; otherwise it
                // never wrapped an object.
                if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
                else throw new global::System.NullReferenceException();
            }
            BrateZaEngine3DPINVOKE.BRATETORAxisPlaneEntity_UpdateVisibility(swigCPtr, SELLAVEXCamera.getCPtr(_pCamera), _uiCamerasCount);
            // The native call cannot throw across the boundary, so its recorded error is raised
            // here.
            if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

        public void DestroyMeshes() {
            if (swigCPtr.Handle == global::System.IntPtr.Zero) {
                if (swigCMemOwn) throw new global::System.ObjectDisposedException("this");
                else throw new global::System.NullReferenceException();
            }
            BrateZaEngine3DPINVOKE.BRATETORAxisPlaneEntity_DestroyMeshes(swigCPtr);
            if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
        }

    }

}
