using System;

/// <summary>
/// Marks an accessor of a data item as a secondary member: one a parallel coordinates item reads
/// but does not show as a column of its own.
/// </summary>
[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
internal sealed class SecondaryMarkerAttribute : Attribute
{
}
