/*
 * Assembly helpers: GetShortName keeps the full display name up to its first comma, so "Foo,
 * Version=..., Culture=..." gives "Foo", and IsRestricted reports false for every assembly.
 */
using System;
using System.Reflection;

namespace A
{
    internal static class AssemblyExtensions
    {
        internal static string GetShortName(this Assembly assembly)
        {
            // A full name with no comma makes IndexOf return -1, and Substring then throws.
            var commaIndex = assembly.FullName.IndexOf(",");
            return assembly.FullName.Substring(0, commaIndex);
        }

        internal static bool IsRestricted(this Assembly assembly)
        {
            return false;
        }
    }
}
