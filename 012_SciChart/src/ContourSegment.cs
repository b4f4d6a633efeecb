using System.Windows;

/// <summary>
/// Holds an anchor, a target point and a visibility flag for one contour segment.
/// </summary>
internal class ContourSegment
{
	private Point anchorPoint;

	private Point targetPoint;

	private bool isVisible;

	public Point AnchorPoint
	{
		get
		{
			return this.anchorPoint;
		}
		set
		{
			this.anchorPoint = value;
		}
	}

	public Point TargetPoint
	{
		get
		{
			return this.targetPoint;
		}
		set
		{
			this.targetPoint = value;
		}
	}

	public bool IsVisible
	{
		get
		{
			return this.isVisible;
		}
		set
		{
			this.isVisible = value;
		}
	}
}
