using SciChart.Charting3D.Interop;
using SciChart.Core.Framework;


namespace SciChart.Charting3D
{
	/// <summary>
	/// Where the main light comes from: following the camera, fixed in global space, or no light at
	/// all.
	/// </summary>
	public enum MainLightMode
	{
		CameraForward,
		GlobalSpace,
		None
	}

	/// <summary>
	/// Same order as eBRATETORUpAxis, so YAxisUp and Y_UP are both 0.
	/// </summary>
	public enum Viewport3DOrientation
	{
		YAxisUp,
		ZAxisUp
	}
}
