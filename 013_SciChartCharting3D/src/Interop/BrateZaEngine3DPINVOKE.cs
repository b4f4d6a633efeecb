using System;
using System.Runtime.InteropServices;

namespace SciChart.Charting3D.Interop {

/// <summary>
/// The entry points of the native 3D engine that the engine wrappers of this namespace call,
/// each declared as its call sites use it: pointers to native objects travel as HandleRef or
/// IntPtr, enumerations as int. A.SwigPInvokeBase registers the engine's error callbacks and holds the
/// pending exception that the wrappers check after each call. The engine library
/// (BrateZaEngine3D.dll, which BRATETORDllLoader would unpack) is not shipped with this build,
/// so each call fails.
/// </summary>
internal class BrateZaEngine3DPINVOKE : A.SwigPInvokeBase {
  static BrateZaEngine3DPINVOKE() {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(A.SwigPInvokeBase).TypeHandle);
  }

  [DllImport("BrateZaEngine3D", EntryPoint="ArgbToAbgr")]
  public static extern uint ArgbToAbgr(uint arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_ForceLink")]
  public static extern void BRATETORAxisCubeDescriptor_ForceLink();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_GetObjectType")]
  public static extern IntPtr BRATETORAxisCubeDescriptor_GetObjectType(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_GetObjectTypeName")]
  public static extern string BRATETORAxisCubeDescriptor_GetObjectTypeName();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_SWIGUpcast")]
  public static extern IntPtr BRATETORAxisCubeDescriptor_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_StaticClass")]
  public static extern IntPtr BRATETORAxisCubeDescriptor_StaticClass();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_bIsAxisCubeVisible_get")]
  public static extern bool BRATETORAxisCubeDescriptor_m_bIsAxisCubeVisible_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_bIsAxisCubeVisible_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_bIsAxisCubeVisible_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_bIsCameraChange_get")]
  public static extern bool BRATETORAxisCubeDescriptor_m_bIsCameraChange_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_bIsCameraChange_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_bIsCameraChange_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_bIsXyPlaneVisible_get")]
  public static extern bool BRATETORAxisCubeDescriptor_m_bIsXyPlaneVisible_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_bIsXyPlaneVisible_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_bIsXyPlaneVisible_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_bIsZxPlaneVisible_get")]
  public static extern bool BRATETORAxisCubeDescriptor_m_bIsZxPlaneVisible_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_bIsZxPlaneVisible_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_bIsZxPlaneVisible_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_bIsZyPlaneVisible_get")]
  public static extern bool BRATETORAxisCubeDescriptor_m_bIsZyPlaneVisible_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_bIsZyPlaneVisible_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_bIsZyPlaneVisible_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_ePlaneVisibilityMode_get")]
  public static extern int BRATETORAxisCubeDescriptor_m_ePlaneVisibilityMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_ePlaneVisibilityMode_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_ePlaneVisibilityMode_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_eXyPlaneDrawLabelsMode_get")]
  public static extern int BRATETORAxisCubeDescriptor_m_eXyPlaneDrawLabelsMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_eXyPlaneDrawLabelsMode_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_eXyPlaneDrawLabelsMode_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_eXyPlaneDrawTitlesMode_get")]
  public static extern int BRATETORAxisCubeDescriptor_m_eXyPlaneDrawTitlesMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_eXyPlaneDrawTitlesMode_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_eXyPlaneDrawTitlesMode_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_eXyPlaneVisibilityMode_get")]
  public static extern int BRATETORAxisCubeDescriptor_m_eXyPlaneVisibilityMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_eXyPlaneVisibilityMode_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_eXyPlaneVisibilityMode_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_eZxPlaneDrawLabelsMode_get")]
  public static extern int BRATETORAxisCubeDescriptor_m_eZxPlaneDrawLabelsMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_eZxPlaneDrawLabelsMode_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_eZxPlaneDrawLabelsMode_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_eZxPlaneDrawTitlesMode_get")]
  public static extern int BRATETORAxisCubeDescriptor_m_eZxPlaneDrawTitlesMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_eZxPlaneDrawTitlesMode_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_eZxPlaneDrawTitlesMode_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_eZxPlaneVisibilityMode_get")]
  public static extern int BRATETORAxisCubeDescriptor_m_eZxPlaneVisibilityMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_eZxPlaneVisibilityMode_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_eZxPlaneVisibilityMode_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_eZyPlaneDrawLabelsMode_get")]
  public static extern int BRATETORAxisCubeDescriptor_m_eZyPlaneDrawLabelsMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_eZyPlaneDrawLabelsMode_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_eZyPlaneDrawLabelsMode_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_eZyPlaneDrawTitlesMode_get")]
  public static extern int BRATETORAxisCubeDescriptor_m_eZyPlaneDrawTitlesMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_eZyPlaneDrawTitlesMode_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_eZyPlaneDrawTitlesMode_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_eZyPlaneVisibilityMode_get")]
  public static extern int BRATETORAxisCubeDescriptor_m_eZyPlaneVisibilityMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_eZyPlaneVisibilityMode_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_eZyPlaneVisibilityMode_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_xAxisCursorDesc_get")]
  public static extern IntPtr BRATETORAxisCubeDescriptor_m_xAxisCursorDesc_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_xAxisCursorDesc_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_xAxisCursorDesc_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_xAxisDesc_get")]
  public static extern IntPtr BRATETORAxisCubeDescriptor_m_xAxisDesc_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_xAxisDesc_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_xAxisDesc_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_yAxisCursorDesc_get")]
  public static extern IntPtr BRATETORAxisCubeDescriptor_m_yAxisCursorDesc_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_yAxisCursorDesc_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_yAxisCursorDesc_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_yAxisDesc_get")]
  public static extern IntPtr BRATETORAxisCubeDescriptor_m_yAxisDesc_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_yAxisDesc_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_yAxisDesc_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_zAxisCursorDesc_get")]
  public static extern IntPtr BRATETORAxisCubeDescriptor_m_zAxisCursorDesc_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_zAxisCursorDesc_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_zAxisCursorDesc_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_zAxisDesc_get")]
  public static extern IntPtr BRATETORAxisCubeDescriptor_m_zAxisDesc_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeDescriptor_m_zAxisDesc_set")]
  public static extern void BRATETORAxisCubeDescriptor_m_zAxisDesc_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_DebugRender")]
  public static extern void BRATETORAxisCubeEntity_DebugRender(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_DestroyMeshes")]
  public static extern void BRATETORAxisCubeEntity_DestroyMeshes(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_GetDescriptor")]
  public static extern IntPtr BRATETORAxisCubeEntity_GetDescriptor(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_GetKind")]
  public static extern int BRATETORAxisCubeEntity_GetKind(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_GetPlaneXYEntity")]
  public static extern IntPtr BRATETORAxisCubeEntity_GetPlaneXYEntity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_GetPlaneXZEntity")]
  public static extern IntPtr BRATETORAxisCubeEntity_GetPlaneXZEntity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_GetPlaneZYEntity")]
  public static extern IntPtr BRATETORAxisCubeEntity_GetPlaneZYEntity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_GetSizeX")]
  public static extern float BRATETORAxisCubeEntity_GetSizeX(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_GetSizeY")]
  public static extern float BRATETORAxisCubeEntity_GetSizeY(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_GetSizeZ")]
  public static extern float BRATETORAxisCubeEntity_GetSizeZ(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_IsWallVisible")]
  public static extern bool BRATETORAxisCubeEntity_IsWallVisible(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_OnEngineRestart")]
  public static extern void BRATETORAxisCubeEntity_OnEngineRestart(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_Render")]
  public static extern void BRATETORAxisCubeEntity_Render(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_SWIGUpcast")]
  public static extern IntPtr BRATETORAxisCubeEntity_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_SetManualWallsVisibilityEnabled")]
  public static extern void BRATETORAxisCubeEntity_SetManualWallsVisibilityEnabled(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_SetWallVisible")]
  public static extern void BRATETORAxisCubeEntity_SetWallVisible(HandleRef arg0, int arg1, bool arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_TransformCoordinateToWorld")]
  public static extern IntPtr BRATETORAxisCubeEntity_TransformCoordinateToWorld(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_Update")]
  public static extern void BRATETORAxisCubeEntity_Update(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_UpdateTransforms")]
  public static extern void BRATETORAxisCubeEntity_UpdateTransforms(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_UpdateVisibility")]
  public static extern void BRATETORAxisCubeEntity_UpdateVisibility(HandleRef arg0, HandleRef arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_UpdateXAxisParams")]
  public static extern void BRATETORAxisCubeEntity_UpdateXAxisParams(HandleRef arg0, double arg1, double arg2, double arg3, bool arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCubeEntity_UpdateZAxisParams")]
  public static extern void BRATETORAxisCubeEntity_UpdateZAxisParams(HandleRef arg0, double arg1, double arg2, double arg3, bool arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCursorDescriptor_ForceLink")]
  public static extern void BRATETORAxisCursorDescriptor_ForceLink();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCursorDescriptor_GetObjectType")]
  public static extern IntPtr BRATETORAxisCursorDescriptor_GetObjectType(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCursorDescriptor_GetObjectTypeName")]
  public static extern string BRATETORAxisCursorDescriptor_GetObjectTypeName();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCursorDescriptor_SWIGUpcast")]
  public static extern IntPtr BRATETORAxisCursorDescriptor_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCursorDescriptor_StaticClass")]
  public static extern IntPtr BRATETORAxisCursorDescriptor_StaticClass();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCursorDescriptor_m_AxisLabelTextStyle_get")]
  public static extern IntPtr BRATETORAxisCursorDescriptor_m_AxisLabelTextStyle_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCursorDescriptor_m_AxisLabelTextStyle_set")]
  public static extern void BRATETORAxisCursorDescriptor_m_AxisLabelTextStyle_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCursorDescriptor_m_bCursorLabelsEnabled_get")]
  public static extern bool BRATETORAxisCursorDescriptor_m_bCursorLabelsEnabled_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCursorDescriptor_m_bCursorLabelsEnabled_set")]
  public static extern void BRATETORAxisCursorDescriptor_m_bCursorLabelsEnabled_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCursorDescriptor_m_fCursorLabelPosition_get")]
  public static extern float BRATETORAxisCursorDescriptor_m_fCursorLabelPosition_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCursorDescriptor_m_fCursorLabelPosition_set")]
  public static extern void BRATETORAxisCursorDescriptor_m_fCursorLabelPosition_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCursorDescriptor_m_strCursorLabelText_get")]
  public static extern string BRATETORAxisCursorDescriptor_m_strCursorLabelText_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisCursorDescriptor_m_strCursorLabelText_set")]
  public static extern void BRATETORAxisCursorDescriptor_m_strCursorLabelText_set(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_ForceLink")]
  public static extern void BRATETORAxisDescriptor_ForceLink();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_GetObjectType")]
  public static extern IntPtr BRATETORAxisDescriptor_GetObjectType(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_GetObjectTypeName")]
  public static extern string BRATETORAxisDescriptor_GetObjectTypeName();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_SWIGUpcast")]
  public static extern IntPtr BRATETORAxisDescriptor_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_StaticClass")]
  public static extern IntPtr BRATETORAxisDescriptor_StaticClass();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_LabelTextStyle_get")]
  public static extern IntPtr BRATETORAxisDescriptor_m_LabelTextStyle_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_LabelTextStyle_set")]
  public static extern void BRATETORAxisDescriptor_m_LabelTextStyle_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_MajorLineStyle_get")]
  public static extern IntPtr BRATETORAxisDescriptor_m_MajorLineStyle_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_MajorLineStyle_set")]
  public static extern void BRATETORAxisDescriptor_m_MajorLineStyle_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_MajorTickStyle_get")]
  public static extern IntPtr BRATETORAxisDescriptor_m_MajorTickStyle_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_MajorTickStyle_set")]
  public static extern void BRATETORAxisDescriptor_m_MajorTickStyle_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_MinorLineStyle_get")]
  public static extern IntPtr BRATETORAxisDescriptor_m_MinorLineStyle_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_MinorLineStyle_set")]
  public static extern void BRATETORAxisDescriptor_m_MinorLineStyle_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_MinorTickStyle_get")]
  public static extern IntPtr BRATETORAxisDescriptor_m_MinorTickStyle_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_MinorTickStyle_set")]
  public static extern void BRATETORAxisDescriptor_m_MinorTickStyle_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_TitleTextStyle_get")]
  public static extern IntPtr BRATETORAxisDescriptor_m_TitleTextStyle_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_TitleTextStyle_set")]
  public static extern void BRATETORAxisDescriptor_m_TitleTextStyle_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_afMajors_get")]
  public static extern IntPtr BRATETORAxisDescriptor_m_afMajors_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_afMajors_set")]
  public static extern void BRATETORAxisDescriptor_m_afMajors_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_afMinors_get")]
  public static extern IntPtr BRATETORAxisDescriptor_m_afMinors_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_afMinors_set")]
  public static extern void BRATETORAxisDescriptor_m_afMinors_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_astrMajorExpLabels_get")]
  public static extern IntPtr BRATETORAxisDescriptor_m_astrMajorExpLabels_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_astrMajorExpLabels_set")]
  public static extern void BRATETORAxisDescriptor_m_astrMajorExpLabels_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_astrMajorLabels_get")]
  public static extern IntPtr BRATETORAxisDescriptor_m_astrMajorLabels_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_astrMajorLabels_set")]
  public static extern void BRATETORAxisDescriptor_m_astrMajorLabels_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bBackgroundEnabled_get")]
  public static extern bool BRATETORAxisDescriptor_m_bBackgroundEnabled_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bBackgroundEnabled_set")]
  public static extern void BRATETORAxisDescriptor_m_bBackgroundEnabled_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bBandsEnabled_get")]
  public static extern bool BRATETORAxisDescriptor_m_bBandsEnabled_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bBandsEnabled_set")]
  public static extern void BRATETORAxisDescriptor_m_bBandsEnabled_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bDepthIgnoreEnabled_get")]
  public static extern bool BRATETORAxisDescriptor_m_bDepthIgnoreEnabled_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bDepthIgnoreEnabled_set")]
  public static extern void BRATETORAxisDescriptor_m_bDepthIgnoreEnabled_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bHasFlippedCoords_get")]
  public static extern bool BRATETORAxisDescriptor_m_bHasFlippedCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bHasFlippedCoords_set")]
  public static extern void BRATETORAxisDescriptor_m_bHasFlippedCoords_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bIsLabelCullingEnabled_get")]
  public static extern bool BRATETORAxisDescriptor_m_bIsLabelCullingEnabled_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bIsLabelCullingEnabled_set")]
  public static extern void BRATETORAxisDescriptor_m_bIsLabelCullingEnabled_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bLabelsEnabled_get")]
  public static extern bool BRATETORAxisDescriptor_m_bLabelsEnabled_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bLabelsEnabled_set")]
  public static extern void BRATETORAxisDescriptor_m_bLabelsEnabled_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bMajorLinesEnabled_get")]
  public static extern bool BRATETORAxisDescriptor_m_bMajorLinesEnabled_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bMajorLinesEnabled_set")]
  public static extern void BRATETORAxisDescriptor_m_bMajorLinesEnabled_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bMajorTicksEnabled_get")]
  public static extern bool BRATETORAxisDescriptor_m_bMajorTicksEnabled_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bMajorTicksEnabled_set")]
  public static extern void BRATETORAxisDescriptor_m_bMajorTicksEnabled_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bMinorLinesEnabled_get")]
  public static extern bool BRATETORAxisDescriptor_m_bMinorLinesEnabled_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bMinorLinesEnabled_set")]
  public static extern void BRATETORAxisDescriptor_m_bMinorLinesEnabled_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bMinorTicksEnabled_get")]
  public static extern bool BRATETORAxisDescriptor_m_bMinorTicksEnabled_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bMinorTicksEnabled_set")]
  public static extern void BRATETORAxisDescriptor_m_bMinorTicksEnabled_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bSmoothLabelOverlapAvoidance_get")]
  public static extern bool BRATETORAxisDescriptor_m_bSmoothLabelOverlapAvoidance_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bSmoothLabelOverlapAvoidance_set")]
  public static extern void BRATETORAxisDescriptor_m_bSmoothLabelOverlapAvoidance_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bTitleEnabled_get")]
  public static extern bool BRATETORAxisDescriptor_m_bTitleEnabled_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_bTitleEnabled_set")]
  public static extern void BRATETORAxisDescriptor_m_bTitleEnabled_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_eLabelsRotationMode_get")]
  public static extern int BRATETORAxisDescriptor_m_eLabelsRotationMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_eLabelsRotationMode_set")]
  public static extern void BRATETORAxisDescriptor_m_eLabelsRotationMode_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_eTitleRotationMode_get")]
  public static extern int BRATETORAxisDescriptor_m_eTitleRotationMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_eTitleRotationMode_set")]
  public static extern void BRATETORAxisDescriptor_m_eTitleRotationMode_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_fBorderThickness_get")]
  public static extern float BRATETORAxisDescriptor_m_fBorderThickness_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_fBorderThickness_set")]
  public static extern void BRATETORAxisDescriptor_m_fBorderThickness_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_fLabelsOffset_get")]
  public static extern float BRATETORAxisDescriptor_m_fLabelsOffset_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_fLabelsOffset_set")]
  public static extern void BRATETORAxisDescriptor_m_fLabelsOffset_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_fRangeSize_get")]
  public static extern float BRATETORAxisDescriptor_m_fRangeSize_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_fRangeSize_set")]
  public static extern void BRATETORAxisDescriptor_m_fRangeSize_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_fTitleOffset_get")]
  public static extern float BRATETORAxisDescriptor_m_fTitleOffset_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_fTitleOffset_set")]
  public static extern void BRATETORAxisDescriptor_m_fTitleOffset_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_fVerticalOffset_get")]
  public static extern float BRATETORAxisDescriptor_m_fVerticalOffset_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_fVerticalOffset_set")]
  public static extern void BRATETORAxisDescriptor_m_fVerticalOffset_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_strTitle_get")]
  public static extern string BRATETORAxisDescriptor_m_strTitle_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_strTitle_set")]
  public static extern void BRATETORAxisDescriptor_m_strTitle_set(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_uiAxisBandStyle_get")]
  public static extern uint BRATETORAxisDescriptor_m_uiAxisBandStyle_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_uiAxisBandStyle_set")]
  public static extern void BRATETORAxisDescriptor_m_uiAxisBandStyle_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_uiLabelStyle_get")]
  public static extern uint BRATETORAxisDescriptor_m_uiLabelStyle_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_uiLabelStyle_set")]
  public static extern void BRATETORAxisDescriptor_m_uiLabelStyle_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_vBackgroundColor_get")]
  public static extern IntPtr BRATETORAxisDescriptor_m_vBackgroundColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_vBackgroundColor_set")]
  public static extern void BRATETORAxisDescriptor_m_vBackgroundColor_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_vBandColor_get")]
  public static extern IntPtr BRATETORAxisDescriptor_m_vBandColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_vBandColor_set")]
  public static extern void BRATETORAxisDescriptor_m_vBandColor_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_vBorderColor_get")]
  public static extern IntPtr BRATETORAxisDescriptor_m_vBorderColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisDescriptor_m_vBorderColor_set")]
  public static extern void BRATETORAxisDescriptor_m_vBorderColor_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_ApplyTransformNegativeXY")]
  public static extern void BRATETORAxisPlaneCalculator_ApplyTransformNegativeXY(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_ApplyTransformNegativeXZ")]
  public static extern void BRATETORAxisPlaneCalculator_ApplyTransformNegativeXZ(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_ApplyTransformNegativeZY")]
  public static extern void BRATETORAxisPlaneCalculator_ApplyTransformNegativeZY(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_ApplyTransformPositiveXY")]
  public static extern void BRATETORAxisPlaneCalculator_ApplyTransformPositiveXY(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_ApplyTransformPositiveXZ")]
  public static extern void BRATETORAxisPlaneCalculator_ApplyTransformPositiveXZ(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_ApplyTransformPositiveZY")]
  public static extern void BRATETORAxisPlaneCalculator_ApplyTransformPositiveZY(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_GetDepthXY")]
  public static extern float BRATETORAxisPlaneCalculator_GetDepthXY(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_GetDepthXZ")]
  public static extern float BRATETORAxisPlaneCalculator_GetDepthXZ(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_GetDepthZY")]
  public static extern float BRATETORAxisPlaneCalculator_GetDepthZY(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_GetHeightXY")]
  public static extern float BRATETORAxisPlaneCalculator_GetHeightXY(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_GetHeightXZ")]
  public static extern float BRATETORAxisPlaneCalculator_GetHeightXZ(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_GetHeightZY")]
  public static extern float BRATETORAxisPlaneCalculator_GetHeightZY(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_GetPlaneNegativeXY")]
  public static extern IntPtr BRATETORAxisPlaneCalculator_GetPlaneNegativeXY(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_GetPlaneNegativeXZ")]
  public static extern IntPtr BRATETORAxisPlaneCalculator_GetPlaneNegativeXZ(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_GetPlaneNegativeZY")]
  public static extern IntPtr BRATETORAxisPlaneCalculator_GetPlaneNegativeZY(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_GetPlanePositiveXY")]
  public static extern IntPtr BRATETORAxisPlaneCalculator_GetPlanePositiveXY(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_GetPlanePositiveXZ")]
  public static extern IntPtr BRATETORAxisPlaneCalculator_GetPlanePositiveXZ(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_GetPlanePositiveZY")]
  public static extern IntPtr BRATETORAxisPlaneCalculator_GetPlanePositiveZY(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_GetWidthXY")]
  public static extern float BRATETORAxisPlaneCalculator_GetWidthXY(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_GetWidthXZ")]
  public static extern float BRATETORAxisPlaneCalculator_GetWidthXZ(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_GetWidthZY")]
  public static extern float BRATETORAxisPlaneCalculator_GetWidthZY(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneCalculator_SetSize")]
  public static extern void BRATETORAxisPlaneCalculator_SetSize(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneEntity_DestroyMeshes")]
  public static extern void BRATETORAxisPlaneEntity_DestroyMeshes(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneEntity_SWIGUpcast")]
  public static extern IntPtr BRATETORAxisPlaneEntity_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisPlaneEntity_UpdateVisibility")]
  public static extern void BRATETORAxisPlaneEntity_UpdateVisibility(HandleRef arg0, HandleRef arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisRange_Assign")]
  public static extern void BRATETORAxisRange_Assign(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisRange_m_fDiff_get")]
  public static extern float BRATETORAxisRange_m_fDiff_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisRange_m_fDiff_set")]
  public static extern void BRATETORAxisRange_m_fDiff_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisRange_m_fMax_get")]
  public static extern float BRATETORAxisRange_m_fMax_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisRange_m_fMax_set")]
  public static extern void BRATETORAxisRange_m_fMax_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisRange_m_fMin_get")]
  public static extern float BRATETORAxisRange_m_fMin_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORAxisRange_m_fMin_set")]
  public static extern void BRATETORAxisRange_m_fMin_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORBlendStates_GetAlphaBlendState")]
  public static extern IntPtr BRATETORBlendStates_GetAlphaBlendState();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORBlendStates_GetDefaultBlendState")]
  public static extern IntPtr BRATETORBlendStates_GetDefaultBlendState();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORBlendStates_GetHudAlphaBlendState")]
  public static extern IntPtr BRATETORBlendStates_GetHudAlphaBlendState();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacksBase_GetActiveWorld")]
  public static extern IntPtr BRATETORCallbacksBase_GetActiveWorld(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacksBase_SetActiveWorld")]
  public static extern void BRATETORCallbacksBase_SetActiveWorld(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_GetActiveWorld")]
  public static extern IntPtr BRATETORCallbacks_GetActiveWorld(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_GetCallBacks")]
  public static extern IntPtr BRATETORCallbacks_GetCallBacks();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_GetControlFp")]
  public static extern int BRATETORCallbacks_GetControlFp(out uint arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_GetDrawFps")]
  public static extern bool BRATETORCallbacks_GetDrawFps(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_GetDrawXyzGizmo")]
  public static extern bool BRATETORCallbacks_GetDrawXyzGizmo(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_GetMainLight")]
  public static extern IntPtr BRATETORCallbacks_GetMainLight(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_GetRenderingPipeline")]
  public static extern IntPtr BRATETORCallbacks_GetRenderingPipeline(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_IsVertexTexturesSupported")]
  public static extern bool BRATETORCallbacks_IsVertexTexturesSupported(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_OnDrawFrame")]
  public static extern void BRATETORCallbacks_OnDrawFrame(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_OnDrawInterface")]
  public static extern void BRATETORCallbacks_OnDrawInterface(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_OnEvent")]
  public static extern void BRATETORCallbacks_OnEvent(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_OnFileSystemInitialized")]
  public static extern void BRATETORCallbacks_OnFileSystemInitialized(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_OnInitEngine")]
  public static extern void BRATETORCallbacks_OnInitEngine(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_OnInitGraphics")]
  public static extern void BRATETORCallbacks_OnInitGraphics(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_OnResize")]
  public static extern void BRATETORCallbacks_OnResize(HandleRef arg0, uint arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_OnShutdownEngine")]
  public static extern void BRATETORCallbacks_OnShutdownEngine(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_OnTouchDelta")]
  public static extern void BRATETORCallbacks_OnTouchDelta(HandleRef arg0, float arg1, float arg2, int arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_OnTouchEvent")]
  public static extern void BRATETORCallbacks_OnTouchEvent(HandleRef arg0, int arg1, int arg2, HandleRef arg3, int arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_OnUpdate")]
  public static extern void BRATETORCallbacks_OnUpdate(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_SWIGUpcast")]
  public static extern IntPtr BRATETORCallbacks_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_SetActiveWorld")]
  public static extern void BRATETORCallbacks_SetActiveWorld(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_SetDrawFps")]
  public static extern void BRATETORCallbacks_SetDrawFps(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCallbacks_SetDrawXyzGizmo")]
  public static extern void BRATETORCallbacks_SetDrawXyzGizmo(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORColumnsSceneEntity_GetColor")]
  public static extern uint BRATETORColumnsSceneEntity_GetColor(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORColumnsSceneEntity_GetInstanceMesh")]
  public static extern IntPtr BRATETORColumnsSceneEntity_GetInstanceMesh(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORColumnsSceneEntity_GetInstanceSize")]
  public static extern float BRATETORColumnsSceneEntity_GetInstanceSize(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORColumnsSceneEntity_GetKind")]
  public static extern int BRATETORColumnsSceneEntity_GetKind(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORColumnsSceneEntity_GetMesh")]
  public static extern IntPtr BRATETORColumnsSceneEntity_GetMesh(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORColumnsSceneEntity_GetYZeroLine")]
  public static extern float BRATETORColumnsSceneEntity_GetYZeroLine(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORColumnsSceneEntity_Render")]
  public static extern void BRATETORColumnsSceneEntity_Render(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORColumnsSceneEntity_RenderRaw")]
  public static extern void BRATETORColumnsSceneEntity_RenderRaw(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORColumnsSceneEntity_SWIGUpcast")]
  public static extern IntPtr BRATETORColumnsSceneEntity_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORColumnsSceneEntity_SetColor")]
  public static extern void BRATETORColumnsSceneEntity_SetColor(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORColumnsSceneEntity_SetInstanceMesh")]
  public static extern void BRATETORColumnsSceneEntity_SetInstanceMesh(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORColumnsSceneEntity_SetInstanceSize")]
  public static extern void BRATETORColumnsSceneEntity_SetInstanceSize(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORColumnsSceneEntity_SetMaterial")]
  public static extern void BRATETORColumnsSceneEntity_SetMaterial(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORColumnsSceneEntity_SetOpacity")]
  public static extern void BRATETORColumnsSceneEntity_SetOpacity(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORColumnsSceneEntity_SetYZeroLine")]
  public static extern void BRATETORColumnsSceneEntity_SetYZeroLine(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORColumnsSceneEntity_UpdateHeightMap")]
  public static extern void BRATETORColumnsSceneEntity_UpdateHeightMap(HandleRef arg0, uint arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORColumnsSceneEntity_UpdateMeshes")]
  public static extern void BRATETORColumnsSceneEntity_UpdateMeshes(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, int arg6);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCoordinateCalculator_GetCoordinate__SWIG_0")]
  public static extern double BRATETORCoordinateCalculator_GetCoordinate__SWIG_0(HandleRef arg0, double arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCoordinateCalculator_GetCoordinate__SWIG_1")]
  public static extern float BRATETORCoordinateCalculator_GetCoordinate__SWIG_1(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCoordinateCalculator_GetCoordinatesOffset")]
  public static extern double BRATETORCoordinateCalculator_GetCoordinatesOffset(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCoordinateCalculator_GetCoordinates__SWIG_0")]
  public static extern void BRATETORCoordinateCalculator_GetCoordinates__SWIG_0(HandleRef arg0, HandleRef arg1, HandleRef arg2, int arg3, double arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCoordinateCalculator_GetCoordinates__SWIG_1")]
  public static extern void BRATETORCoordinateCalculator_GetCoordinates__SWIG_1(HandleRef arg0, HandleRef arg1, HandleRef arg2, int arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCoordinateCalculator_GetDataValue")]
  public static extern double BRATETORCoordinateCalculator_GetDataValue(HandleRef arg0, double arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCoordinateCalculator_GetViewportOffset")]
  public static extern double BRATETORCoordinateCalculator_GetViewportOffset(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCoordinateCalculator_GetVisibleMax")]
  public static extern double BRATETORCoordinateCalculator_GetVisibleMax(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCoordinateCalculator_GetVisibleMin")]
  public static extern double BRATETORCoordinateCalculator_GetVisibleMin(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORCoordinateCalculator_SetCoordinatesOffset")]
  public static extern void BRATETORCoordinateCalculator_SetCoordinatesOffset(HandleRef arg0, double arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORDepthStencilStates_GetDefaultDepthState")]
  public static extern IntPtr BRATETORDepthStencilStates_GetDefaultDepthState();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORDepthStencilStates_GetDepthTestDisabledState")]
  public static extern IntPtr BRATETORDepthStencilStates_GetDepthTestDisabledState();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORDepthStencilStates_GetDepthWriteDisabledState")]
  public static extern IntPtr BRATETORDepthStencilStates_GetDepthWriteDisabledState();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFpsEntity_GetFontName")]
  public static extern string BRATETORFpsEntity_GetFontName(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFpsEntity_GetFontSize")]
  public static extern int BRATETORFpsEntity_GetFontSize(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFpsEntity_GetKind")]
  public static extern int BRATETORFpsEntity_GetKind(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFpsEntity_GetTextColor")]
  public static extern IntPtr BRATETORFpsEntity_GetTextColor(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFpsEntity_OnEngineRestart")]
  public static extern void BRATETORFpsEntity_OnEngineRestart(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFpsEntity_Render")]
  public static extern void BRATETORFpsEntity_Render(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFpsEntity_SWIGUpcast")]
  public static extern IntPtr BRATETORFpsEntity_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFpsEntity_SetFontName")]
  public static extern void BRATETORFpsEntity_SetFontName(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFpsEntity_SetFontSize")]
  public static extern void BRATETORFpsEntity_SetFontSize(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFpsEntity_SetTextColor__SWIG_0")]
  public static extern void BRATETORFpsEntity_SetTextColor__SWIG_0(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFpsEntity_SetTextColor__SWIG_1")]
  public static extern void BRATETORFpsEntity_SetTextColor__SWIG_1(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_iHeight_get")]
  public static extern int BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_iHeight_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_iHeight_set")]
  public static extern void BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_iHeight_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_iWidth_get")]
  public static extern int BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_iWidth_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_iWidth_set")]
  public static extern void BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_iWidth_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_paDisplCoords_get")]
  public static extern IntPtr BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_paDisplCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_paDisplCoords_set")]
  public static extern void BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_paDisplCoords_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_pvPackedFloatParams_get")]
  public static extern IntPtr BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_pvPackedFloatParams_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_pvPackedFloatParams_set")]
  public static extern void BRATETORFreeSurfaceMeshDisplacementMapResourceParams_m_pvPackedFloatParams_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshPaletteParams_m_eAxisWeightMode_get")]
  public static extern int BRATETORFreeSurfaceMeshPaletteParams_m_eAxisWeightMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshPaletteParams_m_eAxisWeightMode_set")]
  public static extern void BRATETORFreeSurfaceMeshPaletteParams_m_eAxisWeightMode_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshPaletteParams_m_eMinMaxMode_get")]
  public static extern int BRATETORFreeSurfaceMeshPaletteParams_m_eMinMaxMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshPaletteParams_m_eMinMaxMode_set")]
  public static extern void BRATETORFreeSurfaceMeshPaletteParams_m_eMinMaxMode_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshPaletteParams_m_fAzimuthalFactor_get")]
  public static extern float BRATETORFreeSurfaceMeshPaletteParams_m_fAzimuthalFactor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshPaletteParams_m_fAzimuthalFactor_set")]
  public static extern void BRATETORFreeSurfaceMeshPaletteParams_m_fAzimuthalFactor_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshPaletteParams_m_fPolarFactor_get")]
  public static extern float BRATETORFreeSurfaceMeshPaletteParams_m_fPolarFactor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshPaletteParams_m_fPolarFactor_set")]
  public static extern void BRATETORFreeSurfaceMeshPaletteParams_m_fPolarFactor_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshPaletteParams_m_fRadialFactor_get")]
  public static extern float BRATETORFreeSurfaceMeshPaletteParams_m_fRadialFactor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshPaletteParams_m_fRadialFactor_set")]
  public static extern void BRATETORFreeSurfaceMeshPaletteParams_m_fRadialFactor_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshPaletteParams_m_vAxialFactor_get")]
  public static extern IntPtr BRATETORFreeSurfaceMeshPaletteParams_m_vAxialFactor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshPaletteParams_m_vAxialFactor_set")]
  public static extern void BRATETORFreeSurfaceMeshPaletteParams_m_vAxialFactor_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshPaletteParams_m_vMax_get")]
  public static extern IntPtr BRATETORFreeSurfaceMeshPaletteParams_m_vMax_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshPaletteParams_m_vMax_set")]
  public static extern void BRATETORFreeSurfaceMeshPaletteParams_m_vMax_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshPaletteParams_m_vMin_get")]
  public static extern IntPtr BRATETORFreeSurfaceMeshPaletteParams_m_vMin_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshPaletteParams_m_vMin_set")]
  public static extern void BRATETORFreeSurfaceMeshPaletteParams_m_vMin_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshPaletteParams_m_vOrigin_get")]
  public static extern IntPtr BRATETORFreeSurfaceMeshPaletteParams_m_vOrigin_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshPaletteParams_m_vOrigin_set")]
  public static extern void BRATETORFreeSurfaceMeshPaletteParams_m_vOrigin_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshResourceParams_m_iHeight_get")]
  public static extern int BRATETORFreeSurfaceMeshResourceParams_m_iHeight_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshResourceParams_m_iHeight_set")]
  public static extern void BRATETORFreeSurfaceMeshResourceParams_m_iHeight_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshResourceParams_m_iWidth_get")]
  public static extern int BRATETORFreeSurfaceMeshResourceParams_m_iWidth_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshResourceParams_m_iWidth_set")]
  public static extern void BRATETORFreeSurfaceMeshResourceParams_m_iWidth_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshResourceParams_m_pSelectionHelper_get")]
  public static extern IntPtr BRATETORFreeSurfaceMeshResourceParams_m_pSelectionHelper_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMeshResourceParams_m_pSelectionHelper_set")]
  public static extern void BRATETORFreeSurfaceMeshResourceParams_m_pSelectionHelper_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMesh_GetOpacity")]
  public static extern float BRATETORFreeSurfaceMesh_GetOpacity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMesh_Render")]
  public static extern void BRATETORFreeSurfaceMesh_Render(HandleRef arg0, HandleRef arg1, HandleRef arg2, int arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMesh_SWIGUpcast")]
  public static extern IntPtr BRATETORFreeSurfaceMesh_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMesh_SetCellColorOverride")]
  public static extern void BRATETORFreeSurfaceMesh_SetCellColorOverride(HandleRef arg0, uint arg1, uint arg2, uint arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMesh_SetCoordinatesOffset")]
  public static extern void BRATETORFreeSurfaceMesh_SetCoordinatesOffset(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMesh_SetDisplacementAxesConstraints")]
  public static extern void BRATETORFreeSurfaceMesh_SetDisplacementAxesConstraints(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMesh_SetDisplacementScale")]
  public static extern void BRATETORFreeSurfaceMesh_SetDisplacementScale(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMesh_SetOpacity")]
  public static extern void BRATETORFreeSurfaceMesh_SetOpacity(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceMesh_UpdateCellInfoMaskTexture")]
  public static extern void BRATETORFreeSurfaceMesh_UpdateCellInfoMaskTexture(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceSceneEntity_GetHeightMap")]
  public static extern IntPtr BRATETORFreeSurfaceSceneEntity_GetHeightMap(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceSceneEntity_GetKind")]
  public static extern int BRATETORFreeSurfaceSceneEntity_GetKind(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceSceneEntity_OnEngineRestart")]
  public static extern void BRATETORFreeSurfaceSceneEntity_OnEngineRestart(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceSceneEntity_Render")]
  public static extern void BRATETORFreeSurfaceSceneEntity_Render(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceSceneEntity_RenderRaw")]
  public static extern void BRATETORFreeSurfaceSceneEntity_RenderRaw(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceSceneEntity_SWIGUpcast")]
  public static extern IntPtr BRATETORFreeSurfaceSceneEntity_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceSceneEntity_SetCoordinatesOffset")]
  public static extern void BRATETORFreeSurfaceSceneEntity_SetCoordinatesOffset(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceSceneEntity_SetDisplacementPropagation")]
  public static extern void BRATETORFreeSurfaceSceneEntity_SetDisplacementPropagation(HandleRef arg0, float arg1, float arg2, float arg3, bool arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceSceneEntity_SetDisplacementScale")]
  public static extern void BRATETORFreeSurfaceSceneEntity_SetDisplacementScale(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceSceneEntity_SetGridDrawingProperties")]
  public static extern void BRATETORFreeSurfaceSceneEntity_SetGridDrawingProperties(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceSceneEntity_SetMaterial")]
  public static extern void BRATETORFreeSurfaceSceneEntity_SetMaterial(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceSceneEntity_SetPaletteParams")]
  public static extern void BRATETORFreeSurfaceSceneEntity_SetPaletteParams(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceSceneEntity_SetTexture")]
  public static extern void BRATETORFreeSurfaceSceneEntity_SetTexture(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceSceneEntity_UpdateDisplacementCoordinates")]
  public static extern void BRATETORFreeSurfaceSceneEntity_UpdateDisplacementCoordinates(HandleRef arg0, IntPtr arg1, int arg2, int arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORFreeSurfaceSceneEntity_UpdateMeshes")]
  public static extern void BRATETORFreeSurfaceSceneEntity_UpdateMeshes(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, int arg6, int arg7);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGlobalShaderConstants_GetDiffuseTexture")]
  public static extern IntPtr BRATETORGlobalShaderConstants_GetDiffuseTexture();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGlobalShaderConstants_SHADER_FLAG_LIGHTING_get")]
  public static extern uint BRATETORGlobalShaderConstants_SHADER_FLAG_LIGHTING_get();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGlobalShaderConstants_SHADER_FLAG_LIGHTING_set")]
  public static extern void BRATETORGlobalShaderConstants_SHADER_FLAG_LIGHTING_set(uint arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGlobalShaderConstants_SHADER_FLAG_VERTEXCOLORS_get")]
  public static extern uint BRATETORGlobalShaderConstants_SHADER_FLAG_VERTEXCOLORS_get();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGlobalShaderConstants_SHADER_FLAG_VERTEXCOLORS_set")]
  public static extern void BRATETORGlobalShaderConstants_SHADER_FLAG_VERTEXCOLORS_set(uint arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGlobalShaderConstants_SetMaterial")]
  public static extern void BRATETORGlobalShaderConstants_SetMaterial(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGradientParams_m_vParams_get")]
  public static extern IntPtr BRATETORGradientParams_m_vParams_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGradientParams_m_vParams_set")]
  public static extern void BRATETORGradientParams_m_vParams_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGradientParams_m_vXMinMaxFactor_get")]
  public static extern IntPtr BRATETORGradientParams_m_vXMinMaxFactor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGradientParams_m_vXMinMaxFactor_set")]
  public static extern void BRATETORGradientParams_m_vXMinMaxFactor_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGradientParams_m_vYMinMaxFactor_get")]
  public static extern IntPtr BRATETORGradientParams_m_vYMinMaxFactor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGradientParams_m_vYMinMaxFactor_set")]
  public static extern void BRATETORGradientParams_m_vYMinMaxFactor_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGradientParams_m_vZMinMaxFactor_get")]
  public static extern IntPtr BRATETORGradientParams_m_vZMinMaxFactor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGradientParams_m_vZMinMaxFactor_set")]
  public static extern void BRATETORGradientParams_m_vZMinMaxFactor_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_bDrawBackSide_get")]
  public static extern bool BRATETORGridDrawingProperties_m_bDrawBackSide_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_bDrawBackSide_set")]
  public static extern void BRATETORGridDrawingProperties_m_bDrawBackSide_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_bNormalsPS_get")]
  public static extern bool BRATETORGridDrawingProperties_m_bNormalsPS_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_bNormalsPS_set")]
  public static extern void BRATETORGridDrawingProperties_m_bNormalsPS_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_bUseGradient_get")]
  public static extern bool BRATETORGridDrawingProperties_m_bUseGradient_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_bUseGradient_set")]
  public static extern void BRATETORGridDrawingProperties_m_bUseGradient_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_bUseSolidCells_get")]
  public static extern bool BRATETORGridDrawingProperties_m_bUseSolidCells_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_bUseSolidCells_set")]
  public static extern void BRATETORGridDrawingProperties_m_bUseSolidCells_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_eDrawMeshAs_get")]
  public static extern int BRATETORGridDrawingProperties_m_eDrawMeshAs_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_eDrawMeshAs_set")]
  public static extern void BRATETORGridDrawingProperties_m_eDrawMeshAs_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_fContourInterval_get")]
  public static extern float BRATETORGridDrawingProperties_m_fContourInterval_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_fContourInterval_set")]
  public static extern void BRATETORGridDrawingProperties_m_fContourInterval_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_fContourOffset_get")]
  public static extern float BRATETORGridDrawingProperties_m_fContourOffset_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_fContourOffset_set")]
  public static extern void BRATETORGridDrawingProperties_m_fContourOffset_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_fContourThickness_get")]
  public static extern float BRATETORGridDrawingProperties_m_fContourThickness_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_fContourThickness_set")]
  public static extern void BRATETORGridDrawingProperties_m_fContourThickness_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_fHardNormals_get")]
  public static extern float BRATETORGridDrawingProperties_m_fHardNormals_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_fHardNormals_set")]
  public static extern void BRATETORGridDrawingProperties_m_fHardNormals_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_fHighlight_get")]
  public static extern float BRATETORGridDrawingProperties_m_fHighlight_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_fHighlight_set")]
  public static extern void BRATETORGridDrawingProperties_m_fHighlight_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_fLightingAmount_get")]
  public static extern float BRATETORGridDrawingProperties_m_fLightingAmount_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_fLightingAmount_set")]
  public static extern void BRATETORGridDrawingProperties_m_fLightingAmount_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_fShininess_get")]
  public static extern float BRATETORGridDrawingProperties_m_fShininess_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_fShininess_set")]
  public static extern void BRATETORGridDrawingProperties_m_fShininess_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_fStrokeThickness_get")]
  public static extern float BRATETORGridDrawingProperties_m_fStrokeThickness_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_fStrokeThickness_set")]
  public static extern void BRATETORGridDrawingProperties_m_fStrokeThickness_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_vContourColor_get")]
  public static extern IntPtr BRATETORGridDrawingProperties_m_vContourColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_vContourColor_set")]
  public static extern void BRATETORGridDrawingProperties_m_vContourColor_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_vWireframeStroke_get")]
  public static extern IntPtr BRATETORGridDrawingProperties_m_vWireframeStroke_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridDrawingProperties_m_vWireframeStroke_set")]
  public static extern void BRATETORGridDrawingProperties_m_vWireframeStroke_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridHeightmapOffsetsTextureResourceParams_m_iHeight_get")]
  public static extern int BRATETORGridHeightmapOffsetsTextureResourceParams_m_iHeight_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridHeightmapOffsetsTextureResourceParams_m_iHeight_set")]
  public static extern void BRATETORGridHeightmapOffsetsTextureResourceParams_m_iHeight_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridHeightmapOffsetsTextureResourceParams_m_iWidth_get")]
  public static extern int BRATETORGridHeightmapOffsetsTextureResourceParams_m_iWidth_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridHeightmapOffsetsTextureResourceParams_m_iWidth_set")]
  public static extern void BRATETORGridHeightmapOffsetsTextureResourceParams_m_iWidth_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridHeightmapOffsetsTextureResourceParams_m_paOffsetsCoords_get")]
  public static extern IntPtr BRATETORGridHeightmapOffsetsTextureResourceParams_m_paOffsetsCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridHeightmapOffsetsTextureResourceParams_m_paOffsetsCoords_set")]
  public static extern void BRATETORGridHeightmapOffsetsTextureResourceParams_m_paOffsetsCoords_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridHeightmapTextureResourceParams_m_iHeight_get")]
  public static extern int BRATETORGridHeightmapTextureResourceParams_m_iHeight_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridHeightmapTextureResourceParams_m_iHeight_set")]
  public static extern void BRATETORGridHeightmapTextureResourceParams_m_iHeight_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridHeightmapTextureResourceParams_m_iWidth_get")]
  public static extern int BRATETORGridHeightmapTextureResourceParams_m_iWidth_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridHeightmapTextureResourceParams_m_iWidth_set")]
  public static extern void BRATETORGridHeightmapTextureResourceParams_m_iWidth_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridHeightmapTextureResourceParams_m_paHightCoords_get")]
  public static extern IntPtr BRATETORGridHeightmapTextureResourceParams_m_paHightCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridHeightmapTextureResourceParams_m_paHightCoords_set")]
  public static extern void BRATETORGridHeightmapTextureResourceParams_m_paHightCoords_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridHeightmapTextureResourceParams_m_pvPackedFloatParams_get")]
  public static extern IntPtr BRATETORGridHeightmapTextureResourceParams_m_pvPackedFloatParams_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridHeightmapTextureResourceParams_m_pvPackedFloatParams_set")]
  public static extern void BRATETORGridHeightmapTextureResourceParams_m_pvPackedFloatParams_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshEntity_GetCustomMeshResolution")]
  public static extern int BRATETORGridMeshEntity_GetCustomMeshResolution(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshEntity_GetHeightMap")]
  public static extern IntPtr BRATETORGridMeshEntity_GetHeightMap(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshEntity_GetKind")]
  public static extern int BRATETORGridMeshEntity_GetKind(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshEntity_GetSamplingMode")]
  public static extern int BRATETORGridMeshEntity_GetSamplingMode(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshEntity_InvalidateMesh")]
  public static extern void BRATETORGridMeshEntity_InvalidateMesh(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshEntity_OnEngineRestart")]
  public static extern void BRATETORGridMeshEntity_OnEngineRestart(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshEntity_Render")]
  public static extern void BRATETORGridMeshEntity_Render(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshEntity_RenderRaw")]
  public static extern void BRATETORGridMeshEntity_RenderRaw(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshEntity_SWIGUpcast")]
  public static extern IntPtr BRATETORGridMeshEntity_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshEntity_SetCustomMeshResolution")]
  public static extern void BRATETORGridMeshEntity_SetCustomMeshResolution(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshEntity_SetGridDrawingProperties")]
  public static extern void BRATETORGridMeshEntity_SetGridDrawingProperties(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshEntity_SetHeightmapScaleOffset")]
  public static extern void BRATETORGridMeshEntity_SetHeightmapScaleOffset(HandleRef arg0, double arg1, double arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshEntity_SetMaterial")]
  public static extern void BRATETORGridMeshEntity_SetMaterial(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshEntity_SetMeshRange")]
  public static extern void BRATETORGridMeshEntity_SetMeshRange(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshEntity_SetSamplingMode")]
  public static extern void BRATETORGridMeshEntity_SetSamplingMode(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshEntity_SetTexture")]
  public static extern void BRATETORGridMeshEntity_SetTexture(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshEntity_SetVisibleRange")]
  public static extern void BRATETORGridMeshEntity_SetVisibleRange(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshEntity_UpdateMeshes")]
  public static extern void BRATETORGridMeshEntity_UpdateMeshes(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, int arg4, int arg5, int arg6, int arg7);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_bCustomMeshSize_get")]
  public static extern bool BRATETORGridMeshResourceParams_m_bCustomMeshSize_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_bCustomMeshSize_set")]
  public static extern void BRATETORGridMeshResourceParams_m_bCustomMeshSize_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_eGridPartitioningMethod_get")]
  public static extern int BRATETORGridMeshResourceParams_m_eGridPartitioningMethod_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_eGridPartitioningMethod_set")]
  public static extern void BRATETORGridMeshResourceParams_m_eGridPartitioningMethod_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_eResolution_get")]
  public static extern int BRATETORGridMeshResourceParams_m_eResolution_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_eResolution_set")]
  public static extern void BRATETORGridMeshResourceParams_m_eResolution_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_iCustomMeshHeight_get")]
  public static extern int BRATETORGridMeshResourceParams_m_iCustomMeshHeight_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_iCustomMeshHeight_set")]
  public static extern void BRATETORGridMeshResourceParams_m_iCustomMeshHeight_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_iCustomMeshWidth_get")]
  public static extern int BRATETORGridMeshResourceParams_m_iCustomMeshWidth_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_iCustomMeshWidth_set")]
  public static extern void BRATETORGridMeshResourceParams_m_iCustomMeshWidth_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_iHeight_get")]
  public static extern int BRATETORGridMeshResourceParams_m_iHeight_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_iHeight_set")]
  public static extern void BRATETORGridMeshResourceParams_m_iHeight_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_iWidth_get")]
  public static extern int BRATETORGridMeshResourceParams_m_iWidth_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_iWidth_set")]
  public static extern void BRATETORGridMeshResourceParams_m_iWidth_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_pSelectionHelper_get")]
  public static extern IntPtr BRATETORGridMeshResourceParams_m_pSelectionHelper_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_pSelectionHelper_set")]
  public static extern void BRATETORGridMeshResourceParams_m_pSelectionHelper_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_paHeightCoords_get")]
  public static extern IntPtr BRATETORGridMeshResourceParams_m_paHeightCoords_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_paHeightCoords_set")]
  public static extern void BRATETORGridMeshResourceParams_m_paHeightCoords_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_vWorldDims_get")]
  public static extern IntPtr BRATETORGridMeshResourceParams_m_vWorldDims_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridMeshResourceParams_m_vWorldDims_set")]
  public static extern void BRATETORGridMeshResourceParams_m_vWorldDims_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridParams_m_vContourColorX_get")]
  public static extern IntPtr BRATETORGridParams_m_vContourColorX_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridParams_m_vContourColorX_set")]
  public static extern void BRATETORGridParams_m_vContourColorX_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridParams_m_vContourColorY_get")]
  public static extern IntPtr BRATETORGridParams_m_vContourColorY_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridParams_m_vContourColorY_set")]
  public static extern void BRATETORGridParams_m_vContourColorY_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridParams_m_vContourColorZ_get")]
  public static extern IntPtr BRATETORGridParams_m_vContourColorZ_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridParams_m_vContourColorZ_set")]
  public static extern void BRATETORGridParams_m_vContourColorZ_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridParams_m_vContourOffset_get")]
  public static extern IntPtr BRATETORGridParams_m_vContourOffset_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridParams_m_vContourOffset_set")]
  public static extern void BRATETORGridParams_m_vContourOffset_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridParams_m_vContourScale_get")]
  public static extern IntPtr BRATETORGridParams_m_vContourScale_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridParams_m_vContourScale_set")]
  public static extern void BRATETORGridParams_m_vContourScale_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridParams_m_vContourThickness_get")]
  public static extern IntPtr BRATETORGridParams_m_vContourThickness_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridParams_m_vContourThickness_set")]
  public static extern void BRATETORGridParams_m_vContourThickness_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridParams_m_vLighting_get")]
  public static extern IntPtr BRATETORGridParams_m_vLighting_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridParams_m_vLighting_set")]
  public static extern void BRATETORGridParams_m_vLighting_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridParams_m_vParams_get")]
  public static extern IntPtr BRATETORGridParams_m_vParams_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridParams_m_vParams_set")]
  public static extern void BRATETORGridParams_m_vParams_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridParams_m_vSurfaceNormal_get")]
  public static extern IntPtr BRATETORGridParams_m_vSurfaceNormal_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORGridParams_m_vSurfaceNormal_set")]
  public static extern void BRATETORGridParams_m_vSurfaceNormal_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImpulseSceneEntity_GetColumnColor")]
  public static extern uint BRATETORImpulseSceneEntity_GetColumnColor(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImpulseSceneEntity_GetColumnSize")]
  public static extern float BRATETORImpulseSceneEntity_GetColumnSize(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImpulseSceneEntity_GetPointColor")]
  public static extern uint BRATETORImpulseSceneEntity_GetPointColor(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImpulseSceneEntity_GetPointSize")]
  public static extern float BRATETORImpulseSceneEntity_GetPointSize(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImpulseSceneEntity_GetSupportTransparency")]
  public static extern bool BRATETORImpulseSceneEntity_GetSupportTransparency(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImpulseSceneEntity_SWIGUpcast")]
  public static extern IntPtr BRATETORImpulseSceneEntity_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImpulseSceneEntity_SetColumnColor")]
  public static extern void BRATETORImpulseSceneEntity_SetColumnColor(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImpulseSceneEntity_SetColumnSize")]
  public static extern void BRATETORImpulseSceneEntity_SetColumnSize(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImpulseSceneEntity_SetMaterial")]
  public static extern void BRATETORImpulseSceneEntity_SetMaterial(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImpulseSceneEntity_SetOpacity")]
  public static extern void BRATETORImpulseSceneEntity_SetOpacity(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImpulseSceneEntity_SetPointColor")]
  public static extern void BRATETORImpulseSceneEntity_SetPointColor(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImpulseSceneEntity_SetPointMarkerMesh")]
  public static extern void BRATETORImpulseSceneEntity_SetPointMarkerMesh(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImpulseSceneEntity_SetPointSize")]
  public static extern void BRATETORImpulseSceneEntity_SetPointSize(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImpulseSceneEntity_SetSupportTransparency")]
  public static extern void BRATETORImpulseSceneEntity_SetSupportTransparency(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImpulseSceneEntity_UpdateMeshes")]
  public static extern void BRATETORImpulseSceneEntity_UpdateMeshes(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, IntPtr arg6, int arg7);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORImpulseSceneEntity_UpdateVisibility")]
  public static extern void BRATETORImpulseSceneEntity_UpdateVisibility(HandleRef arg0, HandleRef arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORIndexedMeshInstance_SelectionColor")]
  public static extern void BRATETORIndexedMeshInstance_SelectionColor(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORIndexedMeshInstance_m_Position_get")]
  public static extern IntPtr BRATETORIndexedMeshInstance_m_Position_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORIndexedMeshInstance_m_Position_set")]
  public static extern void BRATETORIndexedMeshInstance_m_Position_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORIndexedMeshInstance_m_fSize_get")]
  public static extern float BRATETORIndexedMeshInstance_m_fSize_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORIndexedMeshInstance_m_fSize_set")]
  public static extern void BRATETORIndexedMeshInstance_m_fSize_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORIndexedMeshInstance_m_uiColor_get")]
  public static extern uint BRATETORIndexedMeshInstance_m_uiColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORIndexedMeshInstance_m_uiColor_set")]
  public static extern void BRATETORIndexedMeshInstance_m_uiColor_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORIndexedMeshInstance_m_uiSelectionColor_get")]
  public static extern uint BRATETORIndexedMeshInstance_m_uiSelectionColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORIndexedMeshInstance_m_uiSelectionColor_set")]
  public static extern void BRATETORIndexedMeshInstance_m_uiSelectionColor_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORIndexedMeshInstance_m_vScale_get")]
  public static extern IntPtr BRATETORIndexedMeshInstance_m_vScale_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORIndexedMeshInstance_m_vScale_set")]
  public static extern void BRATETORIndexedMeshInstance_m_vScale_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORInstancesMesh_AddInstance")]
  public static extern void BRATETORInstancesMesh_AddInstance(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORInstancesMesh_BeginInstances")]
  public static extern void BRATETORInstancesMesh_BeginInstances(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORInstancesMesh_EndInstances")]
  public static extern void BRATETORInstancesMesh_EndInstances(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORInstancesMesh_FillInstancesMesh")]
  public static extern void BRATETORInstancesMesh_FillInstancesMesh(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORInstancesMesh_GetCpuInstancesMesh")]
  public static extern IntPtr BRATETORInstancesMesh_GetCpuInstancesMesh(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORInstancesMesh_Render")]
  public static extern void BRATETORInstancesMesh_Render(HandleRef arg0, HandleRef arg1, HandleRef arg2, bool arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORInstancesMesh_Render__SWIG_1")]
  public static extern void BRATETORInstancesMesh_Render__SWIG_1(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLine3DSceneEntity_GetIsAntialiased")]
  public static extern bool BRATETORLine3DSceneEntity_GetIsAntialiased(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLine3DSceneEntity_GetIsLineStrips")]
  public static extern bool BRATETORLine3DSceneEntity_GetIsLineStrips(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLine3DSceneEntity_GetMesh")]
  public static extern IntPtr BRATETORLine3DSceneEntity_GetMesh(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLine3DSceneEntity_GetStrokeThickness")]
  public static extern float BRATETORLine3DSceneEntity_GetStrokeThickness(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLine3DSceneEntity_Render")]
  public static extern void BRATETORLine3DSceneEntity_Render(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLine3DSceneEntity_SWIGUpcast")]
  public static extern IntPtr BRATETORLine3DSceneEntity_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLine3DSceneEntity_SetIsAntialiased")]
  public static extern void BRATETORLine3DSceneEntity_SetIsAntialiased(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLine3DSceneEntity_SetIsLineStrips")]
  public static extern void BRATETORLine3DSceneEntity_SetIsLineStrips(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLine3DSceneEntity_SetLineColor")]
  public static extern void BRATETORLine3DSceneEntity_SetLineColor(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLine3DSceneEntity_SetMaterial")]
  public static extern void BRATETORLine3DSceneEntity_SetMaterial(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLine3DSceneEntity_SetOpacity")]
  public static extern void BRATETORLine3DSceneEntity_SetOpacity(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLine3DSceneEntity_SetStrokeThickness")]
  public static extern void BRATETORLine3DSceneEntity_SetStrokeThickness(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLinesMesh_Draw__SWIG_0")]
  public static extern void BRATETORLinesMesh_Draw__SWIG_0(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLinesMesh_Draw__SWIG_1")]
  public static extern void BRATETORLinesMesh_Draw__SWIG_1(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLinesMesh_Draw__SWIG_2")]
  public static extern void BRATETORLinesMesh_Draw__SWIG_2(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLinesMesh_Freeze")]
  public static extern void BRATETORLinesMesh_Freeze(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLinesMesh_SWIGUpcast")]
  public static extern IntPtr BRATETORLinesMesh_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLinesMesh_SetData__SWIG_0")]
  public static extern void BRATETORLinesMesh_SetData__SWIG_0(HandleRef arg0, uint arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, int arg6, bool arg7);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLinesMesh_SetData__SWIG_1")]
  public static extern void BRATETORLinesMesh_SetData__SWIG_1(HandleRef arg0, uint arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, uint arg5, int arg6, bool arg7);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLinesMesh_SetOpacity")]
  public static extern void BRATETORLinesMesh_SetOpacity(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLinesMesh_SetSelectionId")]
  public static extern void BRATETORLinesMesh_SetSelectionId(HandleRef arg0, ulong arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLinesMesh_SetStrokeThickness")]
  public static extern void BRATETORLinesMesh_SetStrokeThickness(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLinesMesh_SetTexture")]
  public static extern void BRATETORLinesMesh_SetTexture(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLinesMesh_SetVertex3")]
  public static extern void BRATETORLinesMesh_SetVertex3(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLinesMesh_SetVertex4")]
  public static extern void BRATETORLinesMesh_SetVertex4(HandleRef arg0, float arg1, float arg2, float arg3, float arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLinesMesh_SetVertexColor")]
  public static extern void BRATETORLinesMesh_SetVertexColor(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORLinesMesh_SetVertices")]
  public static extern void BRATETORLinesMesh_SetVertices(HandleRef arg0, IntPtr arg1, int arg2, bool arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORMesh_GetMaterial")]
  public static extern IntPtr BRATETORMesh_GetMaterial(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORMesh_SetMaterial")]
  public static extern void BRATETORMesh_SetMaterial(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_DebugRender")]
  public static extern void BRATETORModelSceneEntity_DebugRender(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_ForceLink")]
  public static extern void BRATETORModelSceneEntity_ForceLink();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_GetBounds")]
  public static extern IntPtr BRATETORModelSceneEntity_GetBounds(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_GetKind")]
  public static extern int BRATETORModelSceneEntity_GetKind(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_GetModelInstance")]
  public static extern IntPtr BRATETORModelSceneEntity_GetModelInstance(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_GetModelName")]
  public static extern string BRATETORModelSceneEntity_GetModelName(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_GetObjectType")]
  public static extern IntPtr BRATETORModelSceneEntity_GetObjectType(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_GetObjectTypeName")]
  public static extern string BRATETORModelSceneEntity_GetObjectTypeName();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_LoadModel__SWIG_0")]
  public static extern void BRATETORModelSceneEntity_LoadModel__SWIG_0(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_OnNodeUpdated")]
  public static extern void BRATETORModelSceneEntity_OnNodeUpdated(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_OnRender")]
  public static extern void BRATETORModelSceneEntity_OnRender(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_OnRenderNodeTriangleSet")]
  public static extern void BRATETORModelSceneEntity_OnRenderNodeTriangleSet(HandleRef arg0, uint arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4, int arg5);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_ReloadModel")]
  public static extern void BRATETORModelSceneEntity_ReloadModel(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_Render")]
  public static extern void BRATETORModelSceneEntity_Render(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_RenderRaw")]
  public static extern void BRATETORModelSceneEntity_RenderRaw(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_RequiresUpTransform")]
  public static extern bool BRATETORModelSceneEntity_RequiresUpTransform(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_ResetTransformation")]
  public static extern void BRATETORModelSceneEntity_ResetTransformation(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_SWIGUpcast")]
  public static extern IntPtr BRATETORModelSceneEntity_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_SetDiffuseColor")]
  public static extern void BRATETORModelSceneEntity_SetDiffuseColor(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_SetPosition")]
  public static extern void BRATETORModelSceneEntity_SetPosition(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_SetRotation")]
  public static extern void BRATETORModelSceneEntity_SetRotation(HandleRef arg0, HandleRef arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_SetScale")]
  public static extern void BRATETORModelSceneEntity_SetScale(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_SetTexture")]
  public static extern void BRATETORModelSceneEntity_SetTexture(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_StaticClass")]
  public static extern IntPtr BRATETORModelSceneEntity_StaticClass();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_Update")]
  public static extern void BRATETORModelSceneEntity_Update(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_UpdateVisibility")]
  public static extern void BRATETORModelSceneEntity_UpdateVisibility(HandleRef arg0, HandleRef arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_m_pTexture_get")]
  public static extern IntPtr BRATETORModelSceneEntity_m_pTexture_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_m_pTexture_set")]
  public static extern void BRATETORModelSceneEntity_m_pTexture_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_m_vDiffuseColor_get")]
  public static extern IntPtr BRATETORModelSceneEntity_m_vDiffuseColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORModelSceneEntity_m_vDiffuseColor_set")]
  public static extern void BRATETORModelSceneEntity_m_vDiffuseColor_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPieMesh_ClearSections")]
  public static extern void BRATETORPieMesh_ClearSections(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPieMesh_CreateSection")]
  public static extern void BRATETORPieMesh_CreateSection(HandleRef arg0, float arg1, float arg2, float arg3, float arg4, float arg5, float arg6, float arg7, HandleRef arg8);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPieMesh_GetSectionsCount")]
  public static extern uint BRATETORPieMesh_GetSectionsCount(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPieMesh_Render")]
  public static extern void BRATETORPieMesh_Render(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPieMesh_RenderForSelection")]
  public static extern void BRATETORPieMesh_RenderForSelection(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPieMesh_SWIGUpcast")]
  public static extern IntPtr BRATETORPieMesh_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPieSceneEntity_ClearSections")]
  public static extern void BRATETORPieSceneEntity_ClearSections(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPieSceneEntity_CreateSection")]
  public static extern void BRATETORPieSceneEntity_CreateSection(HandleRef arg0, float arg1, float arg2, float arg3, float arg4, float arg5, float arg6, float arg7, HandleRef arg8);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPieSceneEntity_ForceLink")]
  public static extern void BRATETORPieSceneEntity_ForceLink();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPieSceneEntity_GetMesh")]
  public static extern IntPtr BRATETORPieSceneEntity_GetMesh(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPieSceneEntity_GetObjectType")]
  public static extern IntPtr BRATETORPieSceneEntity_GetObjectType(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPieSceneEntity_GetObjectTypeName")]
  public static extern string BRATETORPieSceneEntity_GetObjectTypeName();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPieSceneEntity_GetSectionsCount")]
  public static extern uint BRATETORPieSceneEntity_GetSectionsCount(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPieSceneEntity_Render")]
  public static extern void BRATETORPieSceneEntity_Render(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPieSceneEntity_RenderRaw")]
  public static extern void BRATETORPieSceneEntity_RenderRaw(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPieSceneEntity_SWIGUpcast")]
  public static extern IntPtr BRATETORPieSceneEntity_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPieSceneEntity_StaticClass")]
  public static extern IntPtr BRATETORPieSceneEntity_StaticClass();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_GetKind")]
  public static extern int BRATETORPoint3DSceneEntity_GetKind(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_GetMesh")]
  public static extern IntPtr BRATETORPoint3DSceneEntity_GetMesh(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_GetPointColor")]
  public static extern uint BRATETORPoint3DSceneEntity_GetPointColor(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_GetPointMarkerMesh")]
  public static extern IntPtr BRATETORPoint3DSceneEntity_GetPointMarkerMesh(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_GetPointMarkerTexture")]
  public static extern IntPtr BRATETORPoint3DSceneEntity_GetPointMarkerTexture(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_GetPointMarkerType")]
  public static extern int BRATETORPoint3DSceneEntity_GetPointMarkerType(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_GetPointSize")]
  public static extern float BRATETORPoint3DSceneEntity_GetPointSize(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_GetSupportTransparency")]
  public static extern bool BRATETORPoint3DSceneEntity_GetSupportTransparency(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_Render")]
  public static extern void BRATETORPoint3DSceneEntity_Render(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_RenderRaw")]
  public static extern void BRATETORPoint3DSceneEntity_RenderRaw(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_SWIGUpcast")]
  public static extern IntPtr BRATETORPoint3DSceneEntity_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_SetMaterial")]
  public static extern void BRATETORPoint3DSceneEntity_SetMaterial(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_SetOpacity")]
  public static extern void BRATETORPoint3DSceneEntity_SetOpacity(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_SetPointColor")]
  public static extern void BRATETORPoint3DSceneEntity_SetPointColor(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_SetPointMarkerMesh")]
  public static extern void BRATETORPoint3DSceneEntity_SetPointMarkerMesh(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_SetPointMarkerTexture")]
  public static extern void BRATETORPoint3DSceneEntity_SetPointMarkerTexture(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_SetPointMarkerType")]
  public static extern void BRATETORPoint3DSceneEntity_SetPointMarkerType(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_SetPointSize")]
  public static extern void BRATETORPoint3DSceneEntity_SetPointSize(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_SetSupportTransparency")]
  public static extern void BRATETORPoint3DSceneEntity_SetSupportTransparency(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_Update")]
  public static extern void BRATETORPoint3DSceneEntity_Update(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPoint3DSceneEntity_UpdateMeshes")]
  public static extern void BRATETORPoint3DSceneEntity_UpdateMeshes(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, int arg6);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_GetIsLineAntialiased")]
  public static extern bool BRATETORPointLine3DSceneEntity_GetIsLineAntialiased(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_GetIsLineStrips")]
  public static extern bool BRATETORPointLine3DSceneEntity_GetIsLineStrips(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_GetLineEntity")]
  public static extern IntPtr BRATETORPointLine3DSceneEntity_GetLineEntity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_GetLineStrokeThickness")]
  public static extern float BRATETORPointLine3DSceneEntity_GetLineStrokeThickness(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_GetPointEntity")]
  public static extern IntPtr BRATETORPointLine3DSceneEntity_GetPointEntity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_GetPointMarkerMesh")]
  public static extern IntPtr BRATETORPointLine3DSceneEntity_GetPointMarkerMesh(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_GetPointMarkerTexture")]
  public static extern IntPtr BRATETORPointLine3DSceneEntity_GetPointMarkerTexture(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_GetPointMarkerType")]
  public static extern int BRATETORPointLine3DSceneEntity_GetPointMarkerType(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_GetPointSize")]
  public static extern float BRATETORPointLine3DSceneEntity_GetPointSize(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_GetPointSupportTransparency")]
  public static extern bool BRATETORPointLine3DSceneEntity_GetPointSupportTransparency(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_SWIGUpcast")]
  public static extern IntPtr BRATETORPointLine3DSceneEntity_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_SetIsLineAntialiased")]
  public static extern void BRATETORPointLine3DSceneEntity_SetIsLineAntialiased(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_SetIsLineStrips")]
  public static extern void BRATETORPointLine3DSceneEntity_SetIsLineStrips(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_SetLineStrokeThickness")]
  public static extern void BRATETORPointLine3DSceneEntity_SetLineStrokeThickness(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_SetMaterial")]
  public static extern void BRATETORPointLine3DSceneEntity_SetMaterial(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_SetOpacity")]
  public static extern void BRATETORPointLine3DSceneEntity_SetOpacity(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_SetPointMarkerMesh")]
  public static extern void BRATETORPointLine3DSceneEntity_SetPointMarkerMesh(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_SetPointMarkerTexture")]
  public static extern void BRATETORPointLine3DSceneEntity_SetPointMarkerTexture(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_SetPointMarkerType")]
  public static extern void BRATETORPointLine3DSceneEntity_SetPointMarkerType(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_SetPointSize")]
  public static extern void BRATETORPointLine3DSceneEntity_SetPointSize(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_SetPointSupportTransparency")]
  public static extern void BRATETORPointLine3DSceneEntity_SetPointSupportTransparency(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_SetStrokeColor")]
  public static extern void BRATETORPointLine3DSceneEntity_SetStrokeColor(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_UpdateMeshes")]
  public static extern void BRATETORPointLine3DSceneEntity_UpdateMeshes(HandleRef arg0, IntPtr arg1, IntPtr arg2, IntPtr arg3, IntPtr arg4, IntPtr arg5, int arg6);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointLine3DSceneEntity_UpdateVisibility")]
  public static extern void BRATETORPointLine3DSceneEntity_UpdateVisibility(HandleRef arg0, HandleRef arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointMarker_Draw")]
  public static extern void BRATETORPointMarker_Draw(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointMarker_DrawForSelection")]
  public static extern void BRATETORPointMarker_DrawForSelection(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointMarker_GetMesh")]
  public static extern IntPtr BRATETORPointMarker_GetMesh(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointMarker_GetType")]
  public static extern int BRATETORPointMarker_GetType(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointMarker_SetMaterial")]
  public static extern void BRATETORPointMarker_SetMaterial(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointMarker_SetOpacity")]
  public static extern void BRATETORPointMarker_SetOpacity(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointMarker_SetVertices")]
  public static extern void BRATETORPointMarker_SetVertices(HandleRef arg0, HandleRef arg1, int arg2, bool arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsInstancesMesh_DrawForSelection")]
  public static extern void BRATETORPointsInstancesMesh_DrawForSelection(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsInstancesMesh_DrawOpaque")]
  public static extern void BRATETORPointsInstancesMesh_DrawOpaque(HandleRef arg0, HandleRef arg1, bool arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsInstancesMesh_Draw__SWIG_0")]
  public static extern void BRATETORPointsInstancesMesh_Draw__SWIG_0(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsInstancesMesh_Draw__SWIG_1")]
  public static extern void BRATETORPointsInstancesMesh_Draw__SWIG_1(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsInstancesMesh_Draw__SWIG_2")]
  public static extern void BRATETORPointsInstancesMesh_Draw__SWIG_2(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsInstancesMesh_Draw__SWIG_3")]
  public static extern void BRATETORPointsInstancesMesh_Draw__SWIG_3(HandleRef arg0, HandleRef arg1, bool arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsInstancesMesh_Freeze")]
  public static extern void BRATETORPointsInstancesMesh_Freeze(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsInstancesMesh_SWIGUpcast")]
  public static extern IntPtr BRATETORPointsInstancesMesh_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsInstancesMesh_SetOpacity")]
  public static extern void BRATETORPointsInstancesMesh_SetOpacity(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsInstancesMesh_SetSelectionId")]
  public static extern void BRATETORPointsInstancesMesh_SetSelectionId(HandleRef arg0, ulong arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsInstancesMesh_SetVertex3")]
  public static extern void BRATETORPointsInstancesMesh_SetVertex3(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsInstancesMesh_SetVertex4__SWIG_0")]
  public static extern void BRATETORPointsInstancesMesh_SetVertex4__SWIG_0(HandleRef arg0, float arg1, float arg2, float arg3, float arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsInstancesMesh_SetVertex4__SWIG_1")]
  public static extern void BRATETORPointsInstancesMesh_SetVertex4__SWIG_1(HandleRef arg0, float arg1, float arg2, float arg3, float arg4, float arg5);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsInstancesMesh_SetVertexColor")]
  public static extern void BRATETORPointsInstancesMesh_SetVertexColor(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsMesh_DrawForSelection")]
  public static extern void BRATETORPointsMesh_DrawForSelection(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsMesh_Draw__SWIG_0")]
  public static extern void BRATETORPointsMesh_Draw__SWIG_0(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsMesh_Draw__SWIG_1")]
  public static extern void BRATETORPointsMesh_Draw__SWIG_1(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsMesh_Draw__SWIG_2")]
  public static extern void BRATETORPointsMesh_Draw__SWIG_2(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsMesh_Freeze")]
  public static extern void BRATETORPointsMesh_Freeze(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsMesh_GetOpacity")]
  public static extern float BRATETORPointsMesh_GetOpacity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsMesh_SWIGUpcast")]
  public static extern IntPtr BRATETORPointsMesh_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsMesh_SetOpacity")]
  public static extern void BRATETORPointsMesh_SetOpacity(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsMesh_SetSelectionId")]
  public static extern void BRATETORPointsMesh_SetSelectionId(HandleRef arg0, ulong arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsMesh_SetVertex3")]
  public static extern void BRATETORPointsMesh_SetVertex3(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsMesh_SetVertex4")]
  public static extern void BRATETORPointsMesh_SetVertex4(HandleRef arg0, float arg1, float arg2, float arg3, float arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsMesh_SetVertexColor")]
  public static extern void BRATETORPointsMesh_SetVertexColor(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsMesh_SetVertices")]
  public static extern void BRATETORPointsMesh_SetVertices(HandleRef arg0, IntPtr arg1, int arg2, bool arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsNonInstancedMesh_DrawForSelection")]
  public static extern void BRATETORPointsNonInstancedMesh_DrawForSelection(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsNonInstancedMesh_Draw__SWIG_0")]
  public static extern void BRATETORPointsNonInstancedMesh_Draw__SWIG_0(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsNonInstancedMesh_Draw__SWIG_1")]
  public static extern void BRATETORPointsNonInstancedMesh_Draw__SWIG_1(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsNonInstancedMesh_Draw__SWIG_2")]
  public static extern void BRATETORPointsNonInstancedMesh_Draw__SWIG_2(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsNonInstancedMesh_Freeze")]
  public static extern void BRATETORPointsNonInstancedMesh_Freeze(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsNonInstancedMesh_SWIGUpcast")]
  public static extern IntPtr BRATETORPointsNonInstancedMesh_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsNonInstancedMesh_SetOpacity")]
  public static extern void BRATETORPointsNonInstancedMesh_SetOpacity(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsNonInstancedMesh_SetSelectionId")]
  public static extern void BRATETORPointsNonInstancedMesh_SetSelectionId(HandleRef arg0, ulong arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsNonInstancedMesh_SetVertex3")]
  public static extern void BRATETORPointsNonInstancedMesh_SetVertex3(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsNonInstancedMesh_SetVertex4")]
  public static extern void BRATETORPointsNonInstancedMesh_SetVertex4(HandleRef arg0, float arg1, float arg2, float arg3, float arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORPointsNonInstancedMesh_SetVertexColor")]
  public static extern void BRATETORPointsNonInstancedMesh_SetVertexColor(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORRasterizerStates_GetCoplanarLinesState")]
  public static extern IntPtr BRATETORRasterizerStates_GetCoplanarLinesState();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORRasterizerStates_GetCullBackFacesState")]
  public static extern IntPtr BRATETORRasterizerStates_GetCullBackFacesState();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORRasterizerStates_GetFillDoubleSideState")]
  public static extern IntPtr BRATETORRasterizerStates_GetFillDoubleSideState();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORRasterizerStates_GetWireframeState")]
  public static extern IntPtr BRATETORRasterizerStates_GetWireframeState();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORRenderPassInfo_GetHasChanges")]
  public static extern bool BRATETORRenderPassInfo_GetHasChanges(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORRenderPassInfo_GetHasChangesSwigExplicitBRATETORRenderPassInfo")]
  public static extern bool BRATETORRenderPassInfo_GetHasChangesSwigExplicitBRATETORRenderPassInfo(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORRenderPassInfo_GetXCalc")]
  public static extern IntPtr BRATETORRenderPassInfo_GetXCalc(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORRenderPassInfo_GetXCalcSwigExplicitBRATETORRenderPassInfo")]
  public static extern IntPtr BRATETORRenderPassInfo_GetXCalcSwigExplicitBRATETORRenderPassInfo(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORRenderPassInfo_GetYCalc")]
  public static extern IntPtr BRATETORRenderPassInfo_GetYCalc(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORRenderPassInfo_GetYCalcSwigExplicitBRATETORRenderPassInfo")]
  public static extern IntPtr BRATETORRenderPassInfo_GetYCalcSwigExplicitBRATETORRenderPassInfo(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORRenderPassInfo_GetZCalc")]
  public static extern IntPtr BRATETORRenderPassInfo_GetZCalc(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORRenderPassInfo_GetZCalcSwigExplicitBRATETORRenderPassInfo")]
  public static extern IntPtr BRATETORRenderPassInfo_GetZCalcSwigExplicitBRATETORRenderPassInfo(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORRenderPassInfo_director_connect")]
  public static extern void BRATETORRenderPassInfo_director_connect(HandleRef arg0, BRATETORRenderPassInfo.SwigDelegateBRATETORRenderPassInfo_0 arg1, BRATETORRenderPassInfo.SwigDelegateBRATETORRenderPassInfo_1 arg2, BRATETORRenderPassInfo.SwigDelegateBRATETORRenderPassInfo_2 arg3, BRATETORRenderPassInfo.SwigDelegateBRATETORRenderPassInfo_3 arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityChildEntitiesObserver_OnObservableCollectionChanged")]
  public static extern void BRATETORSceneEntityChildEntitiesObserver_OnObservableCollectionChanged(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityChildEntitiesObserver_OnObservableCollectionChangedSwigExplicitBRATETORSceneEntityChildEntitiesObserver")]
  public static extern void BRATETORSceneEntityChildEntitiesObserver_OnObservableCollectionChangedSwigExplicitBRATETORSceneEntityChildEntitiesObserver(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityChildEntitiesObserver_director_connect")]
  public static extern void BRATETORSceneEntityChildEntitiesObserver_director_connect(HandleRef arg0, BRATETORSceneEntityChildEntitiesObserver.SwigDelegateBRATETORSceneEntityChildEntitiesObserver_0 arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_Add__SWIG_0")]
  public static extern void BRATETORSceneEntityObservableCollection_Add__SWIG_0(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_Clear")]
  public static extern void BRATETORSceneEntityObservableCollection_Clear(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_CollectionChangedArgs_Action_get")]
  public static extern int BRATETORSceneEntityObservableCollection_CollectionChangedArgs_Action_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_CollectionChangedArgs_Action_set")]
  public static extern void BRATETORSceneEntityObservableCollection_CollectionChangedArgs_Action_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_CollectionChangedArgs_NewItems_get")]
  public static extern IntPtr BRATETORSceneEntityObservableCollection_CollectionChangedArgs_NewItems_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_CollectionChangedArgs_NewItems_set")]
  public static extern void BRATETORSceneEntityObservableCollection_CollectionChangedArgs_NewItems_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_CollectionChangedArgs_NewStartingIndex_get")]
  public static extern int BRATETORSceneEntityObservableCollection_CollectionChangedArgs_NewStartingIndex_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_CollectionChangedArgs_NewStartingIndex_set")]
  public static extern void BRATETORSceneEntityObservableCollection_CollectionChangedArgs_NewStartingIndex_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_CollectionChangedArgs_OldItems_get")]
  public static extern IntPtr BRATETORSceneEntityObservableCollection_CollectionChangedArgs_OldItems_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_CollectionChangedArgs_OldItems_set")]
  public static extern void BRATETORSceneEntityObservableCollection_CollectionChangedArgs_OldItems_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_CollectionChangedArgs_OldStartingIndex_get")]
  public static extern int BRATETORSceneEntityObservableCollection_CollectionChangedArgs_OldStartingIndex_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_CollectionChangedArgs_OldStartingIndex_set")]
  public static extern void BRATETORSceneEntityObservableCollection_CollectionChangedArgs_OldStartingIndex_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_CollectionChangedArgs_Sender_get")]
  public static extern IntPtr BRATETORSceneEntityObservableCollection_CollectionChangedArgs_Sender_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_CollectionChangedArgs_Sender_set")]
  public static extern void BRATETORSceneEntityObservableCollection_CollectionChangedArgs_Sender_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_Contains")]
  public static extern bool BRATETORSceneEntityObservableCollection_Contains(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_ContainsById")]
  public static extern bool BRATETORSceneEntityObservableCollection_ContainsById(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_Count")]
  public static extern int BRATETORSceneEntityObservableCollection_Count(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_Deref_m_crCollection_get")]
  public static extern IntPtr BRATETORSceneEntityObservableCollection_Deref_m_crCollection_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_Deref_m_iIndex_get")]
  public static extern int BRATETORSceneEntityObservableCollection_Deref_m_iIndex_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_GetItemAt")]
  public static extern IntPtr BRATETORSceneEntityObservableCollection_GetItemAt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_GetItemAt_SWIG")]
  public static extern IntPtr BRATETORSceneEntityObservableCollection_GetItemAt_SWIG(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_IndexOf")]
  public static extern int BRATETORSceneEntityObservableCollection_IndexOf(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_Insert")]
  public static extern void BRATETORSceneEntityObservableCollection_Insert(HandleRef arg0, int arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_Observer_OnObservableCollectionChanged")]
  public static extern void BRATETORSceneEntityObservableCollection_Observer_OnObservableCollectionChanged(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_Remove")]
  public static extern bool BRATETORSceneEntityObservableCollection_Remove(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_RemoveAt")]
  public static extern void BRATETORSceneEntityObservableCollection_RemoveAt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_SetItemAt")]
  public static extern void BRATETORSceneEntityObservableCollection_SetItemAt(HandleRef arg0, int arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_Subscribe")]
  public static extern void BRATETORSceneEntityObservableCollection_Subscribe(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntityObservableCollection_Unsubscribe")]
  public static extern void BRATETORSceneEntityObservableCollection_Unsubscribe(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_AddChildEntityInternal")]
  public static extern void BRATETORSceneEntity_AddChildEntityInternal(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_ClearChildEntitiesInternal")]
  public static extern void BRATETORSceneEntity_ClearChildEntitiesInternal(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_DebugRender")]
  public static extern void BRATETORSceneEntity_DebugRender(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_DebugRenderSwigExplicitBRATETORSceneEntity")]
  public static extern void BRATETORSceneEntity_DebugRenderSwigExplicitBRATETORSceneEntity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_Draw")]
  public static extern void BRATETORSceneEntity_Draw(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_DrawRaw")]
  public static extern void BRATETORSceneEntity_DrawRaw(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_DrawRawSwigExplicitBRATETORSceneEntity")]
  public static extern void BRATETORSceneEntity_DrawRawSwigExplicitBRATETORSceneEntity(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_DrawSwigExplicitBRATETORSceneEntity")]
  public static extern void BRATETORSceneEntity_DrawSwigExplicitBRATETORSceneEntity(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_ForceLink")]
  public static extern void BRATETORSceneEntity_ForceLink();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_GetBounds")]
  public static extern IntPtr BRATETORSceneEntity_GetBounds(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_GetBoundsSwigExplicitBRATETORSceneEntity")]
  public static extern IntPtr BRATETORSceneEntity_GetBoundsSwigExplicitBRATETORSceneEntity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_GetChildEntities")]
  public static extern IntPtr BRATETORSceneEntity_GetChildEntities(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_GetChildInternal")]
  public static extern IntPtr BRATETORSceneEntity_GetChildInternal(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_GetChildrenCountInternal")]
  public static extern int BRATETORSceneEntity_GetChildrenCountInternal(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_GetEntityId")]
  public static extern uint BRATETORSceneEntity_GetEntityId(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_GetHeightMap")]
  public static extern IntPtr BRATETORSceneEntity_GetHeightMap(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_GetHeightMapSwigExplicitBRATETORSceneEntity")]
  public static extern IntPtr BRATETORSceneEntity_GetHeightMapSwigExplicitBRATETORSceneEntity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_GetKind")]
  public static extern int BRATETORSceneEntity_GetKind(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_GetKindSwigExplicitBRATETORSceneEntity")]
  public static extern int BRATETORSceneEntity_GetKindSwigExplicitBRATETORSceneEntity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_GetMesh")]
  public static extern IntPtr BRATETORSceneEntity_GetMesh(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_GetMeshSwigExplicitBRATETORSceneEntity")]
  public static extern IntPtr BRATETORSceneEntity_GetMeshSwigExplicitBRATETORSceneEntity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_GetObjectType")]
  public static extern IntPtr BRATETORSceneEntity_GetObjectType(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_GetObjectTypeName")]
  public static extern string BRATETORSceneEntity_GetObjectTypeName();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_GetObjectTypeSwigExplicitBRATETORSceneEntity")]
  public static extern IntPtr BRATETORSceneEntity_GetObjectTypeSwigExplicitBRATETORSceneEntity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_GetSelectionHelper")]
  public static extern IntPtr BRATETORSceneEntity_GetSelectionHelper(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_GetWorld")]
  public static extern IntPtr BRATETORSceneEntity_GetWorld(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_IsSelectionPassEnabled")]
  public static extern bool BRATETORSceneEntity_IsSelectionPassEnabled(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_IsSelectionPassEnabledSwigExplicitBRATETORSceneEntity")]
  public static extern bool BRATETORSceneEntity_IsSelectionPassEnabledSwigExplicitBRATETORSceneEntity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_IsVisible")]
  public static extern bool BRATETORSceneEntity_IsVisible(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_OnEngineRestart")]
  public static extern void BRATETORSceneEntity_OnEngineRestart(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_OnEngineRestartSwigExplicitBRATETORSceneEntity")]
  public static extern void BRATETORSceneEntity_OnEngineRestartSwigExplicitBRATETORSceneEntity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_RemoveChildEntityInternal")]
  public static extern void BRATETORSceneEntity_RemoveChildEntityInternal(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_Render")]
  public static extern void BRATETORSceneEntity_Render(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_RenderRaw")]
  public static extern void BRATETORSceneEntity_RenderRaw(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_RenderRawSwigExplicitBRATETORSceneEntity")]
  public static extern void BRATETORSceneEntity_RenderRawSwigExplicitBRATETORSceneEntity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_RenderSwigExplicitBRATETORSceneEntity")]
  public static extern void BRATETORSceneEntity_RenderSwigExplicitBRATETORSceneEntity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_RequiresUpTransform")]
  public static extern bool BRATETORSceneEntity_RequiresUpTransform(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_RequiresUpTransformSwigExplicitBRATETORSceneEntity")]
  public static extern bool BRATETORSceneEntity_RequiresUpTransformSwigExplicitBRATETORSceneEntity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_SWIGUpcast")]
  public static extern IntPtr BRATETORSceneEntity_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_SetEntityId")]
  public static extern void BRATETORSceneEntity_SetEntityId(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_SetMaterial")]
  public static extern void BRATETORSceneEntity_SetMaterial(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_SetMaterialSwigExplicitBRATETORSceneEntity")]
  public static extern void BRATETORSceneEntity_SetMaterialSwigExplicitBRATETORSceneEntity(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_SetPosition")]
  public static extern void BRATETORSceneEntity_SetPosition(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_SetPositionSwigExplicitBRATETORSceneEntity")]
  public static extern void BRATETORSceneEntity_SetPositionSwigExplicitBRATETORSceneEntity(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_SetRotation")]
  public static extern void BRATETORSceneEntity_SetRotation(HandleRef arg0, HandleRef arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_SetRotationSwigExplicitBRATETORSceneEntity")]
  public static extern void BRATETORSceneEntity_SetRotationSwigExplicitBRATETORSceneEntity(HandleRef arg0, HandleRef arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_SetScale")]
  public static extern void BRATETORSceneEntity_SetScale(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_SetScaleSwigExplicitBRATETORSceneEntity")]
  public static extern void BRATETORSceneEntity_SetScaleSwigExplicitBRATETORSceneEntity(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_SetSelectionPassEnabled")]
  public static extern void BRATETORSceneEntity_SetSelectionPassEnabled(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_SetSelectionPassEnabledSwigExplicitBRATETORSceneEntity")]
  public static extern void BRATETORSceneEntity_SetSelectionPassEnabledSwigExplicitBRATETORSceneEntity(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_SetVisible")]
  public static extern void BRATETORSceneEntity_SetVisible(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_SetWorld")]
  public static extern void BRATETORSceneEntity_SetWorld(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_StaticClass")]
  public static extern IntPtr BRATETORSceneEntity_StaticClass();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_SubscribeChildEntities")]
  public static extern void BRATETORSceneEntity_SubscribeChildEntities(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_UnsubscribeChildEntities")]
  public static extern void BRATETORSceneEntity_UnsubscribeChildEntities(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_Update")]
  public static extern void BRATETORSceneEntity_Update(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_UpdateSwigExplicitBRATETORSceneEntity")]
  public static extern void BRATETORSceneEntity_UpdateSwigExplicitBRATETORSceneEntity(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_UpdateVisibility")]
  public static extern void BRATETORSceneEntity_UpdateVisibility(HandleRef arg0, HandleRef arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_UpdateVisibilitySwigExplicitBRATETORSceneEntity")]
  public static extern void BRATETORSceneEntity_UpdateVisibilitySwigExplicitBRATETORSceneEntity(HandleRef arg0, HandleRef arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneEntity_director_connect")]
  public static extern void BRATETORSceneEntity_director_connect(HandleRef arg0, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_0 arg1, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_1 arg2, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_2 arg3, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_3 arg4, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_4 arg5, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_5 arg6, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_6 arg7, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_7 arg8, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_8 arg9, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_9 arg10, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_10 arg11, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_11 arg12, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_12 arg13, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_13 arg14, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_14 arg15, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_15 arg16, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_16 arg17, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_17 arg18, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_18 arg19, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_19 arg20, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_20 arg21, BRATETORSceneEntity.SwigDelegateBRATETORSceneEntity_21 arg22);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_AddEntity")]
  public static extern void BRATETORSceneWorld_AddEntity(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_ClearEntities")]
  public static extern void BRATETORSceneWorld_ClearEntities(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_CollectEntitiesRec")]
  public static extern void BRATETORSceneWorld_CollectEntitiesRec(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_DrawEntities")]
  public static extern void BRATETORSceneWorld_DrawEntities(HandleRef arg0, int arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_DrawEntitiesRaw")]
  public static extern void BRATETORSceneWorld_DrawEntitiesRaw(HandleRef arg0, int arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_GetActiveWorld")]
  public static extern IntPtr BRATETORSceneWorld_GetActiveWorld();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_GetActualRenderPassInfo")]
  public static extern IntPtr BRATETORSceneWorld_GetActualRenderPassInfo(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_GetBRATETOREntities")]
  public static extern IntPtr BRATETORSceneWorld_GetBRATETOREntities(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_GetEntitiesCount")]
  public static extern uint BRATETORSceneWorld_GetEntitiesCount(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_GetEntity")]
  public static extern IntPtr BRATETORSceneWorld_GetEntity(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_GetGlobalScale")]
  public static extern IntPtr BRATETORSceneWorld_GetGlobalScale(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_GetMainCamera")]
  public static extern IntPtr BRATETORSceneWorld_GetMainCamera(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_GetUseClipPlanes")]
  public static extern bool BRATETORSceneWorld_GetUseClipPlanes(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_GetVisibleRangeMax")]
  public static extern IntPtr BRATETORSceneWorld_GetVisibleRangeMax(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_GetVisibleRangeMin")]
  public static extern IntPtr BRATETORSceneWorld_GetVisibleRangeMin(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_GetWorldDimensions")]
  public static extern IntPtr BRATETORSceneWorld_GetWorldDimensions(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_GetZupTransform")]
  public static extern IntPtr BRATETORSceneWorld_GetZupTransform(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_Init")]
  public static extern void BRATETORSceneWorld_Init(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_IsLeftHanded")]
  public static extern bool BRATETORSceneWorld_IsLeftHanded(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_RemoveEntity")]
  public static extern void BRATETORSceneWorld_RemoveEntity(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_RenderHUD")]
  public static extern void BRATETORSceneWorld_RenderHUD(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_RenderObjects")]
  public static extern void BRATETORSceneWorld_RenderObjects(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_RenderObjectsRaw")]
  public static extern void BRATETORSceneWorld_RenderObjectsRaw(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_SetActiveWorld")]
  public static extern void BRATETORSceneWorld_SetActiveWorld(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_SetActualRenderPassInfo")]
  public static extern void BRATETORSceneWorld_SetActualRenderPassInfo(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_SetCurrentRenderPass")]
  public static extern void BRATETORSceneWorld_SetCurrentRenderPass(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_SetLeftHanded")]
  public static extern void BRATETORSceneWorld_SetLeftHanded(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_SetUseClipPlanes")]
  public static extern void BRATETORSceneWorld_SetUseClipPlanes(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_SetVisibleRangeMax")]
  public static extern void BRATETORSceneWorld_SetVisibleRangeMax(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_SetVisibleRangeMin")]
  public static extern void BRATETORSceneWorld_SetVisibleRangeMin(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_SetWorldDimensions")]
  public static extern void BRATETORSceneWorld_SetWorldDimensions(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_SetZeroYLine")]
  public static extern void BRATETORSceneWorld_SetZeroYLine(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSceneWorld_Update")]
  public static extern void BRATETORSceneWorld_Update(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSelectionInfo_m_pEntity_get")]
  public static extern IntPtr BRATETORSelectionInfo_m_pEntity_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSelectionInfo_m_pEntity_set")]
  public static extern void BRATETORSelectionInfo_m_pEntity_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSelectionInfo_m_uiHeightMapIndexI_get")]
  public static extern uint BRATETORSelectionInfo_m_uiHeightMapIndexI_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSelectionInfo_m_uiHeightMapIndexI_set")]
  public static extern void BRATETORSelectionInfo_m_uiHeightMapIndexI_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSelectionInfo_m_uiHeightMapIndexJ_get")]
  public static extern uint BRATETORSelectionInfo_m_uiHeightMapIndexJ_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSelectionInfo_m_uiHeightMapIndexJ_set")]
  public static extern void BRATETORSelectionInfo_m_uiHeightMapIndexJ_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSelectionInfo_m_uiSelectionIndex_get")]
  public static extern uint BRATETORSelectionInfo_m_uiSelectionIndex_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSelectionInfo_m_uiSelectionIndex_set")]
  public static extern void BRATETORSelectionInfo_m_uiSelectionIndex_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSolidMesh_Render__SWIG_0")]
  public static extern void BRATETORSolidMesh_Render__SWIG_0(HandleRef arg0, HandleRef arg1, bool arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSolidMesh_Render__SWIG_1")]
  public static extern void BRATETORSolidMesh_Render__SWIG_1(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORSolidMesh_SWIGUpcast")]
  public static extern IntPtr BRATETORSolidMesh_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTextStyle_ForceLink")]
  public static extern void BRATETORTextStyle_ForceLink();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTextStyle_GetObjectType")]
  public static extern IntPtr BRATETORTextStyle_GetObjectType(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTextStyle_GetObjectTypeName")]
  public static extern string BRATETORTextStyle_GetObjectTypeName();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTextStyle_SWIGUpcast")]
  public static extern IntPtr BRATETORTextStyle_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTextStyle_StaticClass")]
  public static extern IntPtr BRATETORTextStyle_StaticClass();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTextStyle_m_alignement_get")]
  public static extern int BRATETORTextStyle_m_alignement_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTextStyle_m_alignement_set")]
  public static extern void BRATETORTextStyle_m_alignement_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTextStyle_m_fDpiScaling_get")]
  public static extern float BRATETORTextStyle_m_fDpiScaling_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTextStyle_m_fDpiScaling_set")]
  public static extern void BRATETORTextStyle_m_fDpiScaling_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTextStyle_m_fSize_get")]
  public static extern float BRATETORTextStyle_m_fSize_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTextStyle_m_fSize_set")]
  public static extern void BRATETORTextStyle_m_fSize_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTextStyle_m_strFont_get")]
  public static extern string BRATETORTextStyle_m_strFont_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTextStyle_m_strFont_set")]
  public static extern void BRATETORTextStyle_m_strFont_set(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTextStyle_m_uiARGBColor_get")]
  public static extern uint BRATETORTextStyle_m_uiARGBColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTextStyle_m_uiARGBColor_set")]
  public static extern void BRATETORTextStyle_m_uiARGBColor_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTextStyle_m_uiBackgroundARGBColor_get")]
  public static extern uint BRATETORTextStyle_m_uiBackgroundARGBColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTextStyle_m_uiBackgroundARGBColor_set")]
  public static extern void BRATETORTextStyle_m_uiBackgroundARGBColor_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTickStyle_ForceLink")]
  public static extern void BRATETORTickStyle_ForceLink();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTickStyle_GetObjectType")]
  public static extern IntPtr BRATETORTickStyle_GetObjectType(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTickStyle_GetObjectTypeName")]
  public static extern string BRATETORTickStyle_GetObjectTypeName();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTickStyle_SWIGUpcast")]
  public static extern IntPtr BRATETORTickStyle_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTickStyle_StaticClass")]
  public static extern IntPtr BRATETORTickStyle_StaticClass();
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTickStyle_m_fEnd_get")]
  public static extern float BRATETORTickStyle_m_fEnd_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTickStyle_m_fEnd_set")]
  public static extern void BRATETORTickStyle_m_fEnd_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTickStyle_m_fStart_get")]
  public static extern float BRATETORTickStyle_m_fStart_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTickStyle_m_fStart_set")]
  public static extern void BRATETORTickStyle_m_fStart_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTickStyle_m_fStrokeThickness_get")]
  public static extern float BRATETORTickStyle_m_fStrokeThickness_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTickStyle_m_fStrokeThickness_set")]
  public static extern void BRATETORTickStyle_m_fStrokeThickness_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTickStyle_m_vStrokeColor_get")]
  public static extern IntPtr BRATETORTickStyle_m_vStrokeColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORTickStyle_m_vStrokeColor_set")]
  public static extern void BRATETORTickStyle_m_vStrokeColor_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_ConvertVertexIdToSliceIndexAndPointIndex")]
  public static extern void BRATETORWaterfallSceneEntity_ConvertVertexIdToSliceIndexAndPointIndex(HandleRef arg0, ulong arg1, out int arg2, out int arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_DeselectAllSlices")]
  public static extern void BRATETORWaterfallSceneEntity_DeselectAllSlices(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_DeselectSlice")]
  public static extern void BRATETORWaterfallSceneEntity_DeselectSlice(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_GetKind")]
  public static extern int BRATETORWaterfallSceneEntity_GetKind(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_InvalidateMeshes")]
  public static extern void BRATETORWaterfallSceneEntity_InvalidateMeshes(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_OnEngineRestart")]
  public static extern void BRATETORWaterfallSceneEntity_OnEngineRestart(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_Render")]
  public static extern void BRATETORWaterfallSceneEntity_Render(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_RenderRaw")]
  public static extern void BRATETORWaterfallSceneEntity_RenderRaw(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_SWIGUpcast")]
  public static extern IntPtr BRATETORWaterfallSceneEntity_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_SelectSlice")]
  public static extern void BRATETORWaterfallSceneEntity_SelectSlice(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_SetClipMode")]
  public static extern void BRATETORWaterfallSceneEntity_SetClipMode(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_SetFillTexture")]
  public static extern void BRATETORWaterfallSceneEntity_SetFillTexture(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_SetMaterial")]
  public static extern void BRATETORWaterfallSceneEntity_SetMaterial(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_SetPaletteMinMax")]
  public static extern void BRATETORWaterfallSceneEntity_SetPaletteMinMax(HandleRef arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_SetPaletteMode")]
  public static extern void BRATETORWaterfallSceneEntity_SetPaletteMode(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_SetPointMarkerProps")]
  public static extern void BRATETORWaterfallSceneEntity_SetPointMarkerProps(HandleRef arg0, float arg1, uint arg2, int arg3, HandleRef arg4, HandleRef arg5);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_SetSelectedTexture")]
  public static extern void BRATETORWaterfallSceneEntity_SetSelectedTexture(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_SetStrokePaletteMinMax")]
  public static extern void BRATETORWaterfallSceneEntity_SetStrokePaletteMinMax(HandleRef arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_SetStrokePaletteMode")]
  public static extern void BRATETORWaterfallSceneEntity_SetStrokePaletteMode(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_SetStrokeProps")]
  public static extern void BRATETORWaterfallSceneEntity_SetStrokeProps(HandleRef arg0, float arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_SetStrokeTexture")]
  public static extern void BRATETORWaterfallSceneEntity_SetStrokeTexture(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_UpdateXDataRange")]
  public static extern void BRATETORWaterfallSceneEntity_UpdateXDataRange(HandleRef arg0, float arg1, float arg2, float arg3, float arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_UpdateZDataRange")]
  public static extern void BRATETORWaterfallSceneEntity_UpdateZDataRange(HandleRef arg0, float arg1, float arg2, float arg3, float arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORWaterfallSceneEntity_isSliceSelected")]
  public static extern bool BRATETORWaterfallSceneEntity_isSliceSelected(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_GetAxisLength")]
  public static extern float BRATETORXyzGizmoEntity_GetAxisLength(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_GetCornerDistance")]
  public static extern float BRATETORXyzGizmoEntity_GetCornerDistance(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_GetKind")]
  public static extern int BRATETORXyzGizmoEntity_GetKind(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_GetLabelXColor")]
  public static extern IntPtr BRATETORXyzGizmoEntity_GetLabelXColor(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_GetLabelXText")]
  public static extern string BRATETORXyzGizmoEntity_GetLabelXText(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_GetLabelYColor")]
  public static extern IntPtr BRATETORXyzGizmoEntity_GetLabelYColor(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_GetLabelYText")]
  public static extern string BRATETORXyzGizmoEntity_GetLabelYText(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_GetLabelZColor__SWIG_0")]
  public static extern IntPtr BRATETORXyzGizmoEntity_GetLabelZColor__SWIG_0(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_GetLabelZColor__SWIG_1")]
  public static extern void BRATETORXyzGizmoEntity_GetLabelZColor__SWIG_1(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_GetLabelZText")]
  public static extern string BRATETORXyzGizmoEntity_GetLabelZText(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_GetLabelsFontName")]
  public static extern string BRATETORXyzGizmoEntity_GetLabelsFontName(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_GetLabelsFontSize")]
  public static extern uint BRATETORXyzGizmoEntity_GetLabelsFontSize(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_GetLineThickness")]
  public static extern float BRATETORXyzGizmoEntity_GetLineThickness(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_OnEngineRestart")]
  public static extern void BRATETORXyzGizmoEntity_OnEngineRestart(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_Render")]
  public static extern void BRATETORXyzGizmoEntity_Render(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_SWIGUpcast")]
  public static extern IntPtr BRATETORXyzGizmoEntity_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_SetAxisLength")]
  public static extern void BRATETORXyzGizmoEntity_SetAxisLength(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_SetCornerDistance")]
  public static extern void BRATETORXyzGizmoEntity_SetCornerDistance(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_SetLabelXColor__SWIG_0")]
  public static extern void BRATETORXyzGizmoEntity_SetLabelXColor__SWIG_0(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_SetLabelXColor__SWIG_1")]
  public static extern void BRATETORXyzGizmoEntity_SetLabelXColor__SWIG_1(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_SetLabelXText")]
  public static extern void BRATETORXyzGizmoEntity_SetLabelXText(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_SetLabelYColor__SWIG_0")]
  public static extern void BRATETORXyzGizmoEntity_SetLabelYColor__SWIG_0(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_SetLabelYColor__SWIG_1")]
  public static extern void BRATETORXyzGizmoEntity_SetLabelYColor__SWIG_1(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_SetLabelYText")]
  public static extern void BRATETORXyzGizmoEntity_SetLabelYText(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_SetLabelZColor")]
  public static extern void BRATETORXyzGizmoEntity_SetLabelZColor(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_SetLabelZText")]
  public static extern void BRATETORXyzGizmoEntity_SetLabelZText(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_SetLabelsFontName")]
  public static extern void BRATETORXyzGizmoEntity_SetLabelsFontName(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_SetLabelsFontSize")]
  public static extern void BRATETORXyzGizmoEntity_SetLabelsFontSize(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BRATETORXyzGizmoEntity_SetLineThickness")]
  public static extern void BRATETORXyzGizmoEntity_SetLineThickness(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Begin")]
  public static extern void Begin(int arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BeginInstances")]
  public static extern void BeginInstances();
  [DllImport("BrateZaEngine3D", EntryPoint="BeginLineStrips")]
  public static extern void BeginLineStrips(float arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BeginLines")]
  public static extern void BeginLines(float arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="BeginLit")]
  public static extern void BeginLit(int arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BeginPoints")]
  public static extern void BeginPoints(float arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="BeginScene")]
  public static extern void BeginScene();
  [DllImport("BrateZaEngine3D", EntryPoint="BillBoardCornerVertex")]
  public static extern void BillBoardCornerVertex(HandleRef arg0, HandleRef arg1, float arg2, HandleRef arg3, uint arg4, HandleRef arg5);
  [DllImport("BrateZaEngine3D", EntryPoint="BillBoardQuad")]
  public static extern void BillBoardQuad(HandleRef arg0, HandleRef arg1, float arg2, HandleRef arg3, HandleRef arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="Color3f")]
  public static extern void Color3f(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="Color3fv")]
  public static extern void Color3fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Color4f")]
  public static extern void Color4f(float arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="Color4fv")]
  public static extern void Color4fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="ColorARGB")]
  public static extern void ColorARGB(uint arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="ComputePlaneSpace")]
  public static extern void ComputePlaneSpace(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="ComputeTextureSpace")]
  public static extern void ComputeTextureSpace(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="CreateGradientTexture")]
  public static extern IntPtr CreateGradientTexture(uint arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="CreateHeightmapOffsetsTexture")]
  public static extern IntPtr CreateHeightmapOffsetsTexture(uint arg0, uint arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="CreateHeightmapTexture")]
  public static extern IntPtr CreateHeightmapTexture(uint arg0, uint arg1, HandleRef arg2, HandleRef arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="CreateInstancesMesh")]
  public static extern IntPtr CreateInstancesMesh(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="CreateLinesMesh")]
  public static extern IntPtr CreateLinesMesh();
  [DllImport("BrateZaEngine3D", EntryPoint="CreateLitMesh")]
  public static extern IntPtr CreateLitMesh();
  [DllImport("BrateZaEngine3D", EntryPoint="CreateMesh")]
  public static extern IntPtr CreateMesh();
  [DllImport("BrateZaEngine3D", EntryPoint="CreateSolidLitMesh")]
  public static extern IntPtr CreateSolidLitMesh();
  [DllImport("BrateZaEngine3D", EntryPoint="CreateSolidMesh")]
  public static extern IntPtr CreateSolidMesh();
  [DllImport("BrateZaEngine3D", EntryPoint="DecodeSelectionId__SWIG_0")]
  public static extern void DecodeSelectionId__SWIG_0(ulong arg0, out uint arg1, out uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="DecodeSelectionId__SWIG_1")]
  public static extern void DecodeSelectionId__SWIG_1(ulong arg0, out uint arg1, out ushort arg2, out ushort arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="EncodeHeightmapIndices")]
  public static extern uint EncodeHeightmapIndices(ushort arg0, ushort arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="EncodeSelectionId")]
  public static extern ulong EncodeSelectionId(uint arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="EndInstances")]
  public static extern void EndInstances(HandleRef arg0, HandleRef arg1, bool arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="EndLines")]
  public static extern void EndLines();
  [DllImport("BrateZaEngine3D", EntryPoint="EndLit__SWIG_0")]
  public static extern void EndLit__SWIG_0(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="EndLit__SWIG_1")]
  public static extern void EndLit__SWIG_1();
  [DllImport("BrateZaEngine3D", EntryPoint="EndPoints")]
  public static extern void EndPoints();
  [DllImport("BrateZaEngine3D", EntryPoint="EndScene")]
  public static extern void EndScene();
  [DllImport("BrateZaEngine3D", EntryPoint="End__SWIG_0")]
  public static extern void End__SWIG_0(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="End__SWIG_1")]
  public static extern void End__SWIG_1();
  [DllImport("BrateZaEngine3D", EntryPoint="FALSE_get")]
  public static extern int FALSE_get();
  [DllImport("BrateZaEngine3D", EntryPoint="GatherSelectionInfoRect")]
  public static extern void GatherSelectionInfoRect(uint arg0, uint arg1, uint arg2, uint arg3, HandleRef arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="GetAntiAliasLinesShader")]
  public static extern IntPtr GetAntiAliasLinesShader(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GetBackfaceCullingState")]
  public static extern IntPtr GetBackfaceCullingState();
  [DllImport("BrateZaEngine3D", EntryPoint="GetBlendState")]
  public static extern IntPtr GetBlendState();
  [DllImport("BrateZaEngine3D", EntryPoint="GetClampSampler")]
  public static extern IntPtr GetClampSampler();
  [DllImport("BrateZaEngine3D", EntryPoint="GetColumnsHeightMapShader")]
  public static extern IntPtr GetColumnsHeightMapShader();
  [DllImport("BrateZaEngine3D", EntryPoint="GetColumnsSelectionShader")]
  public static extern IntPtr GetColumnsSelectionShader();
  [DllImport("BrateZaEngine3D", EntryPoint="GetColumnsShader")]
  public static extern IntPtr GetColumnsShader();
  [DllImport("BrateZaEngine3D", EntryPoint="GetCompoundLinesVertexDeclaration")]
  public static extern IntPtr GetCompoundLinesVertexDeclaration();
  [DllImport("BrateZaEngine3D", EntryPoint="GetCompoundPointsVertexDeclaration")]
  public static extern IntPtr GetCompoundPointsVertexDeclaration();
  [DllImport("BrateZaEngine3D", EntryPoint="GetCoplanarLinesRasterizerState")]
  public static extern IntPtr GetCoplanarLinesRasterizerState();
  [DllImport("BrateZaEngine3D", EntryPoint="GetDefaultDepthStencilState")]
  public static extern IntPtr GetDefaultDepthStencilState();
  [DllImport("BrateZaEngine3D", EntryPoint="GetDefaultRasterizerState")]
  public static extern IntPtr GetDefaultRasterizerState();
  [DllImport("BrateZaEngine3D", EntryPoint="GetDefaultVertexDeclaration")]
  public static extern IntPtr GetDefaultVertexDeclaration();
  [DllImport("BrateZaEngine3D", EntryPoint="GetDepthStencilState")]
  public static extern IntPtr GetDepthStencilState();
  [DllImport("BrateZaEngine3D", EntryPoint="GetDepthTestDisabledWriteDisabledState")]
  public static extern IntPtr GetDepthTestDisabledWriteDisabledState();
  [DllImport("BrateZaEngine3D", EntryPoint="GetDepthTestDisabledWriteEnabledState")]
  public static extern IntPtr GetDepthTestDisabledWriteEnabledState();
  [DllImport("BrateZaEngine3D", EntryPoint="GetDepthTestEnabledWriteDisabledState")]
  public static extern IntPtr GetDepthTestEnabledWriteDisabledState();
  [DllImport("BrateZaEngine3D", EntryPoint="GetFreeSurfaceDepthShader")]
  public static extern IntPtr GetFreeSurfaceDepthShader();
  [DllImport("BrateZaEngine3D", EntryPoint="GetFreeSurfaceSelectionShader")]
  public static extern IntPtr GetFreeSurfaceSelectionShader();
  [DllImport("BrateZaEngine3D", EntryPoint="GetFreeSurfaceShader")]
  public static extern IntPtr GetFreeSurfaceShader(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GetFrontFaceCullingState")]
  public static extern IntPtr GetFrontFaceCullingState();
  [DllImport("BrateZaEngine3D", EntryPoint="GetGridMeshContoursShader")]
  public static extern IntPtr GetGridMeshContoursShader(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GetGridMeshDepthShader")]
  public static extern IntPtr GetGridMeshDepthShader();
  [DllImport("BrateZaEngine3D", EntryPoint="GetGridMeshSelectionShader")]
  public static extern IntPtr GetGridMeshSelectionShader();
  [DllImport("BrateZaEngine3D", EntryPoint="GetGridMeshShader")]
  public static extern IntPtr GetGridMeshShader(bool arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GetGridMeshSkirtShader")]
  public static extern IntPtr GetGridMeshSkirtShader(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GetHeightmapIndices")]
  public static extern bool GetHeightmapIndices(uint arg0, uint arg1, out ushort arg2, out ushort arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="GetInstanceColumnsHeightMapShader")]
  public static extern IntPtr GetInstanceColumnsHeightMapShader();
  [DllImport("BrateZaEngine3D", EntryPoint="GetIsEnabledSelectionPass")]
  public static extern bool GetIsEnabledSelectionPass();
  [DllImport("BrateZaEngine3D", EntryPoint="GetLinesQuadMesh")]
  public static extern IntPtr GetLinesQuadMesh();
  [DllImport("BrateZaEngine3D", EntryPoint="GetLinesShader")]
  public static extern IntPtr GetLinesShader(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GetLinesVertexDeclaration")]
  public static extern IntPtr GetLinesVertexDeclaration();
  [DllImport("BrateZaEngine3D", EntryPoint="GetLitVertexDeclaration")]
  public static extern IntPtr GetLitVertexDeclaration();
  [DllImport("BrateZaEngine3D", EntryPoint="GetModelsInstanceShader")]
  public static extern IntPtr GetModelsInstanceShader(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GetModelsLitShader")]
  public static extern IntPtr GetModelsLitShader(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GetModelsSelectionInstanceShader")]
  public static extern IntPtr GetModelsSelectionInstanceShader(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GetModelsSelectionShader")]
  public static extern IntPtr GetModelsSelectionShader(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GetModelsTexturedColorShader")]
  public static extern IntPtr GetModelsTexturedColorShader(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GetModelsTexturedLitColorShader")]
  public static extern IntPtr GetModelsTexturedLitColorShader(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GetPixelPointsSelectionShader")]
  public static extern IntPtr GetPixelPointsSelectionShader();
  [DllImport("BrateZaEngine3D", EntryPoint="GetPixelPointsShader")]
  public static extern IntPtr GetPixelPointsShader(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GetPointClampSampler")]
  public static extern IntPtr GetPointClampSampler();
  [DllImport("BrateZaEngine3D", EntryPoint="GetPointsQuadMesh")]
  public static extern IntPtr GetPointsQuadMesh();
  [DllImport("BrateZaEngine3D", EntryPoint="GetPointsSelectionShader")]
  public static extern IntPtr GetPointsSelectionShader();
  [DllImport("BrateZaEngine3D", EntryPoint="GetPointsShader")]
  public static extern IntPtr GetPointsShader(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GetRasterizerState")]
  public static extern IntPtr GetRasterizerState();
  [DllImport("BrateZaEngine3D", EntryPoint="GetSelectionID")]
  public static extern ulong GetSelectionID(uint arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GetSelectionInfo")]
  public static extern IntPtr GetSelectionInfo(uint arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GetSelectionShader")]
  public static extern IntPtr GetSelectionShader();
  [DllImport("BrateZaEngine3D", EntryPoint="GetTemplateMesh")]
  public static extern IntPtr GetTemplateMesh(int arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GetTemplateTexture")]
  public static extern IntPtr GetTemplateTexture(int arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GetTextBlendState")]
  public static extern IntPtr GetTextBlendState();
  [DllImport("BrateZaEngine3D", EntryPoint="GetUpAxis")]
  public static extern int GetUpAxis();
  [DllImport("BrateZaEngine3D", EntryPoint="GetVectorsAngle")]
  public static extern float GetVectorsAngle(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GetVectorsAngleSigned__SWIG_0")]
  public static extern float GetVectorsAngleSigned__SWIG_0(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="GetVectorsAngleSigned__SWIG_1")]
  public static extern float GetVectorsAngleSigned__SWIG_1(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GetVolumetricRenderingShader")]
  public static extern IntPtr GetVolumetricRenderingShader();
  [DllImport("BrateZaEngine3D", EntryPoint="GetVolumetricRenderingVertexDeclaration")]
  public static extern IntPtr GetVolumetricRenderingVertexDeclaration();
  [DllImport("BrateZaEngine3D", EntryPoint="GetWallBlendState")]
  public static extern IntPtr GetWallBlendState();
  [DllImport("BrateZaEngine3D", EntryPoint="GetWallBlendStateKeepSelectionBuffer")]
  public static extern IntPtr GetWallBlendStateKeepSelectionBuffer();
  [DllImport("BrateZaEngine3D", EntryPoint="GetWaterFallMarkersShader")]
  public static extern IntPtr GetWaterFallMarkersShader();
  [DllImport("BrateZaEngine3D", EntryPoint="GetWaterFallSolidShader")]
  public static extern IntPtr GetWaterFallSolidShader(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GetWaterFallStrokeShader")]
  public static extern IntPtr GetWaterFallStrokeShader();
  [DllImport("BrateZaEngine3D", EntryPoint="GetWaterFallTexturedStrokeShader")]
  public static extern IntPtr GetWaterFallTexturedStrokeShader();
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilities_m_bBlacklisted_get")]
  public static extern bool GpuCapabilities_m_bBlacklisted_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilities_m_bBlacklisted_set")]
  public static extern void GpuCapabilities_m_bBlacklisted_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilities_m_bD3d11Support_get")]
  public static extern bool GpuCapabilities_m_bD3d11Support_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilities_m_bD3d11Support_set")]
  public static extern void GpuCapabilities_m_bD3d11Support_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilities_m_bD3d9Support_get")]
  public static extern bool GpuCapabilities_m_bD3d9Support_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilities_m_bD3d9Support_set")]
  public static extern void GpuCapabilities_m_bD3d9Support_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilities_m_bIsSoftware_get")]
  public static extern bool GpuCapabilities_m_bIsSoftware_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilities_m_bIsSoftware_set")]
  public static extern void GpuCapabilities_m_bIsSoftware_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilities_m_bLowVRam_get")]
  public static extern bool GpuCapabilities_m_bLowVRam_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilities_m_bLowVRam_set")]
  public static extern void GpuCapabilities_m_bLowVRam_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilities_m_srtLogMessages_get")]
  public static extern string GpuCapabilities_m_srtLogMessages_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilities_m_srtLogMessages_set")]
  public static extern void GpuCapabilities_m_srtLogMessages_set(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilities_m_uAdapterDeviceId_get")]
  public static extern uint GpuCapabilities_m_uAdapterDeviceId_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilities_m_uAdapterDeviceId_set")]
  public static extern void GpuCapabilities_m_uAdapterDeviceId_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilityTester_FindOptimalAdapter")]
  public static extern IntPtr GpuCapabilityTester_FindOptimalAdapter(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilityTester_GetOutputToConsole")]
  public static extern bool GpuCapabilityTester_GetOutputToConsole(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilityTester_GetOutputToDebug")]
  public static extern bool GpuCapabilityTester_GetOutputToDebug(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilityTester_GetOutputToFile")]
  public static extern bool GpuCapabilityTester_GetOutputToFile(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilityTester_GetOutputToString")]
  public static extern bool GpuCapabilityTester_GetOutputToString(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilityTester_SetOutputToConsole")]
  public static extern void GpuCapabilityTester_SetOutputToConsole(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilityTester_SetOutputToDebug")]
  public static extern void GpuCapabilityTester_SetOutputToDebug(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilityTester_SetOutputToFile")]
  public static extern void GpuCapabilityTester_SetOutputToFile(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuCapabilityTester_SetOutputToString")]
  public static extern void GpuCapabilityTester_SetOutputToString(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuRequirements_m_D3d11MinFeatureLevel_get")]
  public static extern uint GpuRequirements_m_D3d11MinFeatureLevel_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuRequirements_m_D3d11MinFeatureLevel_set")]
  public static extern void GpuRequirements_m_D3d11MinFeatureLevel_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuRequirements_m_bSupportBgra_get")]
  public static extern bool GpuRequirements_m_bSupportBgra_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuRequirements_m_bSupportBgra_set")]
  public static extern void GpuRequirements_m_bSupportBgra_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuRequirements_m_cBlDelimiter_get")]
  public static extern char GpuRequirements_m_cBlDelimiter_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuRequirements_m_cBlDelimiter_set")]
  public static extern void GpuRequirements_m_cBlDelimiter_set(HandleRef arg0, char arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuRequirements_m_srtBlacklist_get")]
  public static extern string GpuRequirements_m_srtBlacklist_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuRequirements_m_srtBlacklist_set")]
  public static extern void GpuRequirements_m_srtBlacklist_set(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuRequirements_m_uLowVRamThreshold_get")]
  public static extern uint GpuRequirements_m_uLowVRamThreshold_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="GpuRequirements_m_uLowVRamThreshold_set")]
  public static extern void GpuRequirements_m_uLowVRamThreshold_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Graphics")]
  public static extern IntPtr Graphics();
  [DllImport("BrateZaEngine3D", EntryPoint="GraphicsObj")]
  public static extern IntPtr GraphicsObj();
  [DllImport("BrateZaEngine3D", EntryPoint="Init__SWIG_0")]
  public static extern void Init__SWIG_0(uint arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Init__SWIG_1")]
  public static extern void Init__SWIG_1();
  [DllImport("BrateZaEngine3D", EntryPoint="InstanceColorARGB")]
  public static extern void InstanceColorARGB(uint arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="InstancePositionSize")]
  public static extern void InstancePositionSize(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="InstancePositionSizes")]
  public static extern void InstancePositionSizes(HandleRef arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="InstanceSelectionColor")]
  public static extern void InstanceSelectionColor(ulong arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="LineColor3f")]
  public static extern void LineColor3f(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="LineColor3fv")]
  public static extern void LineColor3fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="LineColor4f")]
  public static extern void LineColor4f(float arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="LineColor4fv")]
  public static extern void LineColor4fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="LineColorARGB")]
  public static extern void LineColorARGB(uint arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="LineSelectionColor")]
  public static extern void LineSelectionColor(ulong arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="LineVertex3f")]
  public static extern void LineVertex3f(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="LineVertex3fv")]
  public static extern void LineVertex3fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="LitColor3f")]
  public static extern void LitColor3f(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="LitColor3fv")]
  public static extern void LitColor3fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="LitColor4f")]
  public static extern void LitColor4f(float arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="LitColor4fv")]
  public static extern void LitColor4fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="LitColorARGB")]
  public static extern void LitColorARGB(uint arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="LitMeshSelectionColor")]
  public static extern void LitMeshSelectionColor(ulong arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="LitNormal3f")]
  public static extern void LitNormal3f(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="LitNormal3fv")]
  public static extern void LitNormal3fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="LitTexCoord2f")]
  public static extern void LitTexCoord2f(float arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="LitTexCoord2fv")]
  public static extern void LitTexCoord2fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="LitVertex2f")]
  public static extern void LitVertex2f(float arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="LitVertex2fv")]
  public static extern void LitVertex2fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="LitVertex3f")]
  public static extern void LitVertex3f(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="LitVertex3fv")]
  public static extern void LitVertex3fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="LitVertex4f")]
  public static extern void LitVertex4f(float arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="LitVertex4fv")]
  public static extern void LitVertex4fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="PointVertex3f")]
  public static extern void PointVertex3f(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="PointVertex3fv")]
  public static extern void PointVertex3fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="PointVertices")]
  public static extern void PointVertices(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="PopBlendState")]
  public static extern void PopBlendState();
  [DllImport("BrateZaEngine3D", EntryPoint="PopDepthStencilState")]
  public static extern void PopDepthStencilState();
  [DllImport("BrateZaEngine3D", EntryPoint="PopRasterizerState")]
  public static extern void PopRasterizerState();
  [DllImport("BrateZaEngine3D", EntryPoint="PushBlendState")]
  public static extern void PushBlendState(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="PushDepthStencilState")]
  public static extern void PushDepthStencilState(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="PushRasterizerState")]
  public static extern void PushRasterizerState(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="RenderBackgroundTexture")]
  public static extern void RenderBackgroundTexture(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="RenderFullScreenQuad")]
  public static extern void RenderFullScreenQuad(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="RenderFullScreenTexturedQuad")]
  public static extern void RenderFullScreenTexturedQuad(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="RenderUnitQuad")]
  public static extern void RenderUnitQuad(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SCRTWPFInterop_BeginScene")]
  public static extern void SCRTWPFInterop_BeginScene();
  [DllImport("BrateZaEngine3D", EntryPoint="SCRTWPFInterop_BindTarget")]
  public static extern void SCRTWPFInterop_BindTarget(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SCRTWPFInterop_CreateRenderTarget")]
  public static extern IntPtr SCRTWPFInterop_CreateRenderTarget(int arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SCRTWPFInterop_EndScene")]
  public static extern void SCRTWPFInterop_EndScene();
  [DllImport("BrateZaEngine3D", EntryPoint="SCRTWPFInterop_IsDeviceLost")]
  public static extern bool SCRTWPFInterop_IsDeviceLost();
  [DllImport("BrateZaEngine3D", EntryPoint="SCRTWPFInterop_StallUntilGPUIsIdle")]
  public static extern void SCRTWPFInterop_StallUntilGPUIsIdle();
  [DllImport("BrateZaEngine3D", EntryPoint="SCRTWPFInterop_TwisterEngineShutdown")]
  public static extern void SCRTWPFInterop_TwisterEngineShutdown();
  [DllImport("BrateZaEngine3D", EntryPoint="SCRTWPFInterop_TwisterInitEngine")]
  public static extern bool SCRTWPFInterop_TwisterInitEngine(uint arg0, uint arg1, bool arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXBlendDescriptor_AlphaToCoverageEnable_get")]
  public static extern sbyte SELLAVEXBlendDescriptor_AlphaToCoverageEnable_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXBlendDescriptor_AlphaToCoverageEnable_set")]
  public static extern void SELLAVEXBlendDescriptor_AlphaToCoverageEnable_set(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXBlendDescriptor_IndependentBlendEnable_get")]
  public static extern sbyte SELLAVEXBlendDescriptor_IndependentBlendEnable_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXBlendDescriptor_IndependentBlendEnable_set")]
  public static extern void SELLAVEXBlendDescriptor_IndependentBlendEnable_set(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXBlendDescriptor_RenderTarget_get")]
  public static extern IntPtr SELLAVEXBlendDescriptor_RenderTarget_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXBlendDescriptor_RenderTarget_set")]
  public static extern void SELLAVEXBlendDescriptor_RenderTarget_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXBlendState_Create")]
  public static extern void SELLAVEXBlendState_Create(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXBufferDescriptor_m_Usage_get")]
  public static extern int SELLAVEXBufferDescriptor_m_Usage_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXBufferDescriptor_m_Usage_set")]
  public static extern void SELLAVEXBufferDescriptor_m_Usage_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXBufferDescriptor_m_uiBindFlags_get")]
  public static extern uint SELLAVEXBufferDescriptor_m_uiBindFlags_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXBufferDescriptor_m_uiBindFlags_set")]
  public static extern void SELLAVEXBufferDescriptor_m_uiBindFlags_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXBufferDescriptor_m_uiCPUAccessFlags_get")]
  public static extern uint SELLAVEXBufferDescriptor_m_uiCPUAccessFlags_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXBufferDescriptor_m_uiCPUAccessFlags_set")]
  public static extern void SELLAVEXBufferDescriptor_m_uiCPUAccessFlags_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXBufferDescriptor_m_uiMiscFlags_get")]
  public static extern uint SELLAVEXBufferDescriptor_m_uiMiscFlags_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXBufferDescriptor_m_uiMiscFlags_set")]
  public static extern void SELLAVEXBufferDescriptor_m_uiMiscFlags_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXBufferDescriptor_m_uiSizeInBytes_get")]
  public static extern uint SELLAVEXBufferDescriptor_m_uiSizeInBytes_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXBufferDescriptor_m_uiSizeInBytes_set")]
  public static extern void SELLAVEXBufferDescriptor_m_uiSizeInBytes_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXBufferDescriptor_m_uiStructureByteStride_get")]
  public static extern uint SELLAVEXBufferDescriptor_m_uiStructureByteStride_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXBufferDescriptor_m_uiStructureByteStride_set")]
  public static extern void SELLAVEXBufferDescriptor_m_uiStructureByteStride_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_Activate")]
  public static extern void SELLAVEXCamera_Activate(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_CalculateFrustum")]
  public static extern void SELLAVEXCamera_CalculateFrustum(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_ComputeMatrices")]
  public static extern void SELLAVEXCamera_ComputeMatrices(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_ComputeRay")]
  public static extern void SELLAVEXCamera_ComputeRay(HandleRef arg0, HandleRef arg1, int arg2, int arg3, HandleRef arg4, HandleRef arg5);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_ComputeVectorsFromAngles")]
  public static extern void SELLAVEXCamera_ComputeVectorsFromAngles(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_ComputeViewProjMatrix")]
  public static extern void SELLAVEXCamera_ComputeViewProjMatrix(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_DebugRender")]
  public static extern void SELLAVEXCamera_DebugRender(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_ForceLink")]
  public static extern void SELLAVEXCamera_ForceLink();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetAspectRatio")]
  public static extern float SELLAVEXCamera_GetAspectRatio(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetAt")]
  public static extern IntPtr SELLAVEXCamera_GetAt(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetClipPlanes")]
  public static extern void SELLAVEXCamera_GetClipPlanes(HandleRef arg0, out float arg1, out float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetFarClip")]
  public static extern float SELLAVEXCamera_GetFarClip(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetFovAngle")]
  public static extern float SELLAVEXCamera_GetFovAngle(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetFrustum")]
  public static extern void SELLAVEXCamera_GetFrustum(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetFwd")]
  public static extern IntPtr SELLAVEXCamera_GetFwd(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetLoc")]
  public static extern IntPtr SELLAVEXCamera_GetLoc(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetNearClip")]
  public static extern float SELLAVEXCamera_GetNearClip(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetObjectType")]
  public static extern IntPtr SELLAVEXCamera_GetObjectType(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetObjectTypeName")]
  public static extern string SELLAVEXCamera_GetObjectTypeName();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetOrthoHeight")]
  public static extern float SELLAVEXCamera_GetOrthoHeight(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetOrthoWidth")]
  public static extern float SELLAVEXCamera_GetOrthoWidth(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetPitch")]
  public static extern float SELLAVEXCamera_GetPitch(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetProjectionMatrix")]
  public static extern IntPtr SELLAVEXCamera_GetProjectionMatrix(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetProjectionMode")]
  public static extern int SELLAVEXCamera_GetProjectionMode(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetRoll")]
  public static extern float SELLAVEXCamera_GetRoll(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetSide")]
  public static extern IntPtr SELLAVEXCamera_GetSide(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetUp")]
  public static extern IntPtr SELLAVEXCamera_GetUp(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetViewMatrix")]
  public static extern IntPtr SELLAVEXCamera_GetViewMatrix(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_GetYaw")]
  public static extern float SELLAVEXCamera_GetYaw(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_Init")]
  public static extern void SELLAVEXCamera_Init(HandleRef arg0, HandleRef arg1, float arg2, float arg3, float arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_RotateLocal")]
  public static extern void SELLAVEXCamera_RotateLocal(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_SWIGUpcast")]
  public static extern IntPtr SELLAVEXCamera_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_SetAspectRatio")]
  public static extern void SELLAVEXCamera_SetAspectRatio(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_SetAt")]
  public static extern void SELLAVEXCamera_SetAt(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_SetClipPlanes")]
  public static extern void SELLAVEXCamera_SetClipPlanes(HandleRef arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_SetFarClip")]
  public static extern void SELLAVEXCamera_SetFarClip(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_SetFovAngle")]
  public static extern void SELLAVEXCamera_SetFovAngle(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_SetFwd")]
  public static extern void SELLAVEXCamera_SetFwd(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_SetLoc")]
  public static extern void SELLAVEXCamera_SetLoc(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_SetNearClip")]
  public static extern void SELLAVEXCamera_SetNearClip(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_SetOrthoHeight")]
  public static extern void SELLAVEXCamera_SetOrthoHeight(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_SetOrthoWidth")]
  public static extern void SELLAVEXCamera_SetOrthoWidth(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_SetPitch")]
  public static extern void SELLAVEXCamera_SetPitch(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_SetProjectionMatrix")]
  public static extern void SELLAVEXCamera_SetProjectionMatrix(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_SetProjectionMode")]
  public static extern void SELLAVEXCamera_SetProjectionMode(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_SetRoll")]
  public static extern void SELLAVEXCamera_SetRoll(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_SetSide")]
  public static extern void SELLAVEXCamera_SetSide(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_SetUp")]
  public static extern void SELLAVEXCamera_SetUp(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_SetViewMatrix")]
  public static extern void SELLAVEXCamera_SetViewMatrix(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_SetYaw")]
  public static extern void SELLAVEXCamera_SetYaw(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_StaticClass")]
  public static extern IntPtr SELLAVEXCamera_StaticClass();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_TransformIntoScreenCoords")]
  public static extern void SELLAVEXCamera_TransformIntoScreenCoords(HandleRef arg0, HandleRef arg1, HandleRef arg2, out int arg3, out int arg4, out float arg5);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_TransformIntoWorldCoordinates")]
  public static extern IntPtr SELLAVEXCamera_TransformIntoWorldCoordinates(HandleRef arg0, HandleRef arg1, HandleRef arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_Translate")]
  public static extern void SELLAVEXCamera_Translate(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_TranslateLocal")]
  public static extern void SELLAVEXCamera_TranslateLocal(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_At_get")]
  public static extern IntPtr SELLAVEXCamera_m_At_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_At_set")]
  public static extern void SELLAVEXCamera_m_At_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_Frustum_get")]
  public static extern IntPtr SELLAVEXCamera_m_Frustum_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_Frustum_set")]
  public static extern void SELLAVEXCamera_m_Frustum_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_Fwd_get")]
  public static extern IntPtr SELLAVEXCamera_m_Fwd_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_Fwd_set")]
  public static extern void SELLAVEXCamera_m_Fwd_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_Loc_get")]
  public static extern IntPtr SELLAVEXCamera_m_Loc_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_Loc_set")]
  public static extern void SELLAVEXCamera_m_Loc_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_ProjectionMode_get")]
  public static extern int SELLAVEXCamera_m_ProjectionMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_ProjectionMode_set")]
  public static extern void SELLAVEXCamera_m_ProjectionMode_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_Side_get")]
  public static extern IntPtr SELLAVEXCamera_m_Side_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_Side_set")]
  public static extern void SELLAVEXCamera_m_Side_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_Up_get")]
  public static extern IntPtr SELLAVEXCamera_m_Up_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_Up_set")]
  public static extern void SELLAVEXCamera_m_Up_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_fAspectRatio_get")]
  public static extern float SELLAVEXCamera_m_fAspectRatio_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_fAspectRatio_set")]
  public static extern void SELLAVEXCamera_m_fAspectRatio_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_fFarClip_get")]
  public static extern float SELLAVEXCamera_m_fFarClip_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_fFarClip_set")]
  public static extern void SELLAVEXCamera_m_fFarClip_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_fFovAngle_get")]
  public static extern float SELLAVEXCamera_m_fFovAngle_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_fFovAngle_set")]
  public static extern void SELLAVEXCamera_m_fFovAngle_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_fNearClip_get")]
  public static extern float SELLAVEXCamera_m_fNearClip_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_fNearClip_set")]
  public static extern void SELLAVEXCamera_m_fNearClip_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_fOrthoHeight_get")]
  public static extern float SELLAVEXCamera_m_fOrthoHeight_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_fOrthoHeight_set")]
  public static extern void SELLAVEXCamera_m_fOrthoHeight_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_fOrthoWidth_get")]
  public static extern float SELLAVEXCamera_m_fOrthoWidth_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_fOrthoWidth_set")]
  public static extern void SELLAVEXCamera_m_fOrthoWidth_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_fPitch_get")]
  public static extern float SELLAVEXCamera_m_fPitch_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_fPitch_set")]
  public static extern void SELLAVEXCamera_m_fPitch_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_fRoll_get")]
  public static extern float SELLAVEXCamera_m_fRoll_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_fRoll_set")]
  public static extern void SELLAVEXCamera_m_fRoll_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_fYaw_get")]
  public static extern float SELLAVEXCamera_m_fYaw_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_fYaw_set")]
  public static extern void SELLAVEXCamera_m_fYaw_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_strName_get")]
  public static extern string SELLAVEXCamera_m_strName_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXCamera_m_strName_set")]
  public static extern void SELLAVEXCamera_m_strName_set(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_Assign")]
  public static extern void SELLAVEXColor3_Assign(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_AssignRGB")]
  public static extern void SELLAVEXColor3_AssignRGB(HandleRef arg0, int arg1, int arg2, int arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_AssignRGBA")]
  public static extern void SELLAVEXColor3_AssignRGBA(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_Black_get")]
  public static extern IntPtr SELLAVEXColor3_Black_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_Blue_get")]
  public static extern IntPtr SELLAVEXColor3_Blue_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_Cyan_get")]
  public static extern IntPtr SELLAVEXColor3_Cyan_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_Gray_get")]
  public static extern IntPtr SELLAVEXColor3_Gray_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_Green_get")]
  public static extern IntPtr SELLAVEXColor3_Green_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_Magenta_get")]
  public static extern IntPtr SELLAVEXColor3_Magenta_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_MakeWord")]
  public static extern uint SELLAVEXColor3_MakeWord(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_Red_get")]
  public static extern IntPtr SELLAVEXColor3_Red_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_Saturate")]
  public static extern void SELLAVEXColor3_Saturate(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_ToRGBA")]
  public static extern uint SELLAVEXColor3_ToRGBA(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_White_get")]
  public static extern IntPtr SELLAVEXColor3_White_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_Yellow_get")]
  public static extern IntPtr SELLAVEXColor3_Yellow_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_b_get")]
  public static extern float SELLAVEXColor3_b_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_b_set")]
  public static extern void SELLAVEXColor3_b_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_c_get")]
  public static extern IntPtr SELLAVEXColor3_c_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_c_set")]
  public static extern void SELLAVEXColor3_c_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_g_get")]
  public static extern float SELLAVEXColor3_g_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_g_set")]
  public static extern void SELLAVEXColor3_g_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_r_get")]
  public static extern float SELLAVEXColor3_r_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor3_r_set")]
  public static extern void SELLAVEXColor3_r_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_Assign")]
  public static extern void SELLAVEXColor4_Assign(HandleRef arg0, float arg1, float arg2, float arg3, float arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_AssignRGB")]
  public static extern void SELLAVEXColor4_AssignRGB(HandleRef arg0, int arg1, int arg2, int arg3, int arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_Black_get")]
  public static extern IntPtr SELLAVEXColor4_Black_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_Blue_get")]
  public static extern IntPtr SELLAVEXColor4_Blue_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_Cyan_get")]
  public static extern IntPtr SELLAVEXColor4_Cyan_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_Gray_get")]
  public static extern IntPtr SELLAVEXColor4_Gray_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_Green_get")]
  public static extern IntPtr SELLAVEXColor4_Green_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_Magenta_get")]
  public static extern IntPtr SELLAVEXColor4_Magenta_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_MakeRGBAWord")]
  public static extern uint SELLAVEXColor4_MakeRGBAWord(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_MakeWord")]
  public static extern uint SELLAVEXColor4_MakeWord(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_MakeWordSafe")]
  public static extern uint SELLAVEXColor4_MakeWordSafe(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_Modulate")]
  public static extern void SELLAVEXColor4_Modulate(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_Red_get")]
  public static extern IntPtr SELLAVEXColor4_Red_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_Saturate")]
  public static extern void SELLAVEXColor4_Saturate(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_White_get")]
  public static extern IntPtr SELLAVEXColor4_White_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_Yellow_get")]
  public static extern IntPtr SELLAVEXColor4_Yellow_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_a_get")]
  public static extern float SELLAVEXColor4_a_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_a_set")]
  public static extern void SELLAVEXColor4_a_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_b_get")]
  public static extern float SELLAVEXColor4_b_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_b_set")]
  public static extern void SELLAVEXColor4_b_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_c_get")]
  public static extern IntPtr SELLAVEXColor4_c_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_c_set")]
  public static extern void SELLAVEXColor4_c_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_g_get")]
  public static extern float SELLAVEXColor4_g_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_g_set")]
  public static extern void SELLAVEXColor4_g_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_r_get")]
  public static extern float SELLAVEXColor4_r_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXColor4_r_set")]
  public static extern void SELLAVEXColor4_r_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilDescriptor_BackFace_get")]
  public static extern IntPtr SELLAVEXDepthStencilDescriptor_BackFace_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilDescriptor_BackFace_set")]
  public static extern void SELLAVEXDepthStencilDescriptor_BackFace_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilDescriptor_DepthEnable_get")]
  public static extern sbyte SELLAVEXDepthStencilDescriptor_DepthEnable_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilDescriptor_DepthEnable_set")]
  public static extern void SELLAVEXDepthStencilDescriptor_DepthEnable_set(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilDescriptor_DepthFunc_get")]
  public static extern int SELLAVEXDepthStencilDescriptor_DepthFunc_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilDescriptor_DepthFunc_set")]
  public static extern void SELLAVEXDepthStencilDescriptor_DepthFunc_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilDescriptor_DepthWriteMask_get")]
  public static extern int SELLAVEXDepthStencilDescriptor_DepthWriteMask_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilDescriptor_DepthWriteMask_set")]
  public static extern void SELLAVEXDepthStencilDescriptor_DepthWriteMask_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilDescriptor_FrontFace_get")]
  public static extern IntPtr SELLAVEXDepthStencilDescriptor_FrontFace_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilDescriptor_FrontFace_set")]
  public static extern void SELLAVEXDepthStencilDescriptor_FrontFace_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilDescriptor_StencilEnable_get")]
  public static extern sbyte SELLAVEXDepthStencilDescriptor_StencilEnable_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilDescriptor_StencilEnable_set")]
  public static extern void SELLAVEXDepthStencilDescriptor_StencilEnable_set(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilDescriptor_StencilReadMask_get")]
  public static extern byte SELLAVEXDepthStencilDescriptor_StencilReadMask_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilDescriptor_StencilReadMask_set")]
  public static extern void SELLAVEXDepthStencilDescriptor_StencilReadMask_set(HandleRef arg0, byte arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilDescriptor_StencilWriteMask_get")]
  public static extern byte SELLAVEXDepthStencilDescriptor_StencilWriteMask_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilDescriptor_StencilWriteMask_set")]
  public static extern void SELLAVEXDepthStencilDescriptor_StencilWriteMask_set(HandleRef arg0, byte arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilOpDescriptor_StencilDepthFailOp_get")]
  public static extern int SELLAVEXDepthStencilOpDescriptor_StencilDepthFailOp_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilOpDescriptor_StencilDepthFailOp_set")]
  public static extern void SELLAVEXDepthStencilOpDescriptor_StencilDepthFailOp_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilOpDescriptor_StencilFailOp_get")]
  public static extern int SELLAVEXDepthStencilOpDescriptor_StencilFailOp_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilOpDescriptor_StencilFailOp_set")]
  public static extern void SELLAVEXDepthStencilOpDescriptor_StencilFailOp_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilOpDescriptor_StencilFunc_get")]
  public static extern int SELLAVEXDepthStencilOpDescriptor_StencilFunc_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilOpDescriptor_StencilFunc_set")]
  public static extern void SELLAVEXDepthStencilOpDescriptor_StencilFunc_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilOpDescriptor_StencilPassOp_get")]
  public static extern int SELLAVEXDepthStencilOpDescriptor_StencilPassOp_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilOpDescriptor_StencilPassOp_set")]
  public static extern void SELLAVEXDepthStencilOpDescriptor_StencilPassOp_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilState_Create")]
  public static extern void SELLAVEXDepthStencilState_Create(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilState_m_uiStencilRef_get")]
  public static extern uint SELLAVEXDepthStencilState_m_uiStencilRef_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDepthStencilState_m_uiStencilRef_set")]
  public static extern void SELLAVEXDepthStencilState_m_uiStencilRef_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDirectionalLight_m_Color_get")]
  public static extern IntPtr SELLAVEXDirectionalLight_m_Color_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDirectionalLight_m_Color_set")]
  public static extern void SELLAVEXDirectionalLight_m_Color_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDirectionalLight_m_Direction_get")]
  public static extern IntPtr SELLAVEXDirectionalLight_m_Direction_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXDirectionalLight_m_Direction_set")]
  public static extern void SELLAVEXDirectionalLight_m_Direction_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_MessagesHandler_get")]
  public static extern IntPtr SELLAVEXEngineInitConfigWindows_m_MessagesHandler_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_MessagesHandler_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_MessagesHandler_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bBackBufferUsesDesktopResolution_get")]
  public static extern bool SELLAVEXEngineInitConfigWindows_m_bBackBufferUsesDesktopResolution_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bBackBufferUsesDesktopResolution_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_bBackBufferUsesDesktopResolution_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bCreateInitialPrimaryTarget_get")]
  public static extern bool SELLAVEXEngineInitConfigWindows_m_bCreateInitialPrimaryTarget_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bCreateInitialPrimaryTarget_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_bCreateInitialPrimaryTarget_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bForceD3D9Renderer_get")]
  public static extern bool SELLAVEXEngineInitConfigWindows_m_bForceD3D9Renderer_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bForceD3D9Renderer_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_bForceD3D9Renderer_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bLoadSettings_get")]
  public static extern bool SELLAVEXEngineInitConfigWindows_m_bLoadSettings_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bLoadSettings_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_bLoadSettings_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bUsingWPF_get")]
  public static extern bool SELLAVEXEngineInitConfigWindows_m_bUsingWPF_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_bUsingWPF_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_bUsingWPF_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_hInstance_get")]
  public static extern IntPtr SELLAVEXEngineInitConfigWindows_m_hInstance_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_hInstance_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_hInstance_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_hParentWnd_get")]
  public static extern IntPtr SELLAVEXEngineInitConfigWindows_m_hParentWnd_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_hParentWnd_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_hParentWnd_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_hWnd_get")]
  public static extern IntPtr SELLAVEXEngineInitConfigWindows_m_hWnd_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_hWnd_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_hWnd_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_iIconID_get")]
  public static extern int SELLAVEXEngineInitConfigWindows_m_iIconID_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_iIconID_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_iIconID_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_iMenuID_get")]
  public static extern int SELLAVEXEngineInitConfigWindows_m_iMenuID_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_iMenuID_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_iMenuID_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_iPreferredDeviceId_get")]
  public static extern uint SELLAVEXEngineInitConfigWindows_m_iPreferredDeviceId_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_iPreferredDeviceId_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_iPreferredDeviceId_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_pDatabaseObjectsPath_get")]
  public static extern string SELLAVEXEngineInitConfigWindows_m_pDatabaseObjectsPath_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_pDatabaseObjectsPath_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_pDatabaseObjectsPath_set(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_pWorkingPath_get")]
  public static extern string SELLAVEXEngineInitConfigWindows_m_pWorkingPath_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_pWorkingPath_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_pWorkingPath_set(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_uiMultiSamplingQuality_get")]
  public static extern uint SELLAVEXEngineInitConfigWindows_m_uiMultiSamplingQuality_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXEngineInitConfigWindows_m_uiMultiSamplingQuality_set")]
  public static extern void SELLAVEXEngineInitConfigWindows_m_uiMultiSamplingQuality_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXExcpetionThrowerInterface_FatalError")]
  public static extern void SELLAVEXExcpetionThrowerInterface_FatalError(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXExcpetionThrowerInterface_director_connect")]
  public static extern void SELLAVEXExcpetionThrowerInterface_director_connect(HandleRef arg0, SELLAVEXExcpetionThrowerInterface.SwigDelegateSELLAVEXExcpetionThrowerInterface_0 arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXExposedObject_GetName")]
  public static extern string SELLAVEXExposedObject_GetName(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXExposedObject_GetObjectType")]
  public static extern IntPtr SELLAVEXExposedObject_GetObjectType(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXExposedObject_LoadBinary__SWIG_0")]
  public static extern void SELLAVEXExposedObject_LoadBinary__SWIG_0(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXExposedObject_LoadBinary__SWIG_1")]
  public static extern void SELLAVEXExposedObject_LoadBinary__SWIG_1(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXExposedObject_Load__SWIG_0")]
  public static extern void SELLAVEXExposedObject_Load__SWIG_0(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXExposedObject_Load__SWIG_1")]
  public static extern void SELLAVEXExposedObject_Load__SWIG_1(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXExposedObject_OnRTU")]
  public static extern void SELLAVEXExposedObject_OnRTU(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXExposedObject_Reload")]
  public static extern void SELLAVEXExposedObject_Reload(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXExposedObject_SaveBinary__SWIG_0")]
  public static extern void SELLAVEXExposedObject_SaveBinary__SWIG_0(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXExposedObject_SaveBinary__SWIG_1")]
  public static extern void SELLAVEXExposedObject_SaveBinary__SWIG_1(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXExposedObject_Save__SWIG_0")]
  public static extern void SELLAVEXExposedObject_Save__SWIG_0(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXExposedObject_Save__SWIG_1")]
  public static extern void SELLAVEXExposedObject_Save__SWIG_1(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXExposedObject_SetName")]
  public static extern void SELLAVEXExposedObject_SetName(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFatalError")]
  public static extern void SELLAVEXFatalError(string arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_Begin")]
  public static extern void SELLAVEXFont_Begin(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_BeginBillboard")]
  public static extern void SELLAVEXFont_BeginBillboard(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_CalculateTextBounds__SWIG_0")]
  public static extern void SELLAVEXFont_CalculateTextBounds__SWIG_0(HandleRef arg0, string arg1, HandleRef arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_CalculateTextBounds__SWIG_1")]
  public static extern void SELLAVEXFont_CalculateTextBounds__SWIG_1(HandleRef arg0, string arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_CreateTexture__SWIG_0")]
  public static extern IntPtr SELLAVEXFont_CreateTexture__SWIG_0(HandleRef arg0, string arg1, HandleRef arg2, HandleRef arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_End")]
  public static extern void SELLAVEXFont_End(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_EnterScreenSpaceMode")]
  public static extern void SELLAVEXFont_EnterScreenSpaceMode(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_ExitScreenSpaceMode")]
  public static extern void SELLAVEXFont_ExitScreenSpaceMode(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_GetFaceName")]
  public static extern string SELLAVEXFont_GetFaceName(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_GetGlyphSize")]
  public static extern uint SELLAVEXFont_GetGlyphSize(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_GetScale")]
  public static extern float SELLAVEXFont_GetScale(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_GetSize")]
  public static extern uint SELLAVEXFont_GetSize(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_GetTexture")]
  public static extern IntPtr SELLAVEXFont_GetTexture(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_IsAdvanced")]
  public static extern bool SELLAVEXFont_IsAdvanced(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_RenderMultiLineText__SWIG_0")]
  public static extern void SELLAVEXFont_RenderMultiLineText__SWIG_0(HandleRef arg0, string arg1, uint arg2, float arg3, float arg4, HandleRef arg5, HandleRef arg6, float arg7);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_RenderMultiLineText__SWIG_1")]
  public static extern void SELLAVEXFont_RenderMultiLineText__SWIG_1(HandleRef arg0, string arg1, uint arg2, float arg3, float arg4, HandleRef arg5, HandleRef arg6);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_RenderMultiLineText__SWIG_2")]
  public static extern void SELLAVEXFont_RenderMultiLineText__SWIG_2(HandleRef arg0, string arg1, uint arg2, float arg3, float arg4, HandleRef arg5);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_RenderMultiLineText__SWIG_3")]
  public static extern void SELLAVEXFont_RenderMultiLineText__SWIG_3(HandleRef arg0, string arg1, uint arg2, float arg3, float arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_RenderTextEx__SWIG_0")]
  public static extern void SELLAVEXFont_RenderTextEx__SWIG_0(HandleRef arg0, string arg1, string arg2, uint arg3, float arg4, float arg5, HandleRef arg6);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_RenderTextEx__SWIG_1")]
  public static extern void SELLAVEXFont_RenderTextEx__SWIG_1(HandleRef arg0, string arg1, string arg2, uint arg3, float arg4, float arg5);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_RenderText__SWIG_0")]
  public static extern void SELLAVEXFont_RenderText__SWIG_0(HandleRef arg0, uint arg1, float arg2, float arg3, string arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_RenderText__SWIG_1")]
  public static extern void SELLAVEXFont_RenderText__SWIG_1(HandleRef arg0, string arg1, uint arg2, float arg3, float arg4, HandleRef arg5);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_RenderText__SWIG_2")]
  public static extern void SELLAVEXFont_RenderText__SWIG_2(HandleRef arg0, string arg1, uint arg2, float arg3, float arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_SetScale")]
  public static extern void SELLAVEXFont_SetScale(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_m_isDrawing_get")]
  public static extern bool SELLAVEXFont_m_isDrawing_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXFont_m_isDrawing_set")]
  public static extern void SELLAVEXFont_m_isDrawing_set(HandleRef arg0, bool arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_GetMatrixMode")]
  public static extern int SELLAVEXGlobalShaderConstants_GetMatrixMode(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_GetProjectionMatrix")]
  public static extern void SELLAVEXGlobalShaderConstants_GetProjectionMatrix(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_GetViewMatrix")]
  public static extern void SELLAVEXGlobalShaderConstants_GetViewMatrix(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_GetWorldMatrix")]
  public static extern void SELLAVEXGlobalShaderConstants_GetWorldMatrix(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_GetWorldViewMatrix__SWIG_0")]
  public static extern void SELLAVEXGlobalShaderConstants_GetWorldViewMatrix__SWIG_0(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_GetWorldViewMatrix__SWIG_1")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_GetWorldViewMatrix__SWIG_1(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_GetWorldViewProjMatrix")]
  public static extern void SELLAVEXGlobalShaderConstants_GetWorldViewProjMatrix(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_LoadIdentity")]
  public static extern void SELLAVEXGlobalShaderConstants_LoadIdentity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_LoadMatrix")]
  public static extern void SELLAVEXGlobalShaderConstants_LoadMatrix(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_MultMatrix")]
  public static extern void SELLAVEXGlobalShaderConstants_MultMatrix(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_MultMatrixLocal")]
  public static extern void SELLAVEXGlobalShaderConstants_MultMatrixLocal(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_PopMatrix")]
  public static extern void SELLAVEXGlobalShaderConstants_PopMatrix(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_PushMatrix")]
  public static extern void SELLAVEXGlobalShaderConstants_PushMatrix(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_RefreshCommonShaderConstants")]
  public static extern void SELLAVEXGlobalShaderConstants_RefreshCommonShaderConstants(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_Rotate")]
  public static extern void SELLAVEXGlobalShaderConstants_Rotate(HandleRef arg0, float arg1, float arg2, float arg3, float arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_Scale")]
  public static extern void SELLAVEXGlobalShaderConstants_Scale(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_SetLight__SWIG_0")]
  public static extern void SELLAVEXGlobalShaderConstants_SetLight__SWIG_0(HandleRef arg0, uint arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_SetLight__SWIG_1")]
  public static extern void SELLAVEXGlobalShaderConstants_SetLight__SWIG_1(HandleRef arg0, uint arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_SetLight__SWIG_2")]
  public static extern void SELLAVEXGlobalShaderConstants_SetLight__SWIG_2(HandleRef arg0, uint arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_SetMaterial")]
  public static extern void SELLAVEXGlobalShaderConstants_SetMaterial(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_SetMatrixMode")]
  public static extern void SELLAVEXGlobalShaderConstants_SetMatrixMode(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_SetParticlesInfo")]
  public static extern void SELLAVEXGlobalShaderConstants_SetParticlesInfo(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_SetProjectionMatrix")]
  public static extern void SELLAVEXGlobalShaderConstants_SetProjectionMatrix(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_SetTextureScale")]
  public static extern void SELLAVEXGlobalShaderConstants_SetTextureScale(HandleRef arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_SetViewMatrix")]
  public static extern void SELLAVEXGlobalShaderConstants_SetViewMatrix(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_SetWorldMatrix")]
  public static extern void SELLAVEXGlobalShaderConstants_SetWorldMatrix(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_Translate")]
  public static extern void SELLAVEXGlobalShaderConstants_Translate(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_BackBuferTexture_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_BackBuferTexture_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_BackBuferTexture_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_BackBuferTexture_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_BindSkinTransform_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_BindSkinTransform_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_BindSkinTransform_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_BindSkinTransform_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_BoneTransforms_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_BoneTransforms_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_BoneTransforms_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_BoneTransforms_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_CameraPosition_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_CameraPosition_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_CameraPosition_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_CameraPosition_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_DecalTexture_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_DecalTexture_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_DecalTexture_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_DecalTexture_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_DepthTexture_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_DepthTexture_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_DepthTexture_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_DepthTexture_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_DiffuseTexture_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_DiffuseTexture_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_DiffuseTexture_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_DiffuseTexture_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_DuDvTexture_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_DuDvTexture_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_DuDvTexture_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_DuDvTexture_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_EnvironmentTexture_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_EnvironmentTexture_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_EnvironmentTexture_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_EnvironmentTexture_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_LightMapTexture_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_LightMapTexture_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_LightMapTexture_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_LightMapTexture_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_Lights_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_Lights_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_Lights_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_Lights_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_Material_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_Material_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_Material_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_Material_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_NormalTexture_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_NormalTexture_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_NormalTexture_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_NormalTexture_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ParallaxBiasScale_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_ParallaxBiasScale_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ParallaxBiasScale_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_ParallaxBiasScale_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ProjMatrix_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_ProjMatrix_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ProjMatrix_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_ProjMatrix_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ProjectedTexture_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_ProjectedTexture_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ProjectedTexture_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_ProjectedTexture_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_RefractionParams_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_RefractionParams_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_RefractionParams_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_RefractionParams_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ScreenSize_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_ScreenSize_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ScreenSize_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_ScreenSize_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_SelectionIndex_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_SelectionIndex_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_SelectionIndex_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_SelectionIndex_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ShadowBiasScale_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_ShadowBiasScale_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ShadowBiasScale_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_ShadowBiasScale_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ShadowMapTexture0_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_ShadowMapTexture0_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ShadowMapTexture0_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_ShadowMapTexture0_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ShadowMapTexture1_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_ShadowMapTexture1_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ShadowMapTexture1_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_ShadowMapTexture1_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ShadowMapTexture2_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_ShadowMapTexture2_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ShadowMapTexture2_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_ShadowMapTexture2_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ShadowMapTexture3_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_ShadowMapTexture3_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ShadowMapTexture3_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_ShadowMapTexture3_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ShadowMapTexture_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_ShadowMapTexture_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ShadowMapTexture_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_ShadowMapTexture_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_SpecularTexture_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_SpecularTexture_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_SpecularTexture_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_SpecularTexture_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_TextureScale_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_TextureScale_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_TextureScale_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_TextureScale_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ViewMatrix_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_ViewMatrix_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ViewMatrix_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_ViewMatrix_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ViewProjMatrix_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_ViewProjMatrix_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_ViewProjMatrix_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_ViewProjMatrix_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_WorldMatrix_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_WorldMatrix_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_WorldMatrix_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_WorldMatrix_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_WorldViewMatrix_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_WorldViewMatrix_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_WorldViewMatrix_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_WorldViewMatrix_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_WorldViewProjMatrix_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_WorldViewProjMatrix_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_WorldViewProjMatrix_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_WorldViewProjMatrix_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_volumeTexture_get")]
  public static extern IntPtr SELLAVEXGlobalShaderConstants_m_volumeTexture_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGlobalShaderConstants_m_volumeTexture_set")]
  public static extern void SELLAVEXGlobalShaderConstants_m_volumeTexture_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGradientStop_m_fOffset_get")]
  public static extern float SELLAVEXGradientStop_m_fOffset_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGradientStop_m_fOffset_set")]
  public static extern void SELLAVEXGradientStop_m_fOffset_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGradientStop_m_vColor_get")]
  public static extern IntPtr SELLAVEXGradientStop_m_vColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGradientStop_m_vColor_set")]
  public static extern void SELLAVEXGradientStop_m_vColor_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_AcquireThreadOwnership")]
  public static extern void SELLAVEXGraphicsSubSystem_AcquireThreadOwnership(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_Begin2D")]
  public static extern void SELLAVEXGraphicsSubSystem_Begin2D(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_Begin2DMode__SWIG_0")]
  public static extern void SELLAVEXGraphicsSubSystem_Begin2DMode__SWIG_0(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_Begin2DMode__SWIG_1")]
  public static extern void SELLAVEXGraphicsSubSystem_Begin2DMode__SWIG_1(HandleRef arg0, uint arg1, uint arg2, bool arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_BeginCritical")]
  public static extern void SELLAVEXGraphicsSubSystem_BeginCritical(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_BeginScene")]
  public static extern void SELLAVEXGraphicsSubSystem_BeginScene(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_Clear__SWIG_0")]
  public static extern void SELLAVEXGraphicsSubSystem_Clear__SWIG_0(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_Clear__SWIG_1")]
  public static extern void SELLAVEXGraphicsSubSystem_Clear__SWIG_1(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_CopyBackBufferToImage")]
  public static extern void SELLAVEXGraphicsSubSystem_CopyBackBufferToImage(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_CopyBackBufferToTexture")]
  public static extern void SELLAVEXGraphicsSubSystem_CopyBackBufferToTexture(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_CopyDepthBufferToTexture")]
  public static extern void SELLAVEXGraphicsSubSystem_CopyDepthBufferToTexture(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_End2D")]
  public static extern void SELLAVEXGraphicsSubSystem_End2D(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_End2DMode")]
  public static extern void SELLAVEXGraphicsSubSystem_End2DMode(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_EndCritical")]
  public static extern void SELLAVEXGraphicsSubSystem_EndCritical(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_EndScene")]
  public static extern void SELLAVEXGraphicsSubSystem_EndScene(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_GetDescriptor")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_GetDescriptor(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_GetLastError")]
  public static extern string SELLAVEXGraphicsSubSystem_GetLastError(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_GetPrimaryTarget")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_GetPrimaryTarget(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_GetViewPort")]
  public static extern void SELLAVEXGraphicsSubSystem_GetViewPort(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_PostConstruct")]
  public static extern void SELLAVEXGraphicsSubSystem_PostConstruct(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_PreDestruct")]
  public static extern void SELLAVEXGraphicsSubSystem_PreDestruct(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_ReadBackBufferPixel")]
  public static extern void SELLAVEXGraphicsSubSystem_ReadBackBufferPixel(HandleRef arg0, int arg1, int arg2, HandleRef arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_ReleaseThreadOwnership")]
  public static extern void SELLAVEXGraphicsSubSystem_ReleaseThreadOwnership(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_ResetSamplers")]
  public static extern void SELLAVEXGraphicsSubSystem_ResetSamplers(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_RestoreToPrimaryTarget")]
  public static extern void SELLAVEXGraphicsSubSystem_RestoreToPrimaryTarget(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_SetBlendState__SWIG_0")]
  public static extern void SELLAVEXGraphicsSubSystem_SetBlendState__SWIG_0(HandleRef arg0, HandleRef arg1, HandleRef arg2, uint arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_SetBlendState__SWIG_1")]
  public static extern void SELLAVEXGraphicsSubSystem_SetBlendState__SWIG_1(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_SetBlendState__SWIG_2")]
  public static extern void SELLAVEXGraphicsSubSystem_SetBlendState__SWIG_2(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_SetClearColor")]
  public static extern void SELLAVEXGraphicsSubSystem_SetClearColor(HandleRef arg0, float arg1, float arg2, float arg3, float arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_SetColorMask")]
  public static extern void SELLAVEXGraphicsSubSystem_SetColorMask(HandleRef arg0, bool arg1, bool arg2, bool arg3, bool arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_SetConstantBuffer")]
  public static extern void SELLAVEXGraphicsSubSystem_SetConstantBuffer(HandleRef arg0, HandleRef arg1, uint arg2, uint arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_SetDepthStencilState")]
  public static extern void SELLAVEXGraphicsSubSystem_SetDepthStencilState(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_SetLastError")]
  public static extern void SELLAVEXGraphicsSubSystem_SetLastError(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_SetMultipleViewports")]
  public static extern void SELLAVEXGraphicsSubSystem_SetMultipleViewports(HandleRef arg0, uint arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_SetPrimaryTarget")]
  public static extern void SELLAVEXGraphicsSubSystem_SetPrimaryTarget(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_SetRasterizerState")]
  public static extern void SELLAVEXGraphicsSubSystem_SetRasterizerState(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_SetRenderTarget")]
  public static extern void SELLAVEXGraphicsSubSystem_SetRenderTarget(HandleRef arg0, HandleRef arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_SetRenderTargets")]
  public static extern void SELLAVEXGraphicsSubSystem_SetRenderTargets(HandleRef arg0, uint arg1, HandleRef arg2, HandleRef arg3, uint arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_SetScissorRect")]
  public static extern void SELLAVEXGraphicsSubSystem_SetScissorRect(HandleRef arg0, uint arg1, uint arg2, uint arg3, uint arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_SetStreamOutput")]
  public static extern void SELLAVEXGraphicsSubSystem_SetStreamOutput(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_SetViewport")]
  public static extern void SELLAVEXGraphicsSubSystem_SetViewport(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_ShutDown")]
  public static extern void SELLAVEXGraphicsSubSystem_ShutDown(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_StallUntilGPUIsIdle")]
  public static extern void SELLAVEXGraphicsSubSystem_StallUntilGPUIsIdle(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_SwapBuffers")]
  public static extern void SELLAVEXGraphicsSubSystem_SwapBuffers(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_TryBeginCritical")]
  public static extern bool SELLAVEXGraphicsSubSystem_TryBeginCritical(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_WaitForPreviousFrame")]
  public static extern void SELLAVEXGraphicsSubSystem_WaitForPreviousFrame(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_BlendAdditiveColor_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_BlendAdditiveColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_BlendAdditiveColor_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_BlendAdditiveColor_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaInvSrcAlphaFirtsRTWritableOnly_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaInvSrcAlphaFirtsRTWritableOnly_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaInvSrcAlphaFirtsRTWritableOnly_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaInvSrcAlphaFirtsRTWritableOnly_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaInvSrcAlphaZeroAlpha_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaInvSrcAlphaZeroAlpha_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaInvSrcAlphaZeroAlpha_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaInvSrcAlphaZeroAlpha_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaInvSrcAlpha_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaInvSrcAlpha_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaInvSrcAlpha_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaInvSrcAlpha_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaOne_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaOne_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaOne_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcAlphaOne_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcColorInvSrcColor_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcColorInvSrcColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcColorInvSrcColor_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcColorInvSrcColor_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcOneInvSrcAlpha_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcOneInvSrcAlpha_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcOneInvSrcAlpha_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_BlendAdditiveSrcOneInvSrcAlpha_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_BlendDisabled_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_BlendDisabled_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_BlendDisabled_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_BlendDisabled_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_DefaultDepthStencilState_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_DefaultDepthStencilState_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_DefaultDepthStencilState_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_DefaultDepthStencilState_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_DeferredPassState_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_DeferredPassState_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_DeferredPassState_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_DeferredPassState_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_DepthPassState_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_DepthPassState_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_DepthPassState_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_DepthPassState_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_DepthTestDisabledWriteDisabled_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_DepthTestDisabledWriteDisabled_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_DepthTestDisabledWriteDisabled_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_DepthTestDisabledWriteDisabled_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_DepthTestDisabledWriteEnabled_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_DepthTestDisabledWriteEnabled_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_DepthTestDisabledWriteEnabled_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_DepthTestDisabledWriteEnabled_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_DepthTestEnabledWriteDisabled_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_DepthTestEnabledWriteDisabled_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_DepthTestEnabledWriteDisabled_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_DepthTestEnabledWriteDisabled_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_FillDoubleSidedState_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_FillDoubleSidedState_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_FillDoubleSidedState_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_FillDoubleSidedState_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_FillSolidBackState_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_FillSolidBackState_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_FillSolidBackState_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_FillSolidBackState_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_FillSolidState_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_FillSolidState_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_FillSolidState_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_FillSolidState_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_FillWireFrameState_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_FillWireFrameState_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_FillWireFrameState_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_FillWireFrameState_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_ForwardPassState_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_ForwardPassState_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_ForwardPassState_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_ForwardPassState_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_LinearWrapSamplerState_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_LinearWrapSamplerState_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_LinearWrapSamplerState_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_LinearWrapSamplerState_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_PointBlackBorderSamplerState_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_PointBlackBorderSamplerState_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_PointBlackBorderSamplerState_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_PointBlackBorderSamplerState_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_RasterStates_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_RasterStates_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_RasterStates_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_RasterStates_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_ShadowMapSamplerState_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_ShadowMapSamplerState_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_ShadowMapSamplerState_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_ShadowMapSamplerState_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_fNativeScale_get")]
  public static extern float SELLAVEXGraphicsSubSystem_m_fNativeScale_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_fNativeScale_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_fNativeScale_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_pActiveShader_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_pActiveShader_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_pActiveShader_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_pActiveShader_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_pSimpleShader_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_pSimpleShader_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_pSimpleShader_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_pSimpleShader_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_pTexturedShader_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_pTexturedShader_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_pTexturedShader_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_pTexturedShader_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_pTexturedVertexColorShader_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_pTexturedVertexColorShader_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_pTexturedVertexColorShader_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_pTexturedVertexColorShader_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_pVertexColorShader_get")]
  public static extern IntPtr SELLAVEXGraphicsSubSystem_m_pVertexColorShader_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXGraphicsSubSystem_m_pVertexColorShader_set")]
  public static extern void SELLAVEXGraphicsSubSystem_m_pVertexColorShader_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXIndexedMesh_Fill")]
  public static extern void SELLAVEXIndexedMesh_Fill(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXIndexedMesh_FillRaw")]
  public static extern void SELLAVEXIndexedMesh_FillRaw(HandleRef arg0, HandleRef arg1, uint arg2, HandleRef arg3, uint arg4, int arg5);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXIndexedMesh_GetIndexCount")]
  public static extern uint SELLAVEXIndexedMesh_GetIndexCount(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXIndexedMesh_LockFill")]
  public static extern void SELLAVEXIndexedMesh_LockFill(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXIndexedMesh_ProcessIndexedVertices")]
  public static extern void SELLAVEXIndexedMesh_ProcessIndexedVertices(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXIndexedMesh_Render")]
  public static extern void SELLAVEXIndexedMesh_Render(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXIndexedMesh_RenderIndexRange")]
  public static extern void SELLAVEXIndexedMesh_RenderIndexRange(HandleRef arg0, uint arg1, uint arg2, int arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXIndexedMesh_RenderIndexTrianglesRange__SWIG_0")]
  public static extern void SELLAVEXIndexedMesh_RenderIndexTrianglesRange__SWIG_0(HandleRef arg0, uint arg1, uint arg2, uint arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXIndexedMesh_RenderIndexTrianglesRange__SWIG_1")]
  public static extern void SELLAVEXIndexedMesh_RenderIndexTrianglesRange__SWIG_1(HandleRef arg0, uint arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXIndexedMesh_RenderInstances")]
  public static extern void SELLAVEXIndexedMesh_RenderInstances(HandleRef arg0, HandleRef arg1, HandleRef arg2, uint arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXIndexedMesh_SWIGUpcast")]
  public static extern IntPtr SELLAVEXIndexedMesh_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXLoggerInterface_Log")]
  public static extern void SELLAVEXLoggerInterface_Log(HandleRef arg0, string arg1, int arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXLoggerInterface_director_connect")]
  public static extern void SELLAVEXLoggerInterface_director_connect(HandleRef arg0, SELLAVEXLoggerInterface.SwigDelegateSELLAVEXLoggerInterface_0 arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMaterial_m_vDiffuseColor_get")]
  public static extern IntPtr SELLAVEXMaterial_m_vDiffuseColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMaterial_m_vDiffuseColor_set")]
  public static extern void SELLAVEXMaterial_m_vDiffuseColor_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMaterial_m_vSpecularColor_get")]
  public static extern IntPtr SELLAVEXMaterial_m_vSpecularColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMaterial_m_vSpecularColor_set")]
  public static extern void SELLAVEXMaterial_m_vSpecularColor_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMaterial_m_vSpecularPowerBumpiness_get")]
  public static extern IntPtr SELLAVEXMaterial_m_vSpecularPowerBumpiness_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMaterial_m_vSpecularPowerBumpiness_set")]
  public static extern void SELLAVEXMaterial_m_vSpecularPowerBumpiness_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMatrix4Invert")]
  public static extern bool SELLAVEXMatrix4Invert(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_Enable")]
  public static extern void SELLAVEXMesh_Enable(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_Fill")]
  public static extern void SELLAVEXMesh_Fill(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_FillRaw")]
  public static extern void SELLAVEXMesh_FillRaw(HandleRef arg0, HandleRef arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_GetVertexBuffer")]
  public static extern IntPtr SELLAVEXMesh_GetVertexBuffer(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_LockFill")]
  public static extern void SELLAVEXMesh_LockFill(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_LockFillRaw")]
  public static extern void SELLAVEXMesh_LockFillRaw(HandleRef arg0, HandleRef arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_PerformMeshSkinning")]
  public static extern void SELLAVEXMesh_PerformMeshSkinning(HandleRef arg0, HandleRef arg1, uint arg2, HandleRef arg3, uint arg4, HandleRef arg5);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_ProcessVertices")]
  public static extern void SELLAVEXMesh_ProcessVertices(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3, HandleRef arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_Render")]
  public static extern void SELLAVEXMesh_Render(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_RenderFan")]
  public static extern void SELLAVEXMesh_RenderFan(HandleRef arg0, uint arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_RenderInstances")]
  public static extern void SELLAVEXMesh_RenderInstances(HandleRef arg0, HandleRef arg1, HandleRef arg2, uint arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_RenderRange__SWIG_0")]
  public static extern void SELLAVEXMesh_RenderRange__SWIG_0(HandleRef arg0, uint arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_RenderRange__SWIG_1")]
  public static extern void SELLAVEXMesh_RenderRange__SWIG_1(HandleRef arg0, uint arg1, uint arg2, int arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_RenderStrip")]
  public static extern void SELLAVEXMesh_RenderStrip(HandleRef arg0, uint arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_RenderTriangles")]
  public static extern void SELLAVEXMesh_RenderTriangles(HandleRef arg0, uint arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_SetupAsStreamOutput")]
  public static extern void SELLAVEXMesh_SetupAsStreamOutput(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_m_RenderMode_get")]
  public static extern int SELLAVEXMesh_m_RenderMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_m_RenderMode_set")]
  public static extern void SELLAVEXMesh_m_RenderMode_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_m_pVertexDeclaration_get")]
  public static extern IntPtr SELLAVEXMesh_m_pVertexDeclaration_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXMesh_m_pVertexDeclaration_set")]
  public static extern void SELLAVEXMesh_m_pVertexDeclaration_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_Assign")]
  public static extern void SELLAVEXPlane_Assign(HandleRef arg0, float arg1, float arg2, float arg3, float arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_Clip__SWIG_0")]
  public static extern bool SELLAVEXPlane_Clip__SWIG_0(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_Clip__SWIG_1")]
  public static extern bool SELLAVEXPlane_Clip__SWIG_1(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_Flip")]
  public static extern void SELLAVEXPlane_Flip(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_Intersect__SWIG_0")]
  public static extern IntPtr SELLAVEXPlane_Intersect__SWIG_0(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_Intersect__SWIG_1")]
  public static extern IntPtr SELLAVEXPlane_Intersect__SWIG_1(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_Intersect__SWIG_2")]
  public static extern IntPtr SELLAVEXPlane_Intersect__SWIG_2(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_Intersect__SWIG_3")]
  public static extern bool SELLAVEXPlane_Intersect__SWIG_3(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_Normalize")]
  public static extern void SELLAVEXPlane_Normalize(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_Project")]
  public static extern IntPtr SELLAVEXPlane_Project(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_Reflect")]
  public static extern IntPtr SELLAVEXPlane_Reflect(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_Split__SWIG_0")]
  public static extern IntPtr SELLAVEXPlane_Split__SWIG_0(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_Split__SWIG_1")]
  public static extern bool SELLAVEXPlane_Split__SWIG_1(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_Split__SWIG_2")]
  public static extern bool SELLAVEXPlane_Split__SWIG_2(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_TestPoint")]
  public static extern int SELLAVEXPlane_TestPoint(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_TestPoints")]
  public static extern int SELLAVEXPlane_TestPoints(HandleRef arg0, HandleRef arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_TestPolygon")]
  public static extern int SELLAVEXPlane_TestPolygon(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_TestSphere")]
  public static extern int SELLAVEXPlane_TestSphere(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_Transform")]
  public static extern IntPtr SELLAVEXPlane_Transform(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_d_get")]
  public static extern float SELLAVEXPlane_d_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_d_set")]
  public static extern void SELLAVEXPlane_d_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_n_get")]
  public static extern IntPtr SELLAVEXPlane_n_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPlane_n_set")]
  public static extern void SELLAVEXPlane_n_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPointLight_m_Color_get")]
  public static extern IntPtr SELLAVEXPointLight_m_Color_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPointLight_m_Color_set")]
  public static extern void SELLAVEXPointLight_m_Color_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPointLight_m_Position_get")]
  public static extern IntPtr SELLAVEXPointLight_m_Position_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPointLight_m_Position_set")]
  public static extern void SELLAVEXPointLight_m_Position_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPointLight_m_Radius_get")]
  public static extern IntPtr SELLAVEXPointLight_m_Radius_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPointLight_m_Radius_set")]
  public static extern void SELLAVEXPointLight_m_Radius_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPrint")]
  public static extern void SELLAVEXPrint(string arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXPrintln")]
  public static extern void SELLAVEXPrintln(string arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_AntialiasedLineEnable_get")]
  public static extern sbyte SELLAVEXRasterizerDescriptor_AntialiasedLineEnable_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_AntialiasedLineEnable_set")]
  public static extern void SELLAVEXRasterizerDescriptor_AntialiasedLineEnable_set(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_CullMode_get")]
  public static extern int SELLAVEXRasterizerDescriptor_CullMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_CullMode_set")]
  public static extern void SELLAVEXRasterizerDescriptor_CullMode_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_DepthBiasClamp_get")]
  public static extern float SELLAVEXRasterizerDescriptor_DepthBiasClamp_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_DepthBiasClamp_set")]
  public static extern void SELLAVEXRasterizerDescriptor_DepthBiasClamp_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_DepthBias_get")]
  public static extern int SELLAVEXRasterizerDescriptor_DepthBias_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_DepthBias_set")]
  public static extern void SELLAVEXRasterizerDescriptor_DepthBias_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_DepthClipEnable_get")]
  public static extern sbyte SELLAVEXRasterizerDescriptor_DepthClipEnable_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_DepthClipEnable_set")]
  public static extern void SELLAVEXRasterizerDescriptor_DepthClipEnable_set(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_FillMode_get")]
  public static extern int SELLAVEXRasterizerDescriptor_FillMode_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_FillMode_set")]
  public static extern void SELLAVEXRasterizerDescriptor_FillMode_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_FrontIsCounterClockwise_get")]
  public static extern sbyte SELLAVEXRasterizerDescriptor_FrontIsCounterClockwise_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_FrontIsCounterClockwise_set")]
  public static extern void SELLAVEXRasterizerDescriptor_FrontIsCounterClockwise_set(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_LineWidth_get")]
  public static extern float SELLAVEXRasterizerDescriptor_LineWidth_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_LineWidth_set")]
  public static extern void SELLAVEXRasterizerDescriptor_LineWidth_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_MultisampleEnable_get")]
  public static extern sbyte SELLAVEXRasterizerDescriptor_MultisampleEnable_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_MultisampleEnable_set")]
  public static extern void SELLAVEXRasterizerDescriptor_MultisampleEnable_set(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_PointSize_get")]
  public static extern float SELLAVEXRasterizerDescriptor_PointSize_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_PointSize_set")]
  public static extern void SELLAVEXRasterizerDescriptor_PointSize_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_ScissorEnable_get")]
  public static extern sbyte SELLAVEXRasterizerDescriptor_ScissorEnable_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_ScissorEnable_set")]
  public static extern void SELLAVEXRasterizerDescriptor_ScissorEnable_set(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_SlopeScaledDepthBias_get")]
  public static extern float SELLAVEXRasterizerDescriptor_SlopeScaledDepthBias_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerDescriptor_SlopeScaledDepthBias_set")]
  public static extern void SELLAVEXRasterizerDescriptor_SlopeScaledDepthBias_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRasterizerState_Create")]
  public static extern void SELLAVEXRasterizerState_Create(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRegisterExceptionThrower")]
  public static extern void SELLAVEXRegisterExceptionThrower(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRegisterLogger")]
  public static extern void SELLAVEXRegisterLogger(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_BlendEnable_get")]
  public static extern sbyte SELLAVEXRenderTargetBlendDescriptor_BlendEnable_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_BlendEnable_set")]
  public static extern void SELLAVEXRenderTargetBlendDescriptor_BlendEnable_set(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_BlendOpAlpha_get")]
  public static extern int SELLAVEXRenderTargetBlendDescriptor_BlendOpAlpha_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_BlendOpAlpha_set")]
  public static extern void SELLAVEXRenderTargetBlendDescriptor_BlendOpAlpha_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_BlendOp_get")]
  public static extern int SELLAVEXRenderTargetBlendDescriptor_BlendOp_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_BlendOp_set")]
  public static extern void SELLAVEXRenderTargetBlendDescriptor_BlendOp_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_DestBlendAlpha_get")]
  public static extern int SELLAVEXRenderTargetBlendDescriptor_DestBlendAlpha_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_DestBlendAlpha_set")]
  public static extern void SELLAVEXRenderTargetBlendDescriptor_DestBlendAlpha_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_DestBlend_get")]
  public static extern int SELLAVEXRenderTargetBlendDescriptor_DestBlend_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_DestBlend_set")]
  public static extern void SELLAVEXRenderTargetBlendDescriptor_DestBlend_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_RenderTargetWriteMask_get")]
  public static extern byte SELLAVEXRenderTargetBlendDescriptor_RenderTargetWriteMask_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_RenderTargetWriteMask_set")]
  public static extern void SELLAVEXRenderTargetBlendDescriptor_RenderTargetWriteMask_set(HandleRef arg0, byte arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_SrcBlendAlpha_get")]
  public static extern int SELLAVEXRenderTargetBlendDescriptor_SrcBlendAlpha_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_SrcBlendAlpha_set")]
  public static extern void SELLAVEXRenderTargetBlendDescriptor_SrcBlendAlpha_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_SrcBlend_get")]
  public static extern int SELLAVEXRenderTargetBlendDescriptor_SrcBlend_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXRenderTargetBlendDescriptor_SrcBlend_set")]
  public static extern void SELLAVEXRenderTargetBlendDescriptor_SrcBlend_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_AddressModeU_get")]
  public static extern int SELLAVEXSamplerDescriptor_m_AddressModeU_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_AddressModeU_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_AddressModeU_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_AddressModeV_get")]
  public static extern int SELLAVEXSamplerDescriptor_m_AddressModeV_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_AddressModeV_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_AddressModeV_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_AddressModeW_get")]
  public static extern int SELLAVEXSamplerDescriptor_m_AddressModeW_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_AddressModeW_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_AddressModeW_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_BorderColor_get")]
  public static extern IntPtr SELLAVEXSamplerDescriptor_m_BorderColor_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_BorderColor_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_BorderColor_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_CompareFunc_get")]
  public static extern int SELLAVEXSamplerDescriptor_m_CompareFunc_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_CompareFunc_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_CompareFunc_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_MagFilter_get")]
  public static extern int SELLAVEXSamplerDescriptor_m_MagFilter_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_MagFilter_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_MagFilter_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_MinFilter_get")]
  public static extern int SELLAVEXSamplerDescriptor_m_MinFilter_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_MinFilter_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_MinFilter_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_MipFilter_get")]
  public static extern int SELLAVEXSamplerDescriptor_m_MipFilter_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_MipFilter_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_MipFilter_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_fMaxLod_get")]
  public static extern float SELLAVEXSamplerDescriptor_m_fMaxLod_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_fMaxLod_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_fMaxLod_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_fMinLod_get")]
  public static extern float SELLAVEXSamplerDescriptor_m_fMinLod_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_fMinLod_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_fMinLod_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_fMipMapLodBias_get")]
  public static extern float SELLAVEXSamplerDescriptor_m_fMipMapLodBias_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_fMipMapLodBias_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_fMipMapLodBias_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_uiMaxAnisotropy_get")]
  public static extern uint SELLAVEXSamplerDescriptor_m_uiMaxAnisotropy_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerDescriptor_m_uiMaxAnisotropy_set")]
  public static extern void SELLAVEXSamplerDescriptor_m_uiMaxAnisotropy_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSamplerState_Create")]
  public static extern void SELLAVEXSamplerState_Create(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_DebugRender")]
  public static extern void SELLAVEXSceneEntity_DebugRender(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_Draw")]
  public static extern void SELLAVEXSceneEntity_Draw(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_DrawRaw")]
  public static extern void SELLAVEXSceneEntity_DrawRaw(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_ForceLink")]
  public static extern void SELLAVEXSceneEntity_ForceLink();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_GetObjectType")]
  public static extern IntPtr SELLAVEXSceneEntity_GetObjectType(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_GetObjectTypeName")]
  public static extern string SELLAVEXSceneEntity_GetObjectTypeName();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_GetPosition")]
  public static extern IntPtr SELLAVEXSceneEntity_GetPosition(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_GetZOrder")]
  public static extern uint SELLAVEXSceneEntity_GetZOrder(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_SWIGUpcast")]
  public static extern IntPtr SELLAVEXSceneEntity_SWIGUpcast(IntPtr arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_SetPosition")]
  public static extern void SELLAVEXSceneEntity_SetPosition(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_SetRotation")]
  public static extern void SELLAVEXSceneEntity_SetRotation(HandleRef arg0, HandleRef arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_SetScale")]
  public static extern void SELLAVEXSceneEntity_SetScale(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_SetZOrder")]
  public static extern void SELLAVEXSceneEntity_SetZOrder(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_StaticClass")]
  public static extern IntPtr SELLAVEXSceneEntity_StaticClass();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_Update")]
  public static extern void SELLAVEXSceneEntity_Update(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_UpdateVisibility")]
  public static extern void SELLAVEXSceneEntity_UpdateVisibility(HandleRef arg0, HandleRef arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_m_BoundBox_get")]
  public static extern IntPtr SELLAVEXSceneEntity_m_BoundBox_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_m_BoundBox_set")]
  public static extern void SELLAVEXSceneEntity_m_BoundBox_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_m_Transform_get")]
  public static extern IntPtr SELLAVEXSceneEntity_m_Transform_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSceneEntity_m_Transform_set")]
  public static extern void SELLAVEXSceneEntity_m_Transform_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSetLoggingEnabled")]
  public static extern void SELLAVEXSetLoggingEnabled(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSetLoggingFileName")]
  public static extern void SELLAVEXSetLoggingFileName(string arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_Type_get")]
  public static extern int SELLAVEXShaderConstantEntry_m_Type_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_Type_set")]
  public static extern void SELLAVEXShaderConstantEntry_m_Type_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_acName_get")]
  public static extern string SELLAVEXShaderConstantEntry_m_acName_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_acName_set")]
  public static extern void SELLAVEXShaderConstantEntry_m_acName_set(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_iParentEntryIndex_get")]
  public static extern int SELLAVEXShaderConstantEntry_m_iParentEntryIndex_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_iParentEntryIndex_set")]
  public static extern void SELLAVEXShaderConstantEntry_m_iParentEntryIndex_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_pConstantBuffer_get")]
  public static extern IntPtr SELLAVEXShaderConstantEntry_m_pConstantBuffer_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_pConstantBuffer_set")]
  public static extern void SELLAVEXShaderConstantEntry_m_pConstantBuffer_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_pSamplerState_get")]
  public static extern IntPtr SELLAVEXShaderConstantEntry_m_pSamplerState_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_pSamplerState_set")]
  public static extern void SELLAVEXShaderConstantEntry_m_pSamplerState_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_pTexture_get")]
  public static extern IntPtr SELLAVEXShaderConstantEntry_m_pTexture_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_pTexture_set")]
  public static extern void SELLAVEXShaderConstantEntry_m_pTexture_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_pfData_get")]
  public static extern IntPtr SELLAVEXShaderConstantEntry_m_pfData_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_pfData_set")]
  public static extern void SELLAVEXShaderConstantEntry_m_pfData_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_pucData_get")]
  public static extern IntPtr SELLAVEXShaderConstantEntry_m_pucData_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_pucData_set")]
  public static extern void SELLAVEXShaderConstantEntry_m_pucData_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_uiOffset_get")]
  public static extern uint SELLAVEXShaderConstantEntry_m_uiOffset_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_uiOffset_set")]
  public static extern void SELLAVEXShaderConstantEntry_m_uiOffset_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_uiShadersCount_get")]
  public static extern uint SELLAVEXShaderConstantEntry_m_uiShadersCount_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_uiShadersCount_set")]
  public static extern void SELLAVEXShaderConstantEntry_m_uiShadersCount_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_uiSize_get")]
  public static extern uint SELLAVEXShaderConstantEntry_m_uiSize_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstantEntry_m_uiSize_set")]
  public static extern void SELLAVEXShaderConstantEntry_m_uiSize_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstant_BindToName__SWIG_0")]
  public static extern void SELLAVEXShaderConstant_BindToName__SWIG_0(HandleRef arg0, string arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstant_BindToName__SWIG_1")]
  public static extern void SELLAVEXShaderConstant_BindToName__SWIG_1(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstant_GetConstantByteSize")]
  public static extern int SELLAVEXShaderConstant_GetConstantByteSize(int arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstant_GetConstantTypeName")]
  public static extern string SELLAVEXShaderConstant_GetConstantTypeName(int arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstant_GetRawData")]
  public static extern IntPtr SELLAVEXShaderConstant_GetRawData(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstant_SetRaw")]
  public static extern void SELLAVEXShaderConstant_SetRaw(HandleRef arg0, IntPtr arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstant_SetSampler")]
  public static extern void SELLAVEXShaderConstant_SetSampler(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstant_SetTexture__SWIG_0")]
  public static extern void SELLAVEXShaderConstant_SetTexture__SWIG_0(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstant_SetZeros")]
  public static extern void SELLAVEXShaderConstant_SetZeros(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstant_Set__SWIG_0")]
  public static extern void SELLAVEXShaderConstant_Set__SWIG_0(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstant_Set__SWIG_1")]
  public static extern void SELLAVEXShaderConstant_Set__SWIG_1(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderConstant_Set__SWIG_3")]
  public static extern void SELLAVEXShaderConstant_Set__SWIG_3(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderEffect_Activate")]
  public static extern void SELLAVEXShaderEffect_Activate(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderEffect_Load")]
  public static extern void SELLAVEXShaderEffect_Load(HandleRef arg0, string arg1, uint arg2, HandleRef arg3, uint arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderEffect_RefreshConstant")]
  public static extern void SELLAVEXShaderEffect_RefreshConstant(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderEffect_SetLazyLoadingEnabled")]
  public static extern void SELLAVEXShaderEffect_SetLazyLoadingEnabled(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderResource_m_Type_get")]
  public static extern int SELLAVEXShaderResource_m_Type_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderResource_m_Type_set")]
  public static extern void SELLAVEXShaderResource_m_Type_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderResource_m_acName_get")]
  public static extern string SELLAVEXShaderResource_m_acName_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderResource_m_acName_set")]
  public static extern void SELLAVEXShaderResource_m_acName_set(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderResource_m_iBindSlot_get")]
  public static extern int SELLAVEXShaderResource_m_iBindSlot_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderResource_m_iBindSlot_set")]
  public static extern void SELLAVEXShaderResource_m_iBindSlot_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderResource_m_iParentIndex_get")]
  public static extern int SELLAVEXShaderResource_m_iParentIndex_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderResource_m_iParentIndex_set")]
  public static extern void SELLAVEXShaderResource_m_iParentIndex_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderResource_m_iRegisterSpace_get")]
  public static extern int SELLAVEXShaderResource_m_iRegisterSpace_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderResource_m_iRegisterSpace_set")]
  public static extern void SELLAVEXShaderResource_m_iRegisterSpace_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderResource_m_uiOffset_get")]
  public static extern uint SELLAVEXShaderResource_m_uiOffset_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderResource_m_uiOffset_set")]
  public static extern void SELLAVEXShaderResource_m_uiOffset_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderResource_m_uiSizeInBytes_get")]
  public static extern uint SELLAVEXShaderResource_m_uiSizeInBytes_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderResource_m_uiSizeInBytes_set")]
  public static extern void SELLAVEXShaderResource_m_uiSizeInBytes_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderResource_m_uiStageUsageFlags_get")]
  public static extern uint SELLAVEXShaderResource_m_uiStageUsageFlags_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXShaderResource_m_uiStageUsageFlags_set")]
  public static extern void SELLAVEXShaderResource_m_uiStageUsageFlags_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSimpleBlendDescriptor_BlendOpAlpha_get")]
  public static extern int SELLAVEXSimpleBlendDescriptor_BlendOpAlpha_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSimpleBlendDescriptor_BlendOpAlpha_set")]
  public static extern void SELLAVEXSimpleBlendDescriptor_BlendOpAlpha_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSimpleBlendDescriptor_BlendOp_get")]
  public static extern int SELLAVEXSimpleBlendDescriptor_BlendOp_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSimpleBlendDescriptor_BlendOp_set")]
  public static extern void SELLAVEXSimpleBlendDescriptor_BlendOp_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSimpleBlendDescriptor_DestBlendAlpha_get")]
  public static extern int SELLAVEXSimpleBlendDescriptor_DestBlendAlpha_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSimpleBlendDescriptor_DestBlendAlpha_set")]
  public static extern void SELLAVEXSimpleBlendDescriptor_DestBlendAlpha_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSimpleBlendDescriptor_DestBlend_get")]
  public static extern int SELLAVEXSimpleBlendDescriptor_DestBlend_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSimpleBlendDescriptor_DestBlend_set")]
  public static extern void SELLAVEXSimpleBlendDescriptor_DestBlend_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSimpleBlendDescriptor_Enabled_get")]
  public static extern sbyte SELLAVEXSimpleBlendDescriptor_Enabled_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSimpleBlendDescriptor_Enabled_set")]
  public static extern void SELLAVEXSimpleBlendDescriptor_Enabled_set(HandleRef arg0, sbyte arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSimpleBlendDescriptor_Fill")]
  public static extern void SELLAVEXSimpleBlendDescriptor_Fill(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSimpleBlendDescriptor_SrcBlendAlpha_get")]
  public static extern int SELLAVEXSimpleBlendDescriptor_SrcBlendAlpha_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSimpleBlendDescriptor_SrcBlendAlpha_set")]
  public static extern void SELLAVEXSimpleBlendDescriptor_SrcBlendAlpha_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSimpleBlendDescriptor_SrcBlend_get")]
  public static extern int SELLAVEXSimpleBlendDescriptor_SrcBlend_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSimpleBlendDescriptor_SrcBlend_set")]
  public static extern void SELLAVEXSimpleBlendDescriptor_SrcBlend_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSpotLight_m_Color_get")]
  public static extern IntPtr SELLAVEXSpotLight_m_Color_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSpotLight_m_Color_set")]
  public static extern void SELLAVEXSpotLight_m_Color_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSpotLight_m_Direction_get")]
  public static extern IntPtr SELLAVEXSpotLight_m_Direction_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSpotLight_m_Direction_set")]
  public static extern void SELLAVEXSpotLight_m_Direction_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSpotLight_m_Position_get")]
  public static extern IntPtr SELLAVEXSpotLight_m_Position_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSpotLight_m_Position_set")]
  public static extern void SELLAVEXSpotLight_m_Position_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSpotLight_m_SpotAngles_get")]
  public static extern IntPtr SELLAVEXSpotLight_m_SpotAngles_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXSpotLight_m_SpotAngles_set")]
  public static extern void SELLAVEXSpotLight_m_SpotAngles_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureBinding_m_iBindSlot_get")]
  public static extern int SELLAVEXTextureBinding_m_iBindSlot_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureBinding_m_iBindSlot_set")]
  public static extern void SELLAVEXTextureBinding_m_iBindSlot_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureBinding_m_iRegisterSpace_get")]
  public static extern int SELLAVEXTextureBinding_m_iRegisterSpace_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureBinding_m_iRegisterSpace_set")]
  public static extern void SELLAVEXTextureBinding_m_iRegisterSpace_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureBinding_m_iSamplerBindIndex_get")]
  public static extern int SELLAVEXTextureBinding_m_iSamplerBindIndex_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureBinding_m_iSamplerBindIndex_set")]
  public static extern void SELLAVEXTextureBinding_m_iSamplerBindIndex_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureBinding_m_iTableIndex_get")]
  public static extern int SELLAVEXTextureBinding_m_iTableIndex_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureBinding_m_iTableIndex_set")]
  public static extern void SELLAVEXTextureBinding_m_iTableIndex_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureBinding_m_uiShaderUsageFlags_get")]
  public static extern uint SELLAVEXTextureBinding_m_uiShaderUsageFlags_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureBinding_m_uiShaderUsageFlags_set")]
  public static extern void SELLAVEXTextureBinding_m_uiShaderUsageFlags_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureLayer_m_pucBitmapData_get")]
  public static extern IntPtr SELLAVEXTextureLayer_m_pucBitmapData_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureLayer_m_pucBitmapData_set")]
  public static extern void SELLAVEXTextureLayer_m_pucBitmapData_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureLayer_m_strFileName_get")]
  public static extern string SELLAVEXTextureLayer_m_strFileName_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureLayer_m_strFileName_set")]
  public static extern void SELLAVEXTextureLayer_m_strFileName_set(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureLayer_m_uiHeight_get")]
  public static extern uint SELLAVEXTextureLayer_m_uiHeight_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureLayer_m_uiHeight_set")]
  public static extern void SELLAVEXTextureLayer_m_uiHeight_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureLayer_m_uiWidth_get")]
  public static extern uint SELLAVEXTextureLayer_m_uiWidth_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureLayer_m_uiWidth_set")]
  public static extern void SELLAVEXTextureLayer_m_uiWidth_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_Aquire__SWIG_0")]
  public static extern IntPtr SELLAVEXTextureManager_Aquire__SWIG_0(HandleRef arg0, string arg1, int arg2, bool arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_Aquire__SWIG_1")]
  public static extern IntPtr SELLAVEXTextureManager_Aquire__SWIG_1(HandleRef arg0, string arg1, int arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_Aquire__SWIG_2")]
  public static extern IntPtr SELLAVEXTextureManager_Aquire__SWIG_2(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_CalculatePackedFloatParams")]
  public static extern void SELLAVEXTextureManager_CalculatePackedFloatParams(HandleRef arg0, uint arg1, uint arg2, HandleRef arg3, HandleRef arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_Create3DTexture__SWIG_0")]
  public static extern IntPtr SELLAVEXTextureManager_Create3DTexture__SWIG_0(HandleRef arg0, uint arg1, uint arg2, uint arg3, bool arg4, string arg5);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_Create3DTexture__SWIG_1")]
  public static extern IntPtr SELLAVEXTextureManager_Create3DTexture__SWIG_1(HandleRef arg0, uint arg1, uint arg2, uint arg3, bool arg4, int arg5, HandleRef arg6);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_CreateArrayTexture")]
  public static extern IntPtr SELLAVEXTextureManager_CreateArrayTexture(HandleRef arg0, HandleRef arg1, uint arg2, uint arg3, bool arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_CreateGradientTexture")]
  public static extern IntPtr SELLAVEXTextureManager_CreateGradientTexture(HandleRef arg0, uint arg1, bool arg2, HandleRef arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_CreateHeightmapOffsetsTexture")]
  public static extern IntPtr SELLAVEXTextureManager_CreateHeightmapOffsetsTexture(HandleRef arg0, uint arg1, uint arg2, HandleRef arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_CreateHeightmapTexture")]
  public static extern IntPtr SELLAVEXTextureManager_CreateHeightmapTexture(HandleRef arg0, uint arg1, uint arg2, HandleRef arg3, HandleRef arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_CreateInternalTexture__SWIG_0")]
  public static extern IntPtr SELLAVEXTextureManager_CreateInternalTexture__SWIG_0(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_CreateInternalTexture__SWIG_1")]
  public static extern IntPtr SELLAVEXTextureManager_CreateInternalTexture__SWIG_1(HandleRef arg0, HandleRef arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_EncodeFloatsIntoRGBA")]
  public static extern void SELLAVEXTextureManager_EncodeFloatsIntoRGBA(HandleRef arg0, uint arg1, uint arg2, HandleRef arg3, HandleRef arg4, HandleRef arg5);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_GetBlack")]
  public static extern IntPtr SELLAVEXTextureManager_GetBlack(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_GetDefaultNormal")]
  public static extern IntPtr SELLAVEXTextureManager_GetDefaultNormal(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_GetInstance")]
  public static extern IntPtr SELLAVEXTextureManager_GetInstance();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_GetQueueLength")]
  public static extern uint SELLAVEXTextureManager_GetQueueLength(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_GetWhite")]
  public static extern IntPtr SELLAVEXTextureManager_GetWhite(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_Update")]
  public static extern void SELLAVEXTextureManager_Update(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_UpdateHeightmapOffsetTexture")]
  public static extern bool SELLAVEXTextureManager_UpdateHeightmapOffsetTexture(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTextureManager_UpdateHeightmapTexture")]
  public static extern bool SELLAVEXTextureManager_UpdateHeightmapTexture(HandleRef arg0, HandleRef arg1, HandleRef arg2, HandleRef arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTexture_CopyToTexture")]
  public static extern void SELLAVEXTexture_CopyToTexture(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTexture_Create__SWIG_0")]
  public static extern void SELLAVEXTexture_Create__SWIG_0(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTexture_Create__SWIG_1")]
  public static extern void SELLAVEXTexture_Create__SWIG_1(HandleRef arg0, uint arg1, uint arg2, uint arg3, int arg4, IntPtr arg5, bool arg6);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTexture_FillPixelData")]
  public static extern void SELLAVEXTexture_FillPixelData(HandleRef arg0, uint arg1, uint arg2, int arg3, IntPtr arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTexture_GetFormat")]
  public static extern int SELLAVEXTexture_GetFormat(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTexture_GetHeight")]
  public static extern uint SELLAVEXTexture_GetHeight(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTexture_GetInfo")]
  public static extern IntPtr SELLAVEXTexture_GetInfo(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTexture_GetWidth")]
  public static extern uint SELLAVEXTexture_GetWidth(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTexture_IsLoaded")]
  public static extern bool SELLAVEXTexture_IsLoaded(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTexture_ReadPixels")]
  public static extern void SELLAVEXTexture_ReadPixels(HandleRef arg0, int arg1, int arg2, int arg3, int arg4, int arg5, IntPtr arg6);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXTexture_SetSamplerState")]
  public static extern void SELLAVEXTexture_SetSamplerState(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXUnregisterExceptionThrower")]
  public static extern void SELLAVEXUnregisterExceptionThrower(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXUnregisterLogger")]
  public static extern void SELLAVEXUnregisterLogger(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector2_Assign")]
  public static extern void SELLAVEXVector2_Assign(HandleRef arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector2_x_get")]
  public static extern float SELLAVEXVector2_x_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector2_x_set")]
  public static extern void SELLAVEXVector2_x_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector2_y_get")]
  public static extern float SELLAVEXVector2_y_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector2_y_set")]
  public static extern void SELLAVEXVector2_y_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_Absolute")]
  public static extern IntPtr SELLAVEXVector3_Absolute(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_Add")]
  public static extern void SELLAVEXVector3_Add(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_AddLerp")]
  public static extern void SELLAVEXVector3_AddLerp(HandleRef arg0, HandleRef arg1, HandleRef arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_AddWeighted")]
  public static extern void SELLAVEXVector3_AddWeighted(HandleRef arg0, HandleRef arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_Addv")]
  public static extern IntPtr SELLAVEXVector3_Addv(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_Assign")]
  public static extern void SELLAVEXVector3_Assign(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_ClosestAxis")]
  public static extern int SELLAVEXVector3_ClosestAxis(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_Cross")]
  public static extern void SELLAVEXVector3_Cross(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_Dot")]
  public static extern float SELLAVEXVector3_Dot(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_FromYawPitchAngles")]
  public static extern void SELLAVEXVector3_FromYawPitchAngles(HandleRef arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_FurthestAxis")]
  public static extern int SELLAVEXVector3_FurthestAxis(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_GetX")]
  public static extern float SELLAVEXVector3_GetX(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_GetY")]
  public static extern float SELLAVEXVector3_GetY(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_GetZ")]
  public static extern float SELLAVEXVector3_GetZ(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_Mag")]
  public static extern float SELLAVEXVector3_Mag(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_MagSquared")]
  public static extern float SELLAVEXVector3_MagSquared(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_MaxAxis")]
  public static extern int SELLAVEXVector3_MaxAxis(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_MinAxis")]
  public static extern int SELLAVEXVector3_MinAxis(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_Mult")]
  public static extern IntPtr SELLAVEXVector3_Mult(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_Negate")]
  public static extern void SELLAVEXVector3_Negate(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_Normalize")]
  public static extern void SELLAVEXVector3_Normalize(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_Normalized")]
  public static extern IntPtr SELLAVEXVector3_Normalized(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_SolveTriangleAnglesUsingSideLengths")]
  public static extern IntPtr SELLAVEXVector3_SolveTriangleAnglesUsingSideLengths(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_Subtract")]
  public static extern void SELLAVEXVector3_Subtract(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_Zero_get")]
  public static extern IntPtr SELLAVEXVector3_Zero_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_i_get")]
  public static extern IntPtr SELLAVEXVector3_i_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_j_get")]
  public static extern IntPtr SELLAVEXVector3_j_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_k_get")]
  public static extern IntPtr SELLAVEXVector3_k_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_v_get")]
  public static extern IntPtr SELLAVEXVector3_v_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_v_set")]
  public static extern void SELLAVEXVector3_v_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_x_get")]
  public static extern float SELLAVEXVector3_x_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_x_set")]
  public static extern void SELLAVEXVector3_x_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_y_get")]
  public static extern float SELLAVEXVector3_y_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_y_set")]
  public static extern void SELLAVEXVector3_y_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_z_get")]
  public static extern float SELLAVEXVector3_z_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector3_z_set")]
  public static extern void SELLAVEXVector3_z_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector4_Assign")]
  public static extern void SELLAVEXVector4_Assign(HandleRef arg0, float arg1, float arg2, float arg3, float arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector4_w_get")]
  public static extern float SELLAVEXVector4_w_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector4_w_set")]
  public static extern void SELLAVEXVector4_w_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector4_x_get")]
  public static extern float SELLAVEXVector4_x_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector4_x_set")]
  public static extern void SELLAVEXVector4_x_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector4_y_get")]
  public static extern float SELLAVEXVector4_y_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector4_y_set")]
  public static extern void SELLAVEXVector4_y_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector4_z_get")]
  public static extern float SELLAVEXVector4_z_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXVector4_z_set")]
  public static extern void SELLAVEXVector4_z_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXViewPort_Height_get")]
  public static extern uint SELLAVEXViewPort_Height_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXViewPort_Height_set")]
  public static extern void SELLAVEXViewPort_Height_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXViewPort_MaxDepth_get")]
  public static extern float SELLAVEXViewPort_MaxDepth_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXViewPort_MaxDepth_set")]
  public static extern void SELLAVEXViewPort_MaxDepth_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXViewPort_MinDepth_get")]
  public static extern float SELLAVEXViewPort_MinDepth_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXViewPort_MinDepth_set")]
  public static extern void SELLAVEXViewPort_MinDepth_set(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXViewPort_TopLeftX_get")]
  public static extern int SELLAVEXViewPort_TopLeftX_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXViewPort_TopLeftX_set")]
  public static extern void SELLAVEXViewPort_TopLeftX_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXViewPort_TopLeftY_get")]
  public static extern int SELLAVEXViewPort_TopLeftY_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXViewPort_TopLeftY_set")]
  public static extern void SELLAVEXViewPort_TopLeftY_set(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXViewPort_Width_get")]
  public static extern uint SELLAVEXViewPort_Width_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXViewPort_Width_set")]
  public static extern void SELLAVEXViewPort_Width_set(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEXWarn")]
  public static extern void SELLAVEXWarn(string arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_BIND_SHADERRRESOURCE_get")]
  public static extern int SELLAVEX_BIND_SHADERRRESOURCE_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_BIND_STREAMOUT_get")]
  public static extern int SELLAVEX_BIND_STREAMOUT_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_CLEARFLAGS_COLOR_get")]
  public static extern int SELLAVEX_CLEARFLAGS_COLOR_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_CLEARFLAGS_DEPTH_get")]
  public static extern int SELLAVEX_CLEARFLAGS_DEPTH_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_CLEARFLAGS_STENCIL_get")]
  public static extern int SELLAVEX_CLEARFLAGS_STENCIL_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_MAX_SHADER_BONES_COUNT_get")]
  public static extern int SELLAVEX_MAX_SHADER_BONES_COUNT_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_RENDERTARGETFLAGS_CPU_READ_get")]
  public static extern int SELLAVEX_RENDERTARGETFLAGS_CPU_READ_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_RENDERTARGETFLAGS_CPU_WRITE_get")]
  public static extern int SELLAVEX_RENDERTARGETFLAGS_CPU_WRITE_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_RENDERTARGETFLAGS_DEFAULT_get")]
  public static extern int SELLAVEX_RENDERTARGETFLAGS_DEFAULT_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_SHADERSTAGE_ALL_get")]
  public static extern int SELLAVEX_SHADERSTAGE_ALL_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_SHADERSTAGE_COMPUTE_get")]
  public static extern int SELLAVEX_SHADERSTAGE_COMPUTE_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_SHADERSTAGE_DOMAIN_get")]
  public static extern int SELLAVEX_SHADERSTAGE_DOMAIN_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_SHADERSTAGE_GEOMETRY_get")]
  public static extern int SELLAVEX_SHADERSTAGE_GEOMETRY_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_SHADERSTAGE_HULL_get")]
  public static extern int SELLAVEX_SHADERSTAGE_HULL_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_SHADERSTAGE_PIXEL_get")]
  public static extern int SELLAVEX_SHADERSTAGE_PIXEL_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_SHADERSTAGE_STREAMOUT_get")]
  public static extern int SELLAVEX_SHADERSTAGE_STREAMOUT_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_SHADERSTAGE_VERTEX_get")]
  public static extern int SELLAVEX_SHADERSTAGE_VERTEX_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_SHADER_CONSTANT_MAX_SIZE_get")]
  public static extern int SELLAVEX_SHADER_CONSTANT_MAX_SIZE_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_SHADER_RESOURCE_NAME_SIZE_get")]
  public static extern int SELLAVEX_SHADER_RESOURCE_NAME_SIZE_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_VERTEXFORMAT_COLOR_get")]
  public static extern int SELLAVEX_VERTEXFORMAT_COLOR_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_VERTEXFORMAT_NORMAL_get")]
  public static extern int SELLAVEX_VERTEXFORMAT_NORMAL_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_VERTEXFORMAT_POSITION2D_get")]
  public static extern int SELLAVEX_VERTEXFORMAT_POSITION2D_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_VERTEXFORMAT_POSITION3D_get")]
  public static extern int SELLAVEX_VERTEXFORMAT_POSITION3D_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_VERTEXFORMAT_POSITION4D_get")]
  public static extern int SELLAVEX_VERTEXFORMAT_POSITION4D_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_VERTEXFORMAT_POSITION_get")]
  public static extern int SELLAVEX_VERTEXFORMAT_POSITION_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_VERTEXFORMAT_TEXCOORD0_get")]
  public static extern int SELLAVEX_VERTEXFORMAT_TEXCOORD0_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_VERTEXFORMAT_TEXCOORD1_get")]
  public static extern int SELLAVEX_VERTEXFORMAT_TEXCOORD1_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_VERTEXFORMAT_TEXCOORD2_get")]
  public static extern int SELLAVEX_VERTEXFORMAT_TEXCOORD2_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_VERTEXFORMAT_TEXCOORD3_get")]
  public static extern int SELLAVEX_VERTEXFORMAT_TEXCOORD3_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_VERTEXFORMAT_TEXCOORD4_get")]
  public static extern int SELLAVEX_VERTEXFORMAT_TEXCOORD4_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_VERTEXFORMAT_TEXCOORD5_get")]
  public static extern int SELLAVEX_VERTEXFORMAT_TEXCOORD5_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_VERTEXFORMAT_TEXCOORD6_get")]
  public static extern int SELLAVEX_VERTEXFORMAT_TEXCOORD6_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_VERTEXFORMAT_TEXCOORD7_get")]
  public static extern int SELLAVEX_VERTEXFORMAT_TEXCOORD7_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SELLAVEX_VERTEXFORMAT_TEXCOORD_get")]
  public static extern int SELLAVEX_VERTEXFORMAT_TEXCOORD_get();
  [DllImport("BrateZaEngine3D", EntryPoint="SelectionColor")]
  public static extern void SelectionColor(ulong arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SetCellInfoTexture")]
  public static extern void SetCellInfoTexture(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SetDefaultFaceCullingMode")]
  public static extern void SetDefaultFaceCullingMode(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SetDefaultMaterial")]
  public static extern void SetDefaultMaterial();
  [DllImport("BrateZaEngine3D", EntryPoint="SetGradientParams")]
  public static extern void SetGradientParams(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SetGradientYMinMax")]
  public static extern void SetGradientYMinMax(float arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SetGridParams")]
  public static extern void SetGridParams(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SetHeightmapHeightsScaleAndOffset")]
  public static extern void SetHeightmapHeightsScaleAndOffset(float arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SetHeightmapMeshSize")]
  public static extern void SetHeightmapMeshSize(float arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SetHeightmapOffsetScale")]
  public static extern void SetHeightmapOffsetScale(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SetHeightmapOffsetsTexture")]
  public static extern void SetHeightmapOffsetsTexture(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SetHeightmapTexture")]
  public static extern void SetHeightmapTexture(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SetIndexingTexture")]
  public static extern void SetIndexingTexture(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SetIsEnabledSelectionPass")]
  public static extern void SetIsEnabledSelectionPass(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SetLitAmbientColorConstant")]
  public static extern void SetLitAmbientColorConstant(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SetPackedFloatParams")]
  public static extern void SetPackedFloatParams(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SetPointsSize")]
  public static extern void SetPointsSize(float arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SetTextureDimensions")]
  public static extern void SetTextureDimensions(int arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="SetUpAxis")]
  public static extern bool SetUpAxis(int arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="SetWorldXZOffsetSize")]
  public static extern void SetWorldXZOffsetSize(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="ShaderConstantsContainerObj")]
  public static extern IntPtr ShaderConstantsContainerObj();
  [DllImport("BrateZaEngine3D", EntryPoint="ShaderConstantsObj")]
  public static extern IntPtr ShaderConstantsObj();
  [DllImport("BrateZaEngine3D", EntryPoint="Shutdown")]
  public static extern void Shutdown();
  [DllImport("BrateZaEngine3D", EntryPoint="SplitSelectionId")]
  public static extern void SplitSelectionId(ulong arg0, out uint arg1, out uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="TRUE_get")]
  public static extern int TRUE_get();
  [DllImport("BrateZaEngine3D", EntryPoint="TSRBBox_Clear")]
  public static extern void TSRBBox_Clear(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="TSRBBox_Expand__SWIG_0")]
  public static extern void TSRBBox_Expand__SWIG_0(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="TSRBBox_Expand__SWIG_1")]
  public static extern void TSRBBox_Expand__SWIG_1(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="TSRBBox_GetCorners")]
  public static extern void TSRBBox_GetCorners(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="TSRBBox_Transform")]
  public static extern void TSRBBox_Transform(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="TSRBBox_m_vMax_get")]
  public static extern IntPtr TSRBBox_m_vMax_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="TSRBBox_m_vMax_set")]
  public static extern void TSRBBox_m_vMax_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="TSRBBox_m_vMin_get")]
  public static extern IntPtr TSRBBox_m_vMin_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="TSRBBox_m_vMin_set")]
  public static extern void TSRBBox_m_vMin_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="TSRWPFTarget_Bind")]
  public static extern void TSRWPFTarget_Bind(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="TSRWPFTarget_GetHeight")]
  public static extern uint TSRWPFTarget_GetHeight(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="TSRWPFTarget_GetRenderingPipeline")]
  public static extern IntPtr TSRWPFTarget_GetRenderingPipeline(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="TSRWPFTarget_GetSurface")]
  public static extern IntPtr TSRWPFTarget_GetSurface(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="TSRWPFTarget_GetWidth")]
  public static extern uint TSRWPFTarget_GetWidth(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="TSRWPFTarget_ReadPixelsData")]
  public static extern void TSRWPFTarget_ReadPixelsData(HandleRef arg0, IntPtr arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="TSRWPFTarget_ResolveFinalImage")]
  public static extern void TSRWPFTarget_ResolveFinalImage(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="TSRWPFTarget_SetRenderingPipeline")]
  public static extern void TSRWPFTarget_SetRenderingPipeline(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="TexCoord2f")]
  public static extern void TexCoord2f(float arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="TexCoord2fv")]
  public static extern void TexCoord2fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="TextureManager")]
  public static extern IntPtr TextureManager();
  [DllImport("BrateZaEngine3D", EntryPoint="UpdateHeightmapOffsetTexture")]
  public static extern bool UpdateHeightmapOffsetTexture(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="UpdateHeightmapTexture")]
  public static extern bool UpdateHeightmapTexture(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3Equality")]
  public static extern bool Vector3Equality(HandleRef arg0, HandleRef arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3Floor")]
  public static extern IntPtr Vector3Floor(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3Max")]
  public static extern IntPtr Vector3Max(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3Min")]
  public static extern IntPtr Vector3Min(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3SortRuleOnX")]
  public static extern bool Vector3SortRuleOnX(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3SortRuleOnY")]
  public static extern bool Vector3SortRuleOnY(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3SortRuleOnZ")]
  public static extern bool Vector3SortRuleOnZ(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3_d_Assign__SWIG_0")]
  public static extern void Vector3_d_Assign__SWIG_0(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3_d_Assign__SWIG_1")]
  public static extern void Vector3_d_Assign__SWIG_1(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3_d_Cross")]
  public static extern void Vector3_d_Cross(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3_d_Dot")]
  public static extern float Vector3_d_Dot(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3_d_Mag")]
  public static extern double Vector3_d_Mag(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3_d_MagSquared")]
  public static extern double Vector3_d_MagSquared(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3_d_Normalize")]
  public static extern void Vector3_d_Normalize(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3_d_Subtract")]
  public static extern void Vector3_d_Subtract(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3_d_v_get")]
  public static extern IntPtr Vector3_d_v_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3_d_v_set")]
  public static extern void Vector3_d_v_set(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3_d_x_get")]
  public static extern double Vector3_d_x_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3_d_x_set")]
  public static extern void Vector3_d_x_set(HandleRef arg0, double arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3_d_y_get")]
  public static extern double Vector3_d_y_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3_d_y_set")]
  public static extern void Vector3_d_y_set(HandleRef arg0, double arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3_d_z_get")]
  public static extern double Vector3_d_z_get(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector3_d_z_set")]
  public static extern void Vector3_d_z_set(HandleRef arg0, double arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector4Equality")]
  public static extern bool Vector4Equality(HandleRef arg0, HandleRef arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector4Floor")]
  public static extern IntPtr Vector4Floor(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector4Max")]
  public static extern IntPtr Vector4Max(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector4Min")]
  public static extern IntPtr Vector4Min(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector4Round")]
  public static extern IntPtr Vector4Round(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vector4SelectWithMask")]
  public static extern IntPtr Vector4SelectWithMask(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorBratetorEntity_getitem")]
  public static extern IntPtr VectorBratetorEntity_getitem(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorBratetorEntity_size")]
  public static extern uint VectorBratetorEntity_size(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorSelectionInfo_Add")]
  public static extern void VectorSelectionInfo_Add(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorSelectionInfo_AddRange")]
  public static extern void VectorSelectionInfo_AddRange(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorSelectionInfo_Clear")]
  public static extern void VectorSelectionInfo_Clear(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorSelectionInfo_GetRange")]
  public static extern IntPtr VectorSelectionInfo_GetRange(HandleRef arg0, int arg1, int arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorSelectionInfo_Insert")]
  public static extern void VectorSelectionInfo_Insert(HandleRef arg0, int arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorSelectionInfo_InsertRange")]
  public static extern void VectorSelectionInfo_InsertRange(HandleRef arg0, int arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorSelectionInfo_RemoveAt")]
  public static extern void VectorSelectionInfo_RemoveAt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorSelectionInfo_RemoveRange")]
  public static extern void VectorSelectionInfo_RemoveRange(HandleRef arg0, int arg1, int arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorSelectionInfo_Repeat")]
  public static extern IntPtr VectorSelectionInfo_Repeat(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorSelectionInfo_Reverse__SWIG_0")]
  public static extern void VectorSelectionInfo_Reverse__SWIG_0(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorSelectionInfo_Reverse__SWIG_1")]
  public static extern void VectorSelectionInfo_Reverse__SWIG_1(HandleRef arg0, int arg1, int arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorSelectionInfo_SetRange")]
  public static extern void VectorSelectionInfo_SetRange(HandleRef arg0, int arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorSelectionInfo_capacity")]
  public static extern uint VectorSelectionInfo_capacity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorSelectionInfo_getitem")]
  public static extern IntPtr VectorSelectionInfo_getitem(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorSelectionInfo_getitemcopy")]
  public static extern IntPtr VectorSelectionInfo_getitemcopy(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorSelectionInfo_reserve")]
  public static extern void VectorSelectionInfo_reserve(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorSelectionInfo_setitem")]
  public static extern void VectorSelectionInfo_setitem(HandleRef arg0, int arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="VectorSelectionInfo_size")]
  public static extern uint VectorSelectionInfo_size(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectorf_Add")]
  public static extern void Vectorf_Add(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectorf_Clear")]
  public static extern void Vectorf_Clear(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_Add")]
  public static extern void Vectori_Add(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_AddRange")]
  public static extern void Vectori_AddRange(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_Clear")]
  public static extern void Vectori_Clear(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_Contains")]
  public static extern bool Vectori_Contains(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_GetRange")]
  public static extern IntPtr Vectori_GetRange(HandleRef arg0, int arg1, int arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_IndexOf")]
  public static extern int Vectori_IndexOf(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_Insert")]
  public static extern void Vectori_Insert(HandleRef arg0, int arg1, int arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_InsertRange")]
  public static extern void Vectori_InsertRange(HandleRef arg0, int arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_LastIndexOf")]
  public static extern int Vectori_LastIndexOf(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_Remove")]
  public static extern bool Vectori_Remove(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_RemoveAt")]
  public static extern void Vectori_RemoveAt(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_RemoveRange")]
  public static extern void Vectori_RemoveRange(HandleRef arg0, int arg1, int arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_Repeat")]
  public static extern IntPtr Vectori_Repeat(int arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_Reverse__SWIG_0")]
  public static extern void Vectori_Reverse__SWIG_0(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_Reverse__SWIG_1")]
  public static extern void Vectori_Reverse__SWIG_1(HandleRef arg0, int arg1, int arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_SetRange")]
  public static extern void Vectori_SetRange(HandleRef arg0, int arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_capacity")]
  public static extern uint Vectori_capacity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_getitem")]
  public static extern int Vectori_getitem(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_getitemcopy")]
  public static extern int Vectori_getitemcopy(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_reserve")]
  public static extern void Vectori_reserve(HandleRef arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_setitem")]
  public static extern void Vectori_setitem(HandleRef arg0, int arg1, int arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectori_size")]
  public static extern uint Vectori_size(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectorstr_Add")]
  public static extern void Vectorstr_Add(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectorstr_Clear")]
  public static extern void Vectorstr_Clear(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectorwstr_Add")]
  public static extern void Vectorwstr_Add(HandleRef arg0, string arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vectorwstr_Clear")]
  public static extern void Vectorwstr_Clear(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vertex2f")]
  public static extern void Vertex2f(float arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="Vertex2fv")]
  public static extern void Vertex2fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vertex3f")]
  public static extern void Vertex3f(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="Vertex3fv")]
  public static extern void Vertex3fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="Vertex4f")]
  public static extern void Vertex4f(float arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="Vertex4fv")]
  public static extern void Vertex4fv(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORAxisPlaneCalculator")]
  public static extern void delete_BRATETORAxisPlaneCalculator(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORAxisRange")]
  public static extern void delete_BRATETORAxisRange(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORBlendStates")]
  public static extern void delete_BRATETORBlendStates(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORCallbacksBase")]
  public static extern void delete_BRATETORCallbacksBase(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORCoordinateCalculator")]
  public static extern void delete_BRATETORCoordinateCalculator(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORDepthStencilStates")]
  public static extern void delete_BRATETORDepthStencilStates(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORFreeSurfaceMeshDisplacementMapResourceParams")]
  public static extern void delete_BRATETORFreeSurfaceMeshDisplacementMapResourceParams(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORFreeSurfaceMeshPaletteParams")]
  public static extern void delete_BRATETORFreeSurfaceMeshPaletteParams(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORFreeSurfaceMeshResourceParams")]
  public static extern void delete_BRATETORFreeSurfaceMeshResourceParams(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORGlobalShaderConstants")]
  public static extern void delete_BRATETORGlobalShaderConstants(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORGradientParams")]
  public static extern void delete_BRATETORGradientParams(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORGridDrawingProperties")]
  public static extern void delete_BRATETORGridDrawingProperties(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORGridHeightmapOffsetsTextureResourceParams")]
  public static extern void delete_BRATETORGridHeightmapOffsetsTextureResourceParams(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORGridHeightmapTextureResourceParams")]
  public static extern void delete_BRATETORGridHeightmapTextureResourceParams(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORGridMeshResourceParams")]
  public static extern void delete_BRATETORGridMeshResourceParams(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORGridParams")]
  public static extern void delete_BRATETORGridParams(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORIndexedMeshInstance")]
  public static extern void delete_BRATETORIndexedMeshInstance(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORInstancesMesh")]
  public static extern void delete_BRATETORInstancesMesh(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORMesh")]
  public static extern void delete_BRATETORMesh(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORPointMarker")]
  public static extern void delete_BRATETORPointMarker(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORRasterizerStates")]
  public static extern void delete_BRATETORRasterizerStates(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORRenderPassInfo")]
  public static extern void delete_BRATETORRenderPassInfo(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORSceneEntityChildEntitiesObserver")]
  public static extern void delete_BRATETORSceneEntityChildEntitiesObserver(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORSceneEntityObservableCollection")]
  public static extern void delete_BRATETORSceneEntityObservableCollection(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORSceneEntityObservableCollection_CollectionChangedArgs")]
  public static extern void delete_BRATETORSceneEntityObservableCollection_CollectionChangedArgs(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORSceneEntityObservableCollection_Observer")]
  public static extern void delete_BRATETORSceneEntityObservableCollection_Observer(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORSceneWorld")]
  public static extern void delete_BRATETORSceneWorld(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_BRATETORSelectionInfo")]
  public static extern void delete_BRATETORSelectionInfo(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_Deref")]
  public static extern void delete_Deref(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_GpuCapabilities")]
  public static extern void delete_GpuCapabilities(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_GpuCapabilityTester")]
  public static extern void delete_GpuCapabilityTester(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_GpuRequirements")]
  public static extern void delete_GpuRequirements(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SCRTWPFInterop")]
  public static extern void delete_SCRTWPFInterop(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXBlendDescriptor")]
  public static extern void delete_SELLAVEXBlendDescriptor(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXBlendState")]
  public static extern void delete_SELLAVEXBlendState(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXBufferDescriptor")]
  public static extern void delete_SELLAVEXBufferDescriptor(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXColor3")]
  public static extern void delete_SELLAVEXColor3(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXColor4")]
  public static extern void delete_SELLAVEXColor4(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXDepthStencilDescriptor")]
  public static extern void delete_SELLAVEXDepthStencilDescriptor(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXDepthStencilOpDescriptor")]
  public static extern void delete_SELLAVEXDepthStencilOpDescriptor(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXDepthStencilState")]
  public static extern void delete_SELLAVEXDepthStencilState(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXDirectionalLight")]
  public static extern void delete_SELLAVEXDirectionalLight(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXEngineInitConfigWindows")]
  public static extern void delete_SELLAVEXEngineInitConfigWindows(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXExcpetionThrowerInterface")]
  public static extern void delete_SELLAVEXExcpetionThrowerInterface(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXExposedObject")]
  public static extern void delete_SELLAVEXExposedObject(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXFont")]
  public static extern void delete_SELLAVEXFont(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXGlobalShaderConstants")]
  public static extern void delete_SELLAVEXGlobalShaderConstants(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXGradientStop")]
  public static extern void delete_SELLAVEXGradientStop(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXGraphicsSubSystem")]
  public static extern void delete_SELLAVEXGraphicsSubSystem(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXLoggerInterface")]
  public static extern void delete_SELLAVEXLoggerInterface(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXMaterial")]
  public static extern void delete_SELLAVEXMaterial(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXMatrix4")]
  public static extern void delete_SELLAVEXMatrix4(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXMesh")]
  public static extern void delete_SELLAVEXMesh(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXPlane")]
  public static extern void delete_SELLAVEXPlane(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXPointLight")]
  public static extern void delete_SELLAVEXPointLight(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXRasterizerDescriptor")]
  public static extern void delete_SELLAVEXRasterizerDescriptor(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXRasterizerState")]
  public static extern void delete_SELLAVEXRasterizerState(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXRenderTargetBlendDescriptor")]
  public static extern void delete_SELLAVEXRenderTargetBlendDescriptor(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXSamplerDescriptor")]
  public static extern void delete_SELLAVEXSamplerDescriptor(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXSamplerState")]
  public static extern void delete_SELLAVEXSamplerState(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXShaderConstant")]
  public static extern void delete_SELLAVEXShaderConstant(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXShaderConstantEntry")]
  public static extern void delete_SELLAVEXShaderConstantEntry(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXShaderEffect")]
  public static extern void delete_SELLAVEXShaderEffect(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXShaderResource")]
  public static extern void delete_SELLAVEXShaderResource(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXSimpleBlendDescriptor")]
  public static extern void delete_SELLAVEXSimpleBlendDescriptor(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXSpotLight")]
  public static extern void delete_SELLAVEXSpotLight(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXTexture")]
  public static extern void delete_SELLAVEXTexture(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXTextureBinding")]
  public static extern void delete_SELLAVEXTextureBinding(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXTextureLayer")]
  public static extern void delete_SELLAVEXTextureLayer(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXTextureManager")]
  public static extern void delete_SELLAVEXTextureManager(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXVector2")]
  public static extern void delete_SELLAVEXVector2(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXVector3")]
  public static extern void delete_SELLAVEXVector3(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXVector4")]
  public static extern void delete_SELLAVEXVector4(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_SELLAVEXViewPort")]
  public static extern void delete_SELLAVEXViewPort(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_TSRBBox")]
  public static extern void delete_TSRBBox(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_TSRWPFTarget")]
  public static extern void delete_TSRWPFTarget(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_Vector3_d")]
  public static extern void delete_Vector3_d(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_VectorBratetorEntity")]
  public static extern void delete_VectorBratetorEntity(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_VectorSelectionInfo")]
  public static extern void delete_VectorSelectionInfo(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_Vectorf")]
  public static extern void delete_Vectorf(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_Vectori")]
  public static extern void delete_Vectori(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_Vectorstr")]
  public static extern void delete_Vectorstr(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_Vectorul")]
  public static extern void delete_Vectorul(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="delete_Vectorwstr")]
  public static extern void delete_Vectorwstr(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="g_TwisterDataTypeSize_get")]
  public static extern IntPtr g_TwisterDataTypeSize_get();
  [DllImport("BrateZaEngine3D", EntryPoint="g_TwisterDataTypeSize_set")]
  public static extern void g_TwisterDataTypeSize_set(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORAxisCubeDescriptor")]
  public static extern IntPtr new_BRATETORAxisCubeDescriptor();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORAxisCubeEntity")]
  public static extern IntPtr new_BRATETORAxisCubeEntity();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORAxisCursorDescriptor")]
  public static extern IntPtr new_BRATETORAxisCursorDescriptor();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORAxisDescriptor")]
  public static extern IntPtr new_BRATETORAxisDescriptor();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORAxisPlaneCalculator")]
  public static extern IntPtr new_BRATETORAxisPlaneCalculator();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORAxisPlaneEntity")]
  public static extern IntPtr new_BRATETORAxisPlaneEntity(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORAxisRange__SWIG_0")]
  public static extern IntPtr new_BRATETORAxisRange__SWIG_0();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORAxisRange__SWIG_1")]
  public static extern IntPtr new_BRATETORAxisRange__SWIG_1(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORBlendStates")]
  public static extern IntPtr new_BRATETORBlendStates();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORCallbacks")]
  public static extern IntPtr new_BRATETORCallbacks();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORColumnsSceneEntity")]
  public static extern IntPtr new_BRATETORColumnsSceneEntity(bool arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORCoordinateCalculator__SWIG_0")]
  public static extern IntPtr new_BRATETORCoordinateCalculator__SWIG_0(double arg0, double arg1, double arg2, double arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORCoordinateCalculator__SWIG_1")]
  public static extern IntPtr new_BRATETORCoordinateCalculator__SWIG_1(double arg0, double arg1, double arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORDepthStencilStates")]
  public static extern IntPtr new_BRATETORDepthStencilStates();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORFpsEntity")]
  public static extern IntPtr new_BRATETORFpsEntity();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORFreeSurfaceMesh")]
  public static extern IntPtr new_BRATETORFreeSurfaceMesh(int arg0, int arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORFreeSurfaceMeshDisplacementMapResourceParams")]
  public static extern IntPtr new_BRATETORFreeSurfaceMeshDisplacementMapResourceParams();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORFreeSurfaceMeshPaletteParams")]
  public static extern IntPtr new_BRATETORFreeSurfaceMeshPaletteParams();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORFreeSurfaceMeshResourceParams")]
  public static extern IntPtr new_BRATETORFreeSurfaceMeshResourceParams();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORFreeSurfaceSceneEntity")]
  public static extern IntPtr new_BRATETORFreeSurfaceSceneEntity();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORGlobalShaderConstants")]
  public static extern IntPtr new_BRATETORGlobalShaderConstants();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORGradientParams")]
  public static extern IntPtr new_BRATETORGradientParams();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORGridDrawingProperties")]
  public static extern IntPtr new_BRATETORGridDrawingProperties();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORGridHeightmapOffsetsTextureResourceParams")]
  public static extern IntPtr new_BRATETORGridHeightmapOffsetsTextureResourceParams();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORGridHeightmapTextureResourceParams")]
  public static extern IntPtr new_BRATETORGridHeightmapTextureResourceParams();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORGridMeshEntity")]
  public static extern IntPtr new_BRATETORGridMeshEntity();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORGridMeshResourceParams")]
  public static extern IntPtr new_BRATETORGridMeshResourceParams();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORGridParams")]
  public static extern IntPtr new_BRATETORGridParams();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORImpulseSceneEntity")]
  public static extern IntPtr new_BRATETORImpulseSceneEntity();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORIndexedMeshInstance")]
  public static extern IntPtr new_BRATETORIndexedMeshInstance();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORInstancesMesh")]
  public static extern IntPtr new_BRATETORInstancesMesh(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORLine3DSceneEntity")]
  public static extern IntPtr new_BRATETORLine3DSceneEntity();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORLinesMesh")]
  public static extern IntPtr new_BRATETORLinesMesh(float arg0, bool arg1, bool arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORMesh")]
  public static extern IntPtr new_BRATETORMesh();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORModelSceneEntity__SWIG_0")]
  public static extern IntPtr new_BRATETORModelSceneEntity__SWIG_0();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORModelSceneEntity__SWIG_1")]
  public static extern IntPtr new_BRATETORModelSceneEntity__SWIG_1(string arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORPieMesh")]
  public static extern IntPtr new_BRATETORPieMesh();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORPieSceneEntity")]
  public static extern IntPtr new_BRATETORPieSceneEntity();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORPoint3DSceneEntity")]
  public static extern IntPtr new_BRATETORPoint3DSceneEntity();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORPointLine3DSceneEntity")]
  public static extern IntPtr new_BRATETORPointLine3DSceneEntity();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORPointMarker")]
  public static extern IntPtr new_BRATETORPointMarker(int arg0, HandleRef arg1, HandleRef arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORPointsInstancesMesh")]
  public static extern IntPtr new_BRATETORPointsInstancesMesh(float arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORPointsNonInstancedMesh")]
  public static extern IntPtr new_BRATETORPointsNonInstancedMesh(float arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORRasterizerStates")]
  public static extern IntPtr new_BRATETORRasterizerStates();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORRenderPassInfo")]
  public static extern IntPtr new_BRATETORRenderPassInfo();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORSceneEntity")]
  public static extern IntPtr new_BRATETORSceneEntity();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORSceneEntityChildEntitiesObserver")]
  public static extern IntPtr new_BRATETORSceneEntityChildEntitiesObserver();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORSceneEntityObservableCollection")]
  public static extern IntPtr new_BRATETORSceneEntityObservableCollection();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORSceneEntityObservableCollection_CollectionChangedArgs")]
  public static extern IntPtr new_BRATETORSceneEntityObservableCollection_CollectionChangedArgs();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORSceneWorld")]
  public static extern IntPtr new_BRATETORSceneWorld();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORSelectionInfo")]
  public static extern IntPtr new_BRATETORSelectionInfo();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORSolidMesh")]
  public static extern IntPtr new_BRATETORSolidMesh(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORTextStyle")]
  public static extern IntPtr new_BRATETORTextStyle();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORTickStyle")]
  public static extern IntPtr new_BRATETORTickStyle();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORWaterfallSceneEntity")]
  public static extern IntPtr new_BRATETORWaterfallSceneEntity();
  [DllImport("BrateZaEngine3D", EntryPoint="new_BRATETORXyzGizmoEntity")]
  public static extern IntPtr new_BRATETORXyzGizmoEntity();
  [DllImport("BrateZaEngine3D", EntryPoint="new_Deref")]
  public static extern IntPtr new_Deref(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="new_GpuCapabilities")]
  public static extern IntPtr new_GpuCapabilities();
  [DllImport("BrateZaEngine3D", EntryPoint="new_GpuCapabilityTester")]
  public static extern IntPtr new_GpuCapabilityTester();
  [DllImport("BrateZaEngine3D", EntryPoint="new_GpuRequirements")]
  public static extern IntPtr new_GpuRequirements();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SCRTWPFInterop")]
  public static extern IntPtr new_SCRTWPFInterop();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXBlendDescriptor")]
  public static extern IntPtr new_SELLAVEXBlendDescriptor();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXBlendState__SWIG_0")]
  public static extern IntPtr new_SELLAVEXBlendState__SWIG_0();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXBlendState__SWIG_1")]
  public static extern IntPtr new_SELLAVEXBlendState__SWIG_1(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXBufferDescriptor")]
  public static extern IntPtr new_SELLAVEXBufferDescriptor();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXCamera__SWIG_0")]
  public static extern IntPtr new_SELLAVEXCamera__SWIG_0(HandleRef arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXCamera__SWIG_1")]
  public static extern IntPtr new_SELLAVEXCamera__SWIG_1();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXColor3__SWIG_0")]
  public static extern IntPtr new_SELLAVEXColor3__SWIG_0();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXColor3__SWIG_1")]
  public static extern IntPtr new_SELLAVEXColor3__SWIG_1(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXColor4__SWIG_0")]
  public static extern IntPtr new_SELLAVEXColor4__SWIG_0();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXColor4__SWIG_1")]
  public static extern IntPtr new_SELLAVEXColor4__SWIG_1(float arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXColor4__SWIG_2")]
  public static extern IntPtr new_SELLAVEXColor4__SWIG_2(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXColor4__SWIG_3")]
  public static extern IntPtr new_SELLAVEXColor4__SWIG_3(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXColor4__SWIG_4")]
  public static extern IntPtr new_SELLAVEXColor4__SWIG_4(uint arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXDepthStencilDescriptor")]
  public static extern IntPtr new_SELLAVEXDepthStencilDescriptor();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXDepthStencilOpDescriptor")]
  public static extern IntPtr new_SELLAVEXDepthStencilOpDescriptor();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXDepthStencilState__SWIG_0")]
  public static extern IntPtr new_SELLAVEXDepthStencilState__SWIG_0();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXDepthStencilState__SWIG_1")]
  public static extern IntPtr new_SELLAVEXDepthStencilState__SWIG_1(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXDirectionalLight")]
  public static extern IntPtr new_SELLAVEXDirectionalLight();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXEngineInitConfigWindows")]
  public static extern IntPtr new_SELLAVEXEngineInitConfigWindows();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXExcpetionThrowerInterface")]
  public static extern IntPtr new_SELLAVEXExcpetionThrowerInterface();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXFont__SWIG_0")]
  public static extern IntPtr new_SELLAVEXFont__SWIG_0(string arg0, uint arg1, int arg2, int arg3, bool arg4);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXFont__SWIG_1")]
  public static extern IntPtr new_SELLAVEXFont__SWIG_1(string arg0, uint arg1, int arg2, int arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXFont__SWIG_2")]
  public static extern IntPtr new_SELLAVEXFont__SWIG_2(string arg0, uint arg1, int arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXFont__SWIG_3")]
  public static extern IntPtr new_SELLAVEXFont__SWIG_3(string arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXFont__SWIG_4")]
  public static extern IntPtr new_SELLAVEXFont__SWIG_4(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXGlobalShaderConstants")]
  public static extern IntPtr new_SELLAVEXGlobalShaderConstants();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXGradientStop")]
  public static extern IntPtr new_SELLAVEXGradientStop();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXIndexedMesh__SWIG_0")]
  public static extern IntPtr new_SELLAVEXIndexedMesh__SWIG_0();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXIndexedMesh__SWIG_1")]
  public static extern IntPtr new_SELLAVEXIndexedMesh__SWIG_1(uint arg0, HandleRef arg1, int arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXIndexedMesh__SWIG_2")]
  public static extern IntPtr new_SELLAVEXIndexedMesh__SWIG_2(uint arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXIndexedMesh__SWIG_3")]
  public static extern IntPtr new_SELLAVEXIndexedMesh__SWIG_3(HandleRef arg0, int arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXIndexedMesh__SWIG_4")]
  public static extern IntPtr new_SELLAVEXIndexedMesh__SWIG_4(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXLoggerInterface")]
  public static extern IntPtr new_SELLAVEXLoggerInterface();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXMaterial")]
  public static extern IntPtr new_SELLAVEXMaterial();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXMesh__SWIG_0")]
  public static extern IntPtr new_SELLAVEXMesh__SWIG_0();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXMesh__SWIG_1")]
  public static extern IntPtr new_SELLAVEXMesh__SWIG_1(uint arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXMesh__SWIG_2")]
  public static extern IntPtr new_SELLAVEXMesh__SWIG_2(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXPlane__SWIG_0")]
  public static extern IntPtr new_SELLAVEXPlane__SWIG_0(float arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXPlane__SWIG_1")]
  public static extern IntPtr new_SELLAVEXPlane__SWIG_1(HandleRef arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXPlane__SWIG_2")]
  public static extern IntPtr new_SELLAVEXPlane__SWIG_2(HandleRef arg0, HandleRef arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXPlane__SWIG_3")]
  public static extern IntPtr new_SELLAVEXPlane__SWIG_3(HandleRef arg0, HandleRef arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXPlane__SWIG_4")]
  public static extern IntPtr new_SELLAVEXPlane__SWIG_4(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXPlane__SWIG_5")]
  public static extern IntPtr new_SELLAVEXPlane__SWIG_5();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXPointLight")]
  public static extern IntPtr new_SELLAVEXPointLight();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXRasterizerDescriptor")]
  public static extern IntPtr new_SELLAVEXRasterizerDescriptor();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXRasterizerState__SWIG_0")]
  public static extern IntPtr new_SELLAVEXRasterizerState__SWIG_0();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXRasterizerState__SWIG_1")]
  public static extern IntPtr new_SELLAVEXRasterizerState__SWIG_1(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXRenderTargetBlendDescriptor")]
  public static extern IntPtr new_SELLAVEXRenderTargetBlendDescriptor();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXSamplerDescriptor")]
  public static extern IntPtr new_SELLAVEXSamplerDescriptor();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXSamplerState__SWIG_0")]
  public static extern IntPtr new_SELLAVEXSamplerState__SWIG_0();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXSamplerState__SWIG_1")]
  public static extern IntPtr new_SELLAVEXSamplerState__SWIG_1(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXShaderConstantEntry")]
  public static extern IntPtr new_SELLAVEXShaderConstantEntry();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXShaderConstant__SWIG_0")]
  public static extern IntPtr new_SELLAVEXShaderConstant__SWIG_0();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXShaderConstant__SWIG_1")]
  public static extern IntPtr new_SELLAVEXShaderConstant__SWIG_1(string arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXShaderEffect__SWIG_0")]
  public static extern IntPtr new_SELLAVEXShaderEffect__SWIG_0(string arg0, uint arg1, HandleRef arg2, uint arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXShaderEffect__SWIG_1")]
  public static extern IntPtr new_SELLAVEXShaderEffect__SWIG_1(string arg0, uint arg1, HandleRef arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXShaderEffect__SWIG_2")]
  public static extern IntPtr new_SELLAVEXShaderEffect__SWIG_2(string arg0, uint arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXShaderEffect__SWIG_3")]
  public static extern IntPtr new_SELLAVEXShaderEffect__SWIG_3(string arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXShaderEffect__SWIG_4")]
  public static extern IntPtr new_SELLAVEXShaderEffect__SWIG_4();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXShaderResource")]
  public static extern IntPtr new_SELLAVEXShaderResource();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXSimpleBlendDescriptor")]
  public static extern IntPtr new_SELLAVEXSimpleBlendDescriptor();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXSpotLight")]
  public static extern IntPtr new_SELLAVEXSpotLight();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXTextureBinding")]
  public static extern IntPtr new_SELLAVEXTextureBinding();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXTextureLayer")]
  public static extern IntPtr new_SELLAVEXTextureLayer();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXTextureManager")]
  public static extern IntPtr new_SELLAVEXTextureManager();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXTexture__SWIG_0")]
  public static extern IntPtr new_SELLAVEXTexture__SWIG_0();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXTexture__SWIG_1")]
  public static extern IntPtr new_SELLAVEXTexture__SWIG_1(string arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXVector2__SWIG_1")]
  public static extern IntPtr new_SELLAVEXVector2__SWIG_1(float arg0, float arg1);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXVector3__SWIG_0")]
  public static extern IntPtr new_SELLAVEXVector3__SWIG_0();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXVector3__SWIG_1")]
  public static extern IntPtr new_SELLAVEXVector3__SWIG_1(float arg0, float arg1, float arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXVector3__SWIG_2")]
  public static extern IntPtr new_SELLAVEXVector3__SWIG_2(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXVector4__SWIG_0")]
  public static extern IntPtr new_SELLAVEXVector4__SWIG_0();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXVector4__SWIG_1")]
  public static extern IntPtr new_SELLAVEXVector4__SWIG_1(float arg0, float arg1, float arg2, float arg3);
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXViewPort__SWIG_0")]
  public static extern IntPtr new_SELLAVEXViewPort__SWIG_0();
  [DllImport("BrateZaEngine3D", EntryPoint="new_SELLAVEXViewPort__SWIG_1")]
  public static extern IntPtr new_SELLAVEXViewPort__SWIG_1(int arg0, int arg1, uint arg2, uint arg3, float arg4, float arg5);
  [DllImport("BrateZaEngine3D", EntryPoint="new_TSRBBox")]
  public static extern IntPtr new_TSRBBox();
  [DllImport("BrateZaEngine3D", EntryPoint="new_TSRWPFTarget")]
  public static extern IntPtr new_TSRWPFTarget(HandleRef arg0, uint arg1, uint arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="new_Vector3_d__SWIG_0")]
  public static extern IntPtr new_Vector3_d__SWIG_0();
  [DllImport("BrateZaEngine3D", EntryPoint="new_Vector3_d__SWIG_1")]
  public static extern IntPtr new_Vector3_d__SWIG_1(double arg0, double arg1, double arg2);
  [DllImport("BrateZaEngine3D", EntryPoint="new_VectorSelectionInfo__SWIG_0")]
  public static extern IntPtr new_VectorSelectionInfo__SWIG_0();
  [DllImport("BrateZaEngine3D", EntryPoint="new_VectorSelectionInfo__SWIG_1")]
  public static extern IntPtr new_VectorSelectionInfo__SWIG_1(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_VectorSelectionInfo__SWIG_2")]
  public static extern IntPtr new_VectorSelectionInfo__SWIG_2(int arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_Vectori__SWIG_0")]
  public static extern IntPtr new_Vectori__SWIG_0();
  [DllImport("BrateZaEngine3D", EntryPoint="new_Vectori__SWIG_1")]
  public static extern IntPtr new_Vectori__SWIG_1(HandleRef arg0);
  [DllImport("BrateZaEngine3D", EntryPoint="new_Vectori__SWIG_2")]
  public static extern IntPtr new_Vectori__SWIG_2(int arg0);
}

}
