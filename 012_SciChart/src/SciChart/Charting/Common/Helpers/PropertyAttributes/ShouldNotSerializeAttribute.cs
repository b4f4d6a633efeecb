using System;

namespace SciChart.Charting.Common.Helpers.PropertyAttributes
{
	/// <summary>
	/// Marker attribute with no members. AllowMultiple lets it be repeated on one member.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
	public class ShouldNotSerializeAttribute : Attribute
	{
	}
}
