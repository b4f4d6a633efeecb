/*
 * Declares managed entry points into the same native library for three native object types: a grid
 * mesh, a waterfall slice, and a target that can read back selection buffers. Each object is
 * created by its new_ entry point, which returns a raw pointer. That pointer is then passed as the
 * first HandleRef argument to the object's member calls and finally handed to its delete_ entry
 * point. As with the immediate-draw declarations, the static constructor runs the base type's
 * initializer before any native call.
 */
using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

/// <summary>
/// The entry points of the native 3D engine's grid mesh, waterfall slice and WPF target,
/// declared as in BrateZaEngine3DPINVOKE.
/// </summary>
internal class SciChart3DPINVOKE : A.SwigPInvokeBase {
  /// <summary>
  /// Runs the base type's static initializer before the first entry point here is used. Repeated
  /// calls do nothing.
  /// </summary>
  static SciChart3DPINVOKE() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(A.SwigPInvokeBase).TypeHandle);
  }

  /// <summary>
  /// Takes no handle, so the value does not depend on any particular mesh.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMesh_GetMaxPointsSize")]
  public static extern int BRATETORGridMesh_GetMaxPointsSize();
  /// <summary>
  /// The lowercase d differs from SetDataScaleOffset but must stay exactly as exported, since
  /// EntryPoint strings are matched exactly.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMesh_GetdataScaleOffset")]
  public static extern IntPtr BRATETORGridMesh_GetdataScaleOffset(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMesh_RecreateSolidMesh")]
  public static extern void BRATETORGridMesh_RecreateSolidMesh(HandleRef arg0);
  /// <summary>
  /// One export takes only a bool after the handle. The other takes the long parameter list below,
  /// in which the handles keep their wrappers alive during the call.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMesh_Render__SWIG_0")]
  public static extern void BRATETORGridMesh_Render__SWIG_0(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMesh_Render__SWIG_1")]
  public static extern void BRATETORGridMesh_Render__SWIG_1(HandleRef arg0, bool arg1, bool arg2, float arg3, float arg4, float arg5, HandleRef arg6, float arg7, HandleRef arg8, float arg9, float arg10, float arg11, float arg12);
  /// <summary>
  /// Three 32-bit values follow the mesh handle, passed unchecked.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMesh_SetCellColorOverride")]
  public static extern void BRATETORGridMesh_SetCellColorOverride(HandleRef arg0, uint arg1, uint arg2, uint arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMesh_SetClipPlane")]
  public static extern void BRATETORGridMesh_SetClipPlane(HandleRef arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMesh_SetDataScaleOffset")]
  public static extern void BRATETORGridMesh_SetDataScaleOffset(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMesh_UpdateCellInfoMaskTexture")]
  public static extern void BRATETORGridMesh_UpdateCellInfoMaskTexture(HandleRef arg0);
  /// <summary>
  /// Each waterfall-slice flag getter returns a 4-byte BOOL, unmarshalled to a C# bool. The setters
  /// pass bools the same way.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSlice_GetDrawPointMarkers")]
  public static extern bool BRATETORWaterfallSlice_GetDrawPointMarkers(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSlice_GetDrawSlice")]
  public static extern bool BRATETORWaterfallSlice_GetDrawSlice(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSlice_GetDrawStroke")]
  public static extern bool BRATETORWaterfallSlice_GetDrawStroke(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSlice_GetIsSelected")]
  public static extern bool BRATETORWaterfallSlice_GetIsSelected(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSlice_GetIsVolumetric")]
  public static extern bool BRATETORWaterfallSlice_GetIsVolumetric(HandleRef arg0);
  /// <summary>
  /// Returns int while SetStroke takes uint. A stored 0xFF000000 (4278190080) therefore comes back
  /// as -16777216, and a comparison must cast it back to uint without overflow checking.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSlice_GetStroke")]
  public static extern int BRATETORWaterfallSlice_GetStroke(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSlice_Render")]
  public static extern void BRATETORWaterfallSlice_Render(HandleRef arg0);
  /// <summary>
  /// Takes and returns raw pointers. Given a slice pointer, it returns the pointer to use where the
  /// native base type is expected, which may differ in address.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSlice_SWIGUpcast")]
  public static extern IntPtr BRATETORWaterfallSlice_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSlice_SetDrawPointMarkers")]
  public static extern void BRATETORWaterfallSlice_SetDrawPointMarkers(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSlice_SetDrawSlice")]
  public static extern void BRATETORWaterfallSlice_SetDrawSlice(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSlice_SetDrawStroke")]
  public static extern void BRATETORWaterfallSlice_SetDrawStroke(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSlice_SetIsSelected")]
  public static extern void BRATETORWaterfallSlice_SetIsSelected(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSlice_SetIsVolumetric")]
  public static extern void BRATETORWaterfallSlice_SetIsVolumetric(HandleRef arg0, bool arg1);
  /// <summary>
  /// The data arrives as a raw IntPtr, so the caller must keep that memory valid and in place until
  /// the call returns. The float and int are passed unchecked.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSlice_SetSliceData")]
  public static extern void BRATETORWaterfallSlice_SetSliceData(HandleRef arg0, IntPtr arg1, float arg2, int arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSlice_SetStroke")]
  public static extern void BRATETORWaterfallSlice_SetStroke(HandleRef arg0, uint arg1);
  /// <summary>
  /// One float after the handle, passed unchecked.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSlice_Update")]
  public static extern void BRATETORWaterfallSlice_Update(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SCRTWPFTarget_Bind")]
  public static extern void SCRTWPFTarget_Bind(HandleRef arg0);
  /// <summary>
  /// The A, B and __SWIG_1 selection reads share one signature: four uints and a native output
  /// object whose HandleRef keeps it alive for the call.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="SCRTWPFTarget_ReadSelectionBufferA")]
  public static extern void SCRTWPFTarget_ReadSelectionBufferA(HandleRef arg0, uint arg1, uint arg2, uint arg3, uint arg4, HandleRef arg5);
  [DllImport("BrateZaEngine3D", EntryPoint="SCRTWPFTarget_ReadSelectionBufferB")]
  public static extern void SCRTWPFTarget_ReadSelectionBufferB(HandleRef arg0, uint arg1, uint arg2, uint arg3, uint arg4, HandleRef arg5);
  /// <summary>
  /// This overload returns a single 64-bit value for two uint arguments instead of filling an
  /// output object.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="SCRTWPFTarget_ReadSelectionBuffer__SWIG_0")]
  public static extern ulong SCRTWPFTarget_ReadSelectionBuffer__SWIG_0(HandleRef arg0, uint arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SCRTWPFTarget_ReadSelectionBuffer__SWIG_1")]
  public static extern void SCRTWPFTarget_ReadSelectionBuffer__SWIG_1(HandleRef arg0, uint arg1, uint arg2, uint arg3, uint arg4, HandleRef arg5);
  /// <summary>
  /// Same raw-pointer upcast as for the slice, for this target type.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="SCRTWPFTarget_SWIGUpcast")]
  public static extern IntPtr SCRTWPFTarget_SWIGUpcast(IntPtr arg0);
  /// <summary>
  /// Each delete_ call releases the object that the matching new_ call returned.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORGridMesh")]
  public static extern void delete_BRATETORGridMesh(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORWaterfallSlice")]
  public static extern void delete_BRATETORWaterfallSlice(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SCRTWPFTarget")]
  public static extern void delete_SCRTWPFTarget(HandleRef arg0);
  /// <summary>
  /// Two ints, three floats and a native object handle, all passed unchecked. The result is a raw
  /// pointer to wrap.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORGridMesh")]
  public static extern IntPtr new_BRATETORGridMesh(int arg0, int arg1, float arg2, float arg3, float arg4, HandleRef arg5);
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORWaterfallSlice")]
  public static extern IntPtr new_BRATETORWaterfallSlice(float arg0);
  /// <summary>
  /// Takes two 32-bit values and returns a raw pointer to wrap, later released through
  /// delete_SCRTWPFTarget.
  /// </summary>
  [DllImport("BrateZaEngine3D", EntryPoint="new_SCRTWPFTarget")]
  public static extern IntPtr new_SCRTWPFTarget(uint arg0, uint arg1);
}

}
