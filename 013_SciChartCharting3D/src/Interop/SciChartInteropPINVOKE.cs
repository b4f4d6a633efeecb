/*
 * Declares the BrateZaEngine3D entry points for creating, acquiring, activating and deleting
 * effect and effect-manager objects. Constructors and Acquire return raw IntPtr values, while the
 * other calls take a HandleRef, so the managed wrapper stays reachable until the native call
 * returns.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

/// <summary>
/// The entry points of the native 3D engine's effect files (SELLAVEXEffect, BRATETOREffectManager),
/// declared as in BrateZaEngine3DPINVOKE.
/// </summary>
internal class SciChartInteropPINVOKE : A.SwigPInvokeBase {
  /// <summary>
  /// Forcing the base class's static constructor here means its setup runs before any extern method
  /// of this class is first called.
  /// </summary>
  static SciChartInteropPINVOKE() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(A.SwigPInvokeBase).TypeHandle);
  }

  [DllImport("BrateZaEngine3D", EntryPoint="BRATETOREffectManager_Acquire")]
  public static extern IntPtr BRATETOREffectManager_Acquire(string arg0);
  /// <summary>
  /// The two Activate overloads differ only by the trailing uint argument, and each is bound to its
  /// own exported symbol.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEffect_Activate__SWIG_0")]
  public static extern void SELLAVEXEffect_Activate__SWIG_0(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEffect_Activate__SWIG_1")]
  public static extern void SELLAVEXEffect_Activate__SWIG_1(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEffect_AquireShaderEffect")]
  public static extern IntPtr SELLAVEXEffect_AquireShaderEffect(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETOREffectManager")]
  public static extern void delete_BRATETOREffectManager(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXEffect")]
  public static extern void delete_SELLAVEXEffect(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETOREffectManager")]
  public static extern IntPtr new_BRATETOREffectManager();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXEffect")]
  public static extern IntPtr new_SELLAVEXEffect(string arg0);
}

}
