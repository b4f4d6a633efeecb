using System;
using System.Diagnostics;
using SciChart.Charting;
using SciChart.Charting.Visuals;
using SciChart.Drawing.Common;
using SciChart.Drawing.VisualXcceleratorRasterizer;

/// <summary>
/// Selects the render surface type for a chart control, falling back to a software renderer
/// when the VisualXccelerator engine is disabled, unsupported or the GPU is blacklisted.
/// </summary>
internal class RenderSurfaceSelector
{
	public const string UnsupportedEngineMessage = "The VisualXccelerator engine or one of it's supporting classes is not supported on this computer. Please report this exception and all details to SciChart support for further investigation. To disable this warning and automatically fallback to software renderer, set VisualXcceleratorEngine.DowngradeWithoutException = True";

	private static readonly object locker = new object();

	public static readonly RenderSurfaceSelector Instance = new RenderSurfaceSelector();

	/// <summary>
	/// Null until the first check; true forces the fallback and false the accelerated surface.
	/// </summary>
	private bool? temporaryUnsupported;
	private IAccessFlags gpuPolicy = new GpuCapabilities();
	private RenderSurfaceSelector() {}

	internal IAccessFlags GpuPolicy
	{
		get { return gpuPolicy; }
		set { gpuPolicy = value; }
	}

	internal bool? CachedFallback
	{
		get { return temporaryUnsupported; }
		set { temporaryUnsupported = value; }
	}

	/// <summary>
	/// Sets the render surface of the given chart control to the type chosen for it.
	/// <para/>
	/// If the engine is disabled on the control, the render surface is replaced with an instance of the fallback type.
	/// </summary>
	/// <param name="newSurface">A chart control, an owner of the render surface.</param>
	public void ConfigureRenderSurface(SciChartSurface newSurface)
	{
		// The fallback type is read up front because the disabled path also needs it.
		var fallbackType = VisualXcceleratorEngine.GetFallbackType(newSurface);
		var shouldDowngradeWhileAddingRaw = VisualXcceleratorEngine.GetIsEnabled(newSurface);
		// When the engine is disabled on the control, no GPU check runs and the fallback surface
		// is installed.
		if (!shouldDowngradeWhileAddingRaw)
		{
			EnsureRenderSurfaceType(newSurface, fallbackType);
			return;
		}

		var resultType = GetRenderSurfaceTypeImpl(true, VisualXcceleratorEngine.GetAvoidBlacklistedGpu(newSurface), VisualXcceleratorEngine.GetDowngradeWithoutException(newSurface), fallbackType);

		object renderSurface = newSurface.GetValue(SciChartSurface.RenderSurfaceProperty);
		Type renderSurfaceType = renderSurface != null ? renderSurface.GetType() : null;
		// A new surface is created only when the type differs, so an existing instance of the
		// right type is kept.
		if (renderSurfaceType != resultType)
		{
			newSurface.SetCurrentValue(SciChartSurface.RenderSurfaceProperty, Activator.CreateInstance(resultType) as IRenderSurface);
		}
	}

	/// <summary>
	/// Replaces the render surface of the given control with an instance of the given type if it is of another type,
	/// and disables the VisualXccelerator engine on the control.
	/// </summary>
	/// <param name="control">A chart control, an owner of the render surface.</param>
	/// <param name="type">The render surface type to use.</param>
	public void EnsureRenderSurfaceType(SciChartSurface control, Type type)
	{
		object renderSurface = control.GetValue(SciChartSurface.RenderSurfaceProperty);
		Type renderSurfaceType = renderSurface != null ? renderSurface.GetType() : null;
		if (renderSurfaceType != type)
		{
			control.SetCurrentValue(SciChartSurface.RenderSurfaceProperty, Activator.CreateInstance(type) as IRenderSurface);
			// Only runs when the surface was replaced; a matching surface leaves the enabled flag
			// alone.
			control.SetCurrentValue(VisualXcceleratorEngine.IsEnabledProperty, false);
		}
	}

	/// <summary>
	/// Marks the VisualXccelerator engine as unsupported, so that later requests use the fallback.
	/// </summary>
	public void MarkFallbackUsed()
	{
		lock (locker)
		{
			temporaryUnsupported = true;
		}
	}

	private Type GetRenderSurfaceTypeImpl(bool isEnabled, bool avoidBlacklistedGpu, bool downgradeWithoutException, Type fallbackType)
	{
		Type fallbackTypeInternal = typeof(VisualXcceleratorRenderSurface);
		// One shared lock covers both the cached result and the GPU checks, so concurrent callers
		// see one outcome.
		lock (locker)
		{
			ArgumentGuard.NotNull(fallbackType, StringResources.GetString(25281));
			ArgumentGuard.Assert(typeof(IRenderSurface).IsAssignableFrom(fallbackType), StringResources.GetString(25300));

			string message;

			if (!isEnabled)
			{
				return fallbackType;
			}

			// A cached verdict skips the GPU checks, but still decides whether to warn or throw,
			// per call.
			if (temporaryUnsupported.HasValue)
			{
				return temporaryUnsupported.Value
					? DowngradeIfNeeded(downgradeWithoutException, fallbackType, StringResources.GetString(25101))
					: fallbackTypeInternal;
			}
			message = StringResources.GetString(25416);

			try
			{
				if (avoidBlacklistedGpu)
				{
					if (gpuPolicy.CanRead)
					{
						// If this throws, the catch below caches true and throws again with the
						// same message.
						return DowngradeIfNeeded(downgradeWithoutException, fallbackType, message);
					}
				}

				message = StringResources.GetString(25101);
				if (gpuPolicy.CanWrite)
				{
					// Only a successful write check caches support as false.
					temporaryUnsupported = false;
					return fallbackTypeInternal;
				}

				throw new InvalidOperationException(message);
			}
			catch
			{
				temporaryUnsupported = true;
				return DowngradeIfNeeded(downgradeWithoutException, fallbackType, message);
			}
		}
	}

	private Type DowngradeIfNeeded(bool downgradeWithoutException, Type fallbackType, string message)
	{
		// With downgrade enabled, the fallback type is returned, with an optional trace warning;
		// otherwise the message is thrown.
		if (downgradeWithoutException)
		{
			if (VisualXcceleratorEngine.WriteWarningsToOutput)
			{
				Trace.WriteLine(message);
			}

			return fallbackType;
		}
		else
		{
			throw new Exception(message);
		}
	}
}
