namespace SciChart.Charting3D.Interop {

using System;
using System.Runtime.InteropServices;

/// <summary>
///<para>Represents a global accessor type for shader parameters in the <c>BrateZaEngine3D</c> library.</para>
/// </summary>
public partial class BRATETORGlobalShaderConstants : IDisposable {
  private HandleRef swigCPtr;
  /// <summary>
  /// Constructs a wrapper object by passing an existing unmanaged instance in.
  /// </summary>
  internal BRATETORGlobalShaderConstants(IntPtr cPtr, bool cMemoryOwn)
  {
    swigCMemOwn = cMemoryOwn;
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(BRATETORGlobalShaderConstants obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  /// <summary>
  /// Destructor for the <c>BRATETORGlobalShaderConstants</c> type.
  /// </summary>
    ~BRATETORGlobalShaderConstants() {
  SciChart.Core.Helpers.FinalizerDebugHelper.DebugFinalizer(this);
    Dispose(false);
  }

  public void Dispose() {
    Dispose(true);
    GC.SuppressFinalize(this);
  }

  protected bool swigCMemOwn;
  /// <summary>
  /// Sets the current material to be used in subsequent rendering operations.
  /// </summary>
  public static void SetMaterial(SELLAVEXMaterial pMaterial) {
    // Static: this changes the material for all later rendering, not for one instance, so it must
    // be set before the draw calls it is meant to affect.
    BrateZaEngine3DPINVOKE.BRATETORGlobalShaderConstants_SetMaterial(SELLAVEXMaterial.getCPtr(pMaterial));
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

  /// <summary>
  /// Gets the shader diffuse texture constant for us to reference in code for the
  /// <c>_gLMaterialConstants.UpdateShaderConstantAllPasses()</c> function.
  /// </summary>
  public static SELLAVEXShaderConstant GetDiffuseTexture() {
    IntPtr cPtr = BrateZaEngine3DPINVOKE.BRATETORGlobalShaderConstants_GetDiffuseTexture();
    // The returned constant is not owned by the wrapper; disposing it does not free the native
    // global.
    SELLAVEXShaderConstant ret = (cPtr == IntPtr.Zero) ? null : new SELLAVEXShaderConstant(cPtr, false);
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    return ret;
  }

  /// <summary>
  /// Shader flag for enabling lighting.
  /// </summary>
  public static uint SHADER_FLAG_LIGHTING {
    set {
      // Writes a shared native value, so changing it affects every later shader use that reads
      // this flag.
      BrateZaEngine3DPINVOKE.BRATETORGlobalShaderConstants_SHADER_FLAG_LIGHTING_set(value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.BRATETORGlobalShaderConstants_SHADER_FLAG_LIGHTING_get();
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Shader flag for enabling vertex color blending.
  /// </summary>
  public static uint SHADER_FLAG_VERTEXCOLORS {
    set {
      BrateZaEngine3DPINVOKE.BRATETORGlobalShaderConstants_SHADER_FLAG_VERTEXCOLORS_set(value);
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
    } 
    get {
      uint ret = BrateZaEngine3DPINVOKE.BRATETORGlobalShaderConstants_SHADER_FLAG_VERTEXCOLORS_get();
      if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
      return ret;
    } 
  }

  /// <summary>
  /// Initializes a new instance of the <c>BRATETORGlobalShaderConstants</c> class.
  /// </summary>
  public BRATETORGlobalShaderConstants() : this(BrateZaEngine3DPINVOKE.new_BRATETORGlobalShaderConstants(), true) {
    // Construction failures reported natively surface here as managed exceptions.
    if (BrateZaEngine3DPINVOKE.SWIGPendingException.Pending) throw BrateZaEngine3DPINVOKE.SWIGPendingException.Retrieve();
  }

}

}
