using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;

using SciChart.Core.Utility.Mouse;

/// <summary>
/// Checks the validity of the surface and any messages to be output to the users
/// </summary>
internal class ViewportSizeValidator
{
    private readonly Size _viewportSize;
    private readonly List<string> _warnings = new List<string>();

    internal const string ViewportTooSmallMessage = "The viewport size is too small to be drawn on this RenderPass";
    /// <summary>
    /// The messages produced by this check
    /// </summary>
    public ReadOnlyCollection<string> Errors => new ReadOnlyCollection<string>(_warnings);

    /// <summary>
    /// Records the too-small message at construction when either dimension is effectively zero.
    /// </summary>
    public ViewportSizeValidator(Size viewportSize)
    {
        _viewportSize = viewportSize;
        if (!HasValidSize)
        {
            _warnings.Add(StringResources.GetString(31044));
        }
    }

    public bool HasValidSize
    {
        get
        {
            // Width and height must both exceed double.Epsilon in absolute value. A 0 by 300
            // viewport fails, and negative sizes pass this check.
            return Math.Abs(_viewportSize.Width) > double.Epsilon && Math.Abs(_viewportSize.Height) > double.Epsilon;
        }
    }

    /// <summary>
    /// Returns this instance so calls can be chained; the message is also listed in Errors.
    /// </summary>
    public ViewportSizeValidator AddError(string message)
    {
        _warnings.Add(message);
        return this;
    }
}
