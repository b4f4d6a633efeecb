/*
 * Builds a Uri from a stored format string, filling in the assembly's simple name and the path.
 */
using System;
using System.Reflection;

internal static class AssemblyUriHelper
{
    internal static Uri CreateAssemblyUri(Assembly assembly, string path)
    {
        return new Uri(string.Format(ResourceStrings.GetStoredString(5828), AssemblyExtensions.GetSimpleName(assembly), path));
    }
}
