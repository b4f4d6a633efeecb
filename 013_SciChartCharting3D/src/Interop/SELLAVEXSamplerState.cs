/*
 * Wraps a native sampler-state object behind a handle and a flag that records whether this wrapper
 * owns the native memory. The public constructors create the native object, either with defaults
 * or from a descriptor, and mark it as owned. Create configures an existing instance from a
 * descriptor. After each native call, any exception the interop layer recorded is rethrown as a
 * managed exception.
 */
namespace SciChart.Charting3D.Interop {
        using System;
        using System.Runtime.InteropServices;
        using SciChart.Core.Helpers;

        public partial class SELLAVEXSamplerState : IDisposable {
                /// <summary>
                /// HandleRef keeps this wrapper reachable for the length of each native call, so
                /// the finalizer cannot run in the middle of one.
                /// </summary>
                private   HandleRef   swigCPtr;
                protected bool        swigCMemOwn;

                internal SELLAVEXSamplerState ( IntPtr cPtr, bool cMemoryOwn ) {
                        this.swigCMemOwn = cMemoryOwn;

                        this.swigCPtr = new HandleRef ( this, cPtr );
                }

                /// <summary>
                /// A null wrapper maps to a zero handle, so native code receives a null pointer
                /// instead of the caller throwing.
                /// </summary>
                internal static HandleRef getCPtr ( SELLAVEXSamplerState obj ) => ( obj == null ) ? new HandleRef ( null, IntPtr.Zero ) : obj.swigCPtr;


                /// <summary>
                /// Runs only when Dispose was not called, because Dispose suppresses finalization.
                /// </summary>
                ~ SELLAVEXSamplerState ( ) {
                        FinalizerDebugHelper.DebugFinalizer ( this );
                        this.Dispose ( false );
                }

                public        void Dispose ( ) {
                        this.Dispose ( true );
                        GC.SuppressFinalize ( this );
                }

                /// <summary>
                /// Native errors are stored instead of crossing the boundary, so the check below
                /// turns them into a managed exception.
                /// </summary>
                public SELLAVEXSamplerState ( ) : this ( BrateZaEngine3DPINVOKE.new_SELLAVEXSamplerState__SWIG_0 ( ), true ) {
                        if ( BrateZaEngine3DPINVOKE.SWIGPendingException.Pending )
                                throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve ( );
                }

                public SELLAVEXSamplerState ( SELLAVEXSamplerDescriptor _samplerDescriptor ) : this ( BrateZaEngine3DPINVOKE.new_SELLAVEXSamplerState__SWIG_1 ( SELLAVEXSamplerDescriptor.getCPtr ( _samplerDescriptor ) ), true ) {
                        if ( BrateZaEngine3DPINVOKE.SWIGPendingException.Pending )
                                throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve ( );
                }

                public void Create ( SELLAVEXSamplerDescriptor _samplerDescriptor ) {
                        // A zero handle on an owning wrapper is reported as disposed; on a
                        // non-owning wrapper it is reported as a null reference.
                        if ( this.swigCPtr.Handle == IntPtr.Zero ) {
                                if ( this.swigCMemOwn ) throw new ObjectDisposedException ( "this" );

                                throw new NullReferenceException ( );
                        }

                        BrateZaEngine3DPINVOKE.SELLAVEXSamplerState_Create ( this.swigCPtr, SELLAVEXSamplerDescriptor.getCPtr ( _samplerDescriptor ) );
                        if ( BrateZaEngine3DPINVOKE.SWIGPendingException.Pending )
                                throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve ( );
                }
        }
}
