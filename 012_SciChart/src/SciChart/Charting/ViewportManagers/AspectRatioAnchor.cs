namespace SciChart.Charting.ViewportManagers
{
    

    /// <summary>
    /// Min is declared first, so default(AspectRatioAnchor) anchors the viewport at left and
    /// bottom.
    /// </summary>
    public enum AspectRatioAnchor
    {
        /// <summary>The viewport will be anchored to min values (left and bottom) when applying the aspect ratio.</summary>
        Min,

        /// <summary>The viewport will be anchored to max values (right and top) when applying the aspect ratio.</summary>
        Max,

        /// <summary>The viewport will be anchored to the center when applying the aspect ratio.</summary>
        Center
    }
}
