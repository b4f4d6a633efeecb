/*
 * Turns type-name strings into Type objects by rewriting parts of the name and then searching the
 * runtime and chart assemblies, and copies WPF Binding objects property by property. Every
 * substring the rewriting looks for or inserts comes from StringResources lookups, so the exact
 * patterns live outside this code.
 */
using System;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Data.Model;

internal class TypeResolver
{
	internal static Assembly GetAssemblyOf<T>()
	{
		return typeof(T).Assembly;
	}

	/// <summary>
	/// Rewrites one substring, then looks the name up only in the assembly that defines IRange; the
	/// result is null if that assembly has no such type.
	/// </summary>
	internal static Type GetSciChartType(string typeName)
	{
		typeName = typeName.Replace(StringResources.GetString(232240), StringResources.GetString(232270));
		return TypeResolver.GetAssemblyOf<IRange>().GetType(typeName);
	}

	internal static Type ResolveType(string typeName)
	{
		if (typeName.Contains(StringResources.GetString(232282)))
		{
			// The name is cut two characters before the marker, so a marker at index 10 keeps the
			// first 8 characters. The marker must be at index 2 or later, or Remove throws.
			int index = typeName.IndexOf(StringResources.GetString(232282), StringComparison.Ordinal);
			index -= 2;
			typeName = typeName.Remove(index);
		}
		// Names that contain this substring go to ResolveChartingType; all others go to
		// Type.GetType.
		if (typeName.Contains(StringResources.GetString(232290)))
		{
			return TypeResolver.ResolveChartingType(typeName);
		}
		return Type.GetType(typeName);
	}

	internal static Type ResolveChartingType(string typeName)
	{
		typeName = typeName.Replace(StringResources.GetString(232302), StringResources.GetString(231564));
		if (typeName.Contains(StringResources.GetString(231590)))
		{
			typeName = typeName.Replace(StringResources.GetString(231590), StringResources.GetString(231629));
		}
		if (typeName.Contains(StringResources.GetString(231662)))
		{
			typeName = typeName.Replace(StringResources.GetString(231662), StringResources.GetString(231445));
		}
		// Truncation happens only when the substring is found after position 0; IndexOf returns -1
		// when it is absent, which leaves the name unchanged.
		int index = typeName.IndexOf(StringResources.GetString(231660));
		if (index > 0)
		{
			typeName = typeName.Remove(index);
		}
		// The runtime lookup is tried first, and the assembly holding IRenderableSeries only as a
		// fallback; the result is null if neither finds the type.
		Type type = Type.GetType(typeName);
		if (type != null)
		{
			return type;
		}
		return TypeResolver.GetAssemblyOf<IRenderableSeries>().GetType(typeName);
	}
}

internal static class BindingExtensions
{
	/// <summary>
	/// Copies each setting into a new Binding, so the copy can be changed or reused without
	/// touching the original.
	/// </summary>
	internal static Binding CloneBinding(this Binding original)
	{
		Binding binding = new Binding();
		binding.Path = original.Path;
		binding.Mode = original.Mode;
		binding.Converter = original.Converter;
		binding.ConverterCulture = original.ConverterCulture;
		binding.ConverterParameter = original.ConverterParameter;
		binding.FallbackValue = original.FallbackValue;
		binding.TargetNullValue = original.TargetNullValue;
		binding.NotifyOnValidationError = original.NotifyOnValidationError;
		binding.UpdateSourceTrigger = original.UpdateSourceTrigger;
		binding.ValidatesOnDataErrors = original.ValidatesOnDataErrors;
		binding.ValidatesOnExceptions = original.ValidatesOnExceptions;
		binding.BindsDirectlyToSource = original.BindsDirectlyToSource;
		binding.StringFormat = original.StringFormat;
		binding.AsyncState = original.AsyncState;
		binding.IsAsync = original.IsAsync;
		binding.NotifyOnSourceUpdated = original.NotifyOnSourceUpdated;
		binding.NotifyOnTargetUpdated = original.NotifyOnTargetUpdated;
		binding.BindingGroupName = original.BindingGroupName;
		binding.UpdateSourceExceptionFilter = original.UpdateSourceExceptionFilter;
		binding.XPath = original.XPath;
		// A WPF Binding accepts only one of Source, RelativeSource or ElementName, so only the
		// non-null ones are assigned.
		if (original.Source != null)
		{
			binding.Source = original.Source;
		}
		if (original.RelativeSource != null)
		{
			binding.RelativeSource = original.RelativeSource;
		}
		if (original.ElementName != null)
		{
			binding.ElementName = original.ElementName;
		}
		// The rule objects themselves are added to the new collection, so the original and the
		// copy share the same instances.
		foreach (ValidationRule item in original.ValidationRules)
		{
			binding.ValidationRules.Add(item);
		}
		return binding;
	}
}
