/*
 * Gives each listed engine wrapper a Dispose(bool) that forwards to the shared
 * A.SwigPInvokeBase.Ownership.Release routine with four arguments: the wrapper itself, its pointer
 * field and ownership flag by reference, and the delete entry point from BrateZaEngine3DPINVOKE
 * for that exact type. Three of the classes are nested inside
 * BRATETORSceneEntityObservableCollection and are declared through separate partial blocks of that
 * outer class. No method here does any other work when called.
 */
using System;
using System.Runtime.InteropServices;

// The release half of the engine wrappers that dispose through Dispose(bool): each frees its
// native object through its own delete entry point, once and only when it owns it.

namespace SciChart.Charting3D.Interop {

public partial class BRATETORAxisPlaneCalculator {
  /// <summary>
  /// This is protected virtual, so a derived wrapper can override it and still reach this release
  /// through base.Dispose(disposing). Code outside the hierarchy cannot call it directly.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORAxisPlaneCalculator); }
}

public partial class BRATETORAxisRange {
  /// <summary>
  /// swigCPtr and swigCMemOwn are passed by ref, so Release can update them on this instance.
  /// Passing copies would leave the fields unchanged after the native object is freed.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORAxisRange); }
}

public partial class BRATETORBlendStates {
  /// <summary>
  /// The delete entry point has to be this class's own. Handing BRATETORBlendStates' pointer to
  /// another delete function would run another type's native cleanup.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORBlendStates); }
}

public partial class BRATETORCallbacksBase {
  /// <summary>
  /// A class can declare Dispose(bool) in only one of its partial blocks, so adding another with
  /// this signature elsewhere fails to compile.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORCallbacksBase); }
}

public partial class BRATETORCoordinateCalculator {
  /// <summary>
  /// Swapping the two ref arguments would not compile, since the first is a HandleRef and the
  /// second a bool.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORCoordinateCalculator); }
}

public partial class BRATETORDepthStencilStates {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORDepthStencilStates); }
}

public partial class BRATETORFreeSurfaceMeshDisplacementMapResourceParams {
  /// <summary>
  /// The delete method group converts to the Action&lt;HandleRef&gt; that Release takes, so each
  /// delete entry point here must accept a single HandleRef.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORFreeSurfaceMeshDisplacementMapResourceParams); }
}

public partial class BRATETORFreeSurfaceMeshPaletteParams {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORFreeSurfaceMeshPaletteParams); }
}

public partial class BRATETORFreeSurfaceMeshResourceParams {
  /// <summary>
  /// Each delete name is delete_ followed by the class name, and nested classes include the outer
  /// class name. Only Deref departs from that pattern.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORFreeSurfaceMeshResourceParams); }
}

public partial class BRATETORGlobalShaderConstants {
  /// <summary>
  /// BRATETORGlobalShaderConstants and SELLAVEXGlobalShaderConstants are separate wrappers with
  /// separate delete entry points, and each release passes only its own.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORGlobalShaderConstants); }
}

public partial class BRATETORGradientParams {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORGradientParams); }
}

public partial class BRATETORGridDrawingProperties {
  /// <summary>
  /// Adding a wrapper to this list means copying one line and changing two names: the class and its
  /// delete entry point.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORGridDrawingProperties); }
}

public partial class BRATETORGridHeightmapOffsetsTextureResourceParams {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORGridHeightmapOffsetsTextureResourceParams); }
}

public partial class BRATETORGridHeightmapTextureResourceParams {
  /// <summary>
  /// The heightmap and heightmap-offsets resource parameter classes each pass their own delete
  /// entry point. Swapping them would still compile because both are Action&lt;HandleRef&gt;, so
  /// the pairing has to be checked by eye.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORGridHeightmapTextureResourceParams); }
}

public partial class BRATETORGridMeshResourceParams {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORGridMeshResourceParams); }
}

public partial class BRATETORGridParams {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORGridParams); }
}

public partial class BRATETORIndexedMeshInstance {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORIndexedMeshInstance); }
}

public partial class BRATETORInstancesMesh {
  /// <summary>
  /// BRATETORInstancesMesh, BRATETORMesh and SELLAVEXMesh each release through their own delete
  /// entry point, so the three are not interchangeable when disposed.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORInstancesMesh); }
}

public partial class BRATETORMesh {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORMesh); }
}

public partial class BRATETORPointMarker {
  /// <summary>
  /// Each release here is a single statement. Any extra cleanup that still uses swigCPtr has to
  /// come before the Release call, since Release may change that field.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORPointMarker); }
}

public partial class BRATETORRasterizerStates {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORRasterizerStates); }
}

public partial class BRATETORRenderPassInfo {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORRenderPassInfo); }
}

public partial class BRATETORSceneEntityChildEntitiesObserver {
  /// <summary>
  /// BRATETORSceneEntityChildEntitiesObserver is a separate type from the nested Observer class
  /// below and has its own delete entry point.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORSceneEntityChildEntitiesObserver); }
}

public partial class BRATETORSceneEntityObservableCollection {
  /// <summary>
  /// This releases only the collection's own pointer. Instances of its nested
  /// CollectionChangedArgs, Deref and Observer classes keep their own fields and are released
  /// through their own Dispose.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORSceneEntityObservableCollection); }
}

public partial class BRATETORSceneEntityObservableCollection {

  public partial class CollectionChangedArgs {
    /// <summary>
    /// Inside the nested class, swigCPtr and swigCMemOwn resolve to its own instance fields, so
    /// this frees the CollectionChangedArgs object and not the enclosing collection.
    /// </summary>
    protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORSceneEntityObservableCollection_CollectionChangedArgs); }
  }
}

public partial class BRATETORSceneEntityObservableCollection {

  public partial class Deref {
    /// <summary>
    /// Unlike the other two nested classes, Deref's delete entry point has no
    /// BRATETORSceneEntityObservableCollection prefix.
    /// </summary>
    protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_Deref); }
  }
}

public partial class BRATETORSceneEntityObservableCollection {

  public partial class Observer {
    /// <summary>
    /// Observer follows the same rule as CollectionChangedArgs: its own pointer, its own flag and
    /// its own delete entry point.
    /// </summary>
    protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORSceneEntityObservableCollection_Observer); }
  }
}

public partial class BRATETORSceneWorld {
  /// <summary>
  /// Disposing the scene world wrapper passes only its own pointer. Entity wrappers obtained
  /// elsewhere, such as from VectorBratetorEntity, are separate objects and are not touched here.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORSceneWorld); }
}

public partial class BRATETORSelectionInfo {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_BRATETORSelectionInfo); }
}

public partial class GpuCapabilities {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_GpuCapabilities); }
}

public partial class GpuCapabilityTester {
  /// <summary>
  /// GpuCapabilityTester, GpuCapabilities and GpuRequirements are released independently, so
  /// disposing one wrapper leaves the other wrappers' fields unchanged.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_GpuCapabilityTester); }
}

public partial class GpuRequirements {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_GpuRequirements); }
}

public partial class SCRTWPFInterop {
  /// <summary>
  /// Even when swigCMemOwn is false, this still calls Release. The ownership decision is made
  /// inside Release, not here.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SCRTWPFInterop); }
}

public partial class SELLAVEXBlendDescriptor {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXBlendDescriptor); }
}

public partial class SELLAVEXBlendState {
  /// <summary>
  /// State wrappers such as SELLAVEXBlendState and their descriptor wrappers are separate objects
  /// with separate releases.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXBlendState); }
}

public partial class SELLAVEXBufferDescriptor {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXBufferDescriptor); }
}

public partial class SELLAVEXColor3 {
  /// <summary>
  /// SELLAVEXColor3 and SELLAVEXColor4 each use their own delete entry point.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXColor3); }
}

public partial class SELLAVEXColor4 {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXColor4); }
}

public partial class SELLAVEXDepthStencilDescriptor {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXDepthStencilDescriptor); }
}

public partial class SELLAVEXDepthStencilOpDescriptor {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXDepthStencilOpDescriptor); }
}

public partial class SELLAVEXDepthStencilState {
  /// <summary>
  /// An owning SELLAVEXDepthStencilState instance is freed here. A pointer reached only through an
  /// opaque SWIGTYPE_p_ wrapper is never freed by that wrapper.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXDepthStencilState); }
}

public partial class SELLAVEXDirectionalLight {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXDirectionalLight); }
}

public partial class SELLAVEXEngineInitConfigWindows {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXEngineInitConfigWindows); }
}

public partial class SELLAVEXExcpetionThrowerInterface {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXExcpetionThrowerInterface); }
}

public partial class SELLAVEXExposedObject {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXExposedObject); }
}

public partial class SELLAVEXFont {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXFont); }
}

public partial class SELLAVEXGlobalShaderConstants {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXGlobalShaderConstants); }
}

public partial class SELLAVEXGradientStop {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXGradientStop); }
}

public partial class SELLAVEXGraphicsSubSystem {
  /// <summary>
  /// Only an owning SELLAVEXGraphicsSubSystem instance goes through this release.
  /// SWIGTYPE_p_p_SELLAVEXGraphicsSubSystem carries its pointer without freeing it.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXGraphicsSubSystem); }
}

public partial class SELLAVEXLoggerInterface {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXLoggerInterface); }
}

public partial class SELLAVEXMaterial {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXMaterial); }
}

public partial class SELLAVEXMesh {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXMesh); }
}

public partial class SELLAVEXPlane {
  /// <summary>
  /// The same line serves geometric types such as SELLAVEXPlane and lights such as
  /// SELLAVEXPointLight. The kind of native object makes no difference to the managed release.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXPlane); }
}

public partial class SELLAVEXPointLight {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXPointLight); }
}

public partial class SELLAVEXRasterizerDescriptor {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXRasterizerDescriptor); }
}

public partial class SELLAVEXRasterizerState {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXRasterizerState); }
}

public partial class SELLAVEXRenderTargetBlendDescriptor {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXRenderTargetBlendDescriptor); }
}

public partial class SELLAVEXSamplerDescriptor {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXSamplerDescriptor); }
}

public partial class SELLAVEXSamplerState {
  /// <summary>
  /// SELLAVEXSamplerState and SELLAVEXSamplerDescriptor, like the blend, depth-stencil and
  /// rasterizer pairs, pass separate entry points.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXSamplerState); }
}

public partial class SELLAVEXShaderConstant {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXShaderConstant); }
}

public partial class SELLAVEXShaderConstantEntry {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXShaderConstantEntry); }
}

public partial class SELLAVEXShaderEffect {
  /// <summary>
  /// delete_SELLAVEXShaderEffect here is a different entry point from delete_SELLAVEXEffect in
  /// SciChartInteropPINVOKE, and each must stay with its own wrapper class.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXShaderEffect); }
}

public partial class SELLAVEXShaderResource {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXShaderResource); }
}

public partial class SELLAVEXSimpleBlendDescriptor {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXSimpleBlendDescriptor); }
}

public partial class SELLAVEXSpotLight {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXSpotLight); }
}

public partial class SELLAVEXTexture {
  /// <summary>
  /// SELLAVEXTexture, SELLAVEXTextureBinding, SELLAVEXTextureLayer and SELLAVEXTextureManager each
  /// pass their own delete entry point. Disposing the manager wrapper does not reach the other
  /// texture wrappers' fields.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXTexture); }
}

public partial class SELLAVEXTextureBinding {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXTextureBinding); }
}

public partial class SELLAVEXTextureLayer {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXTextureLayer); }
}

public partial class SELLAVEXTextureManager {
  /// <summary>
  /// Nothing here enforces an order of disposal between wrappers; each Dispose(bool) acts on its
  /// own instance only.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXTextureManager); }
}

public partial class SELLAVEXVector3 {
  /// <summary>
  /// SELLAVEXVector3 keeps its release here, while SELLAVEXVector2 and SELLAVEXVector4 get theirs
  /// from SwigNativeObject through their base constructor.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXVector3); }
}

public partial class SELLAVEXViewPort {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_SELLAVEXViewPort); }
}

public partial class TSRBBox {
  /// <summary>
  /// TSRBBox and TSRWPFTarget use the same release call as every other class here; only the delete
  /// entry point changes.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_TSRBBox); }
}

public partial class TSRWPFTarget {
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_TSRWPFTarget); }
}

public partial class Vector3_d {
  /// <summary>
  /// Vector3_d follows the same delete_ naming rule as the rest, and its entry point is separate
  /// from SELLAVEXVector3's.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_Vector3_d); }
}

public partial class Vectori {
  /// <summary>
  /// Vectori is released here, whereas Vectorf, Vectorul and the string vectors inherit their
  /// release from SwigNativeObject.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_Vectori); }
}

public partial class VectorSelectionInfo {
  /// <summary>
  /// VectorSelectionInfo releases through its own entry point here, while VectorBratetorEntity uses
  /// SwigNativeObject's. Both hand Release the pointer and the ownership flag the same way.
  /// </summary>
  protected virtual void Dispose(bool disposing) { A.SwigPInvokeBase.Ownership.Release(this, ref swigCPtr, ref swigCMemOwn, BrateZaEngine3DPINVOKE.delete_VectorSelectionInfo); }
}

}
