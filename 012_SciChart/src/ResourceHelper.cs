using System;

/// <summary>
/// Replaces a drawing resource (a texture, a buffer) only when it must be made anew.
/// </summary>
internal static class ResourceHelper
{
    /// <summary>
    /// The resource made by create when recreate is set (create disposes the old one if it must);
    /// else the resource as it is.
    /// </summary>
    public static T RecreateIf<T>(T resource, bool recreate, Func<T> create)
    {
        return recreate ? create() : resource;
    }
}
