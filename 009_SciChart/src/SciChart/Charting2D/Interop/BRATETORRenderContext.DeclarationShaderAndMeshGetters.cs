/*
 * Exposes the native render context's shared vertex declarations, shader effects and indexed
 * meshes as managed wrapper objects. Each getter follows the same sequence: it checks that this
 * context still holds a native handle, calls its own entry point in NativeMethods, wraps any
 * non-zero pointer in a wrapper that does not own it, and then rethrows any exception the native
 * side left pending. No getter caches its result or changes managed state, so they can be called
 * in any order and as often as needed. Each call builds a fresh wrapper around whatever pointer
 * the native side returns.
 */
namespace SciChart.Charting2D.Interop {
using System;

public partial class BRATETORRenderContext : IDisposable {
  /// <summary>
  /// The guard tells two states apart when the handle is zero. If swigCMemOwn is set, this context
  /// owned its native object, so the zero handle is reported as ObjectDisposedException with this
  /// method's own resource message. Otherwise a NullReferenceException is thrown. A zero pointer
  /// returned by the native call is not an error: it becomes a null result. Passing false means the
  /// wrapper will not free the declaration, so callers must not treat it as something they own.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration GetFixedSpriteVertexDeclaration() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37052)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetFixedSpriteVertexDeclaration(nativeHandle); SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// This getter has its own native entry point and its own resource message id, separate from
  /// GetFixedSpriteVertexDeclaration. The two return the same wrapper type, so only the method name
  /// keeps them apart. The null, disposed and pending-exception handling is identical to that
  /// method.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration GetFixedSpriteQuadVertexDeclaration() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37049)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetFixedSpriteQuadVertexDeclaration(nativeHandle); SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// The pending-exception check runs after the wrapper has been built. If the native call reported
  /// an error, the wrapper built from cPtr is dropped and the exception is thrown instead, so a
  /// caller never receives a result together with a native failure.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration GetCompoundFixedSpriteVertexDeclaration() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37026)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetCompoundFixedSpriteVertexDeclaration(nativeHandle); SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// Three separate native calls return candle-related vertex declarations, this one and the two
  /// after it, and all three share one return type. Passing the result of one where another is
  /// expected compiles without complaint, so callers depend on choosing the right getter.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration GetCandleVertexDeclaration() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37039)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetCandleVertexDeclaration(nativeHandle); SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// Works like GetCandleVertexDeclaration but calls the compound candle stick entry point. A null
  /// return means the native side gave back a zero pointer, not that this context has been
  /// disposed; the disposed case throws before the native call is made.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration GetCompoundCandleStickVertexDeclaration() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37032)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetCompoundCandleStickVertexDeclaration(nativeHandle); SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// The non-compound candle stick declaration, the counterpart of
  /// GetCompoundCandleStickVertexDeclaration. Like every getter here it uses its own resource
  /// message id for the disposed case.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration GetCandleStickVertexDeclaration() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37013)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetCandleStickVertexDeclaration(nativeHandle); SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// The columns declaration, its compound form and the column instance declaration are three
  /// separate native calls. All three return SWIGTYPE_p_SELLAVEXVertexDeclaration.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration GetColumnsVertexDeclaration() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37022)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetColumnsVertexDeclaration(nativeHandle); SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// A new wrapper object is created on every call. Two calls therefore never return the same
  /// managed reference, even when the native pointer is the same, so reference equality cannot tell
  /// whether two results refer to one declaration.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration GetCompoundColumnsVertexDeclaration() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37019)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetCompoundColumnsVertexDeclaration(nativeHandle); SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// Follows the same guard, wrap and rethrow sequence as the two columns getters above it, with
  /// its own native entry point and disposed-case message.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration GetColumnInstanceDeclaration() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36996)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetColumnInstanceDeclaration(nativeHandle); SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// This is the last of the vertex-declaration getters in this file. The methods that follow
  /// return shader effects and meshes, but they keep the same handle check and ownership rule.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXVertexDeclaration GetEllipsesQuadVertexDeclaration() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36993)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetEllipsesQuadVertexDeclaration(nativeHandle); SWIGTYPE_p_SELLAVEXVertexDeclaration ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXVertexDeclaration(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// Shader getters return SELLAVEXShaderEffect, a typed wrapper rather than an opaque SWIGTYPE pointer.
  /// It is still created with ownership false, so disposing it leaves the native shader in place.
  /// </summary>
  public SELLAVEXShaderEffect GetSimpleLinesShader() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(37002)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetSimpleLinesShader(nativeHandle); SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// GetLinesShader and GetSimpleLinesShader call different native entry points. Both return
  /// SELLAVEXShaderEffect, so a caller that mixes them up compiles without error.
  /// </summary>
  public SELLAVEXShaderEffect GetLinesShader() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36983)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetLinesShader(nativeHandle); SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// Mesh getters wrap the pointer in SWIGTYPE_p_SELLAVEXIndexedMesh with ownership false, the same
  /// rule the declaration getters use. A zero native pointer gives null, so callers must check for
  /// null before using the mesh.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXIndexedMesh GetLinesQuadMesh() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36976)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetLinesQuadMesh(nativeHandle); SWIGTYPE_p_SELLAVEXIndexedMesh ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXIndexedMesh(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// The digital lines quad mesh comes from its own native call, separate from GetLinesQuadMesh,
  /// even though both return the same wrapper type.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXIndexedMesh GetDigitalLinesQuadMesh() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36989)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetDigitalLinesQuadMesh(nativeHandle); SWIGTYPE_p_SELLAVEXIndexedMesh ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXIndexedMesh(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// The sprite quad mesh is the third SELLAVEXIndexedMesh getter. GetCpuSpriteQuadMesh returns the
  /// CPU-side type instead, so the two cannot be swapped.
  /// </summary>
  public SWIGTYPE_p_SELLAVEXIndexedMesh GetSpriteQuadMesh() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36966)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetSpriteQuadMesh(nativeHandle); SWIGTYPE_p_SELLAVEXIndexedMesh ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_SELLAVEXIndexedMesh(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// The Cpu mesh getters return SWIGTYPE_p_TSRCPUIndexedMesh, a different type from
  /// SWIGTYPE_p_SELLAVEXIndexedMesh. GetCpuLinesQuadMesh therefore cannot stand in for GetLinesQuadMesh
  /// even though the names differ only by the prefix.
  /// </summary>
  public SWIGTYPE_p_TSRCPUIndexedMesh GetCpuLinesQuadMesh() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36963)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetCpuLinesQuadMesh(nativeHandle); SWIGTYPE_p_TSRCPUIndexedMesh ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_TSRCPUIndexedMesh(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// The CPU digital lines mesh pairs with GetDigitalLinesQuadMesh by name. It returns
  /// SWIGTYPE_p_TSRCPUIndexedMesh, so the compiler rejects passing it where the other mesh type is
  /// expected.
  /// </summary>
  public SWIGTYPE_p_TSRCPUIndexedMesh GetCpuDigitalLinesQuadMesh() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36972)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetCpuDigitalLinesQuadMesh(nativeHandle); SWIGTYPE_p_TSRCPUIndexedMesh ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_TSRCPUIndexedMesh(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// Follows the same pattern as the other CPU mesh getters. The wrapper is created with ownership
  /// false, and any pending native exception replaces the result.
  /// </summary>
  public SWIGTYPE_p_TSRCPUIndexedMesh GetCpuSpriteQuadMesh() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36969)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetCpuSpriteQuadMesh(nativeHandle); SWIGTYPE_p_TSRCPUIndexedMesh ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_TSRCPUIndexedMesh(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// The rects, sprites and candles shaders each come from their own native call. All return the
  /// same SELLAVEXShaderEffect type, so a mix-up is not caught by the compiler.
  /// </summary>
  public SELLAVEXShaderEffect GetRectsShader() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36946)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetRectsShader(nativeHandle); SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// Calls the sprites shader entry point. If the context has been disposed, the call throws before
  /// it reaches the native side, so no native call is made on a zero handle.
  /// </summary>
  public SELLAVEXShaderEffect GetSpritesShader() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36959)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetSpritesShader(nativeHandle); SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// The candles shader getter. Like the rects and sprites shaders, it returns a new non-owning
  /// SELLAVEXShaderEffect on each call.
  /// </summary>
  public SELLAVEXShaderEffect GetCandlesShader() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36952)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetCandlesShader(nativeHandle); SELLAVEXShaderEffect ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderEffect(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// The CPU band quad mesh has no SELLAVEXIndexedMesh counterpart among the getters shown here. It
  /// returns the same TSRCPUIndexedMesh wrapper type as the other Cpu getters.
  /// </summary>
  public SWIGTYPE_p_TSRCPUIndexedMesh GetCpuBandQuadMesh() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36933)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetCpuBandQuadMesh(nativeHandle); SWIGTYPE_p_TSRCPUIndexedMesh ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_TSRCPUIndexedMesh(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
  /// <summary>
  /// This is the digital variant of GetCpuBandQuadMesh, reached through a separate native entry
  /// point. A zero handle, a zero result and a pending native exception are handled in the same way
  /// as in every other getter here.
  /// </summary>
  public SWIGTYPE_p_TSRCPUIndexedMesh GetCpuDigitalBandQuadMesh() { if (nativeHandle.Handle == IntPtr.Zero) { if (swigCMemOwn) throw new ObjectDisposedException(ResourceStrings.GetString(36942)); throw new NullReferenceException(); } IntPtr cPtr = NativeMethods.BRATETORRenderContext_GetCpuDigitalBandQuadMesh(nativeHandle); SWIGTYPE_p_TSRCPUIndexedMesh ret = (cPtr == IntPtr.Zero) ? null : new SWIGTYPE_p_TSRCPUIndexedMesh(cPtr, false); if (NativeMethods.ExceptionState.HasPendingException) throw NativeMethods.ExceptionState.TakePendingException(); return ret; }
}

}
