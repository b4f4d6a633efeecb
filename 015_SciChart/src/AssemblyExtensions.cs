/*
 * Extension methods on Assembly: one cuts the full display name at the first "PublicKey", the
 * other reports whether an assembly is ignored.
 */
using System;
using System.Reflection;

internal static class AssemblyExtensions
{
    internal static string GetSimpleName(this Assembly assembly)
    {
        int index = assembly.FullName.IndexOf("PublicKey");
        return assembly.FullName.Substring(0,index);

    }

    internal static bool IsIgnored(this Assembly assembly)
    {
        return false;
    }
}
