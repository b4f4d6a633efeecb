/*
 * Draws one frame of a chart surface and reports, through a RendererErrorCode, why a frame was
 * skipped or which warnings came up. RenderLoop first runs VerifyIsReadyToRender, which calls
 * IsChartReadyToRender. If the chart passes, it auto-ranges the X axes, resamples every series
 * into a RenderPassInfo, auto-ranges the Y axes from that pass data, and then draws axes,
 * gridlines, series and annotations. The RenderPassInfo is shared by the later steps: its
 * per-series arrays all use the same index as the surface's RenderableSeries collection. If the
 * chart fails the check, the axes and the context are cleared instead.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using SciChart.Charting;
using SciChart.Charting.ChartModifiers;
using SciChart.Charting.Common.Extensions;
using SciChart.Charting.HistoryManagers;
using SciChart.Charting.Model;
using SciChart.Charting.Model.DataSeries;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Services;
using SciChart.Charting.StrategyManager;
using SciChart.Charting.Utility;
using SciChart.Charting.Visuals;
using SciChart.Charting.Visuals.Annotations;
using SciChart.Charting.Visuals.Axes;
using SciChart.Charting.Visuals.RenderableSeries;
using SciChart.Charting.Visuals.RenderableSeries.MarketProfileSeries;
using SciChart.Core.Extensions;
using SciChart.Core.Framework;
using SciChart.Core.Messaging;
using SciChart.Core.Utility;
using SciChart.Data.Model;
using SciChart.Data.Numerics;
using SciChart.Data.Numerics.PointResamplers;
using SciChart.Drawing.Common;
using TinyMessenger;

internal sealed class SciChartSurfaceRenderer : ISciChartRenderer
{
	private const string NewLine = "\r\n";

	/// <summary>
	/// The surface every frame is drawn for; VerifyIsReadyToRender also reads the viewport size
	/// from its render surface.
	/// </summary>
	private readonly SciChartSurface _surface;

	internal SciChartSurfaceRenderer(SciChartSurface surface)
	{
		_surface = surface;
	}

	/// <summary>
	/// Returns Success, a reason the frame was skipped, or a code that lists the warnings gathered
	/// during the pass.
	/// </summary>
	public RendererErrorCode RenderLoop(IRenderContext2D renderContext)
	{
		RendererErrorCode code;
		bool isReadyToRender = VerifyIsReadyToRender(_surface, renderContext, out code);
		if (isReadyToRender)
		{
			// Updates are suspended for the whole pass, so that range and property changes made
			// while drawing do not trigger renders of their own.
			using (IUpdateSuspender suspender = _surface.SuspendUpdates())
			{
				// Disposing the suspender at the end of the using block does not resume the
				// surface.
				suspender.ResumeTargetOnDispose = false;
				SciChartDebugLogger.Instance.WriteLine(StringResources.GetString(31098));
				SciChartDebugLogger.Instance.WriteLine(StringResources.GetString(32415), _surface.GetType().Name, renderContext.ViewportSize.Width, renderContext.ViewportSize.Height);
				_surface.OnArrangeSciChart();
				// X ranges are set before BuildRenderPassInfo, because it picks each series' index
				// range from its X axis' VisibleRange.
				AutoRangeXAxes(_surface);
				RenderPassInfo passInfo = BuildRenderPassInfo(_surface, renderContext.ViewportSize, VisualXcceleratorEngine.GetEnableImpossibleMode(_surface));
				// Y auto-ranging takes the pass info, so Y ranges are worked out from the
				// resampled points of the newly ranged X window.
				AutoRangeYAxes(_surface, passInfo);
				// The coordinate calculators are stored only after both auto-range steps, so they
				// match the final visible ranges.
				passInfo.StoreXAxisCoordinateCalculators(_surface.XAxes);
				passInfo.StoreYAxisCoordinateCalculators(_surface.YAxes);
				IStrategyManager strategyManager = _surface.Services.GetService<IStrategyManager>();
				passInfo.TransformationStrategy = strategyManager.GetTransformationStrategy();
				DrawAxes(_surface, renderContext);
				// With a WpfRenderContext2D only the axes are drawn. Clearing, gridlines, series
				// and annotations run for every other context. No render surface built here hands
				// out that context (SciChart.Drawing keeps its WpfRenderContext internal and makes
				// none), so every frame is drawn whole.
				{
					// A Vx context starts its frame before the clear, so the clear and the draw
					// calls below belong to this frame.
					if (renderContext is IVxRenderContext vxContext)
					{
						vxContext.BeginFrame();
					}
					renderContext.Clear();
					DrawGridLines(_surface, renderContext);
					DrawRenderableSeries(_surface, passInfo, renderContext);
					DoAnnotationsRenderFunc(_surface, passInfo, renderContext);
				}
				// Listeners are told after every layer has been drawn: first through the event
				// aggregator, then through the surface callback.
				_surface.Services.GetService<IEventAggregator>().Publish(new SciChartRenderedMessage(_surface, renderContext));
				_surface.OnSciChartRendered();
				// When warnings exist, the code is rebuilt as a header, the previous code, the
				// warnings and a closing string, joined by the resource separator.
				if (passInfo.Warnings.Any())
				{
					string separator = StringResources.GetString(32440);
					code = new RendererErrorCode(string.Concat(RendererErrorCodes.BecauseOneOrMoreWarningsOccurred?.ToString(), separator, code?.ToString(), separator, string.Join(separator, passInfo.Warnings), StringResources.GetString(32454)));
				}
				// Each frame that is drawn advances the zoom history counter, if the surface has a
				// zoom history manager.
				_surface.ZoomHistoryManager?.TryIncrementCounter();
			}
		}
		else
		{
			// The chart can't be drawn, so the axes and the context are cleared and no stale frame
			// stays on screen.
			AxisCollection xAxes = _surface.XAxes;
			if (xAxes != null)
			{
				xAxes.ForEachDo(delegate(IAxis axis)
				{
					axis.Clear();
				});
			}
			AxisCollection yAxes = _surface.YAxes;
			if (yAxes != null)
			{
				yAxes.ForEachDo(delegate(IAxis axis)
				{
					axis.Clear();
				});
			}
			IVxRenderContext vxContext = renderContext as IVxRenderContext;
			if (vxContext != null)
			{
				vxContext.BeginFrame();
			}
			if (renderContext != null)
			{
				renderContext.Clear();
			}
		}
		return code;
	}

	/// <summary>
	/// Checks run in order, and only the first failure is reported, with a resource suffix added.
	/// Only when all of them pass does IsChartReadyToRender decide the result and supply the
	/// message.
	/// </summary>
	private bool VerifyIsReadyToRender(ISciChartSurface surfaceToVerify, IRenderContext2D renderContext, out RendererErrorCode code)
	{
		bool result = true;
		string renderErrorMessage = string.Empty;
		if (((ISciChartSurfaceBase)surfaceToVerify).RenderSurface == null)
		{
			renderErrorMessage = renderErrorMessage + RendererErrorCodes.BecauseRenderSurfaceIsNull + StringResources.GetString(32451);
			result = false;
		}
		else if (renderContext == null)
		{
			renderErrorMessage = renderErrorMessage + RendererErrorCodes.BecauseRenderSurfaceIsInvalid + StringResources.GetString(32451);
			result = false;
		}
		else if (surfaceToVerify.ViewportManager == null)
		{
			renderErrorMessage = renderErrorMessage + RendererErrorCodes.BecauseViewportManagerIsNull + StringResources.GetString(32451);
			result = false;
		}
		else if (surfaceToVerify.XAxes == null || surfaceToVerify.YAxes == null)
		{
			renderErrorMessage = renderErrorMessage + RendererErrorCodes.BecauseXAxesOrYAxesIsNull + StringResources.GetString(32451);
			result = false;
		}
		else if (EnumerableExtensions.IsEmpty(surfaceToVerify.XAxes))
		{
			renderErrorMessage = renderErrorMessage + RendererErrorCodes.BecauseThereAreNoXAxes + StringResources.GetString(32451);
			result = false;
		}
		else if (EnumerableExtensions.IsEmpty(surfaceToVerify.YAxes))
		{
			renderErrorMessage = renderErrorMessage + RendererErrorCodes.BecauseThereAreNoYAxes + StringResources.GetString(32451);
			result = false;
		}
		else if (surfaceToVerify.XAxis is CategoryDateTimeAxis && surfaceToVerify.RenderableSeries.IsNullOrEmpty())
		{
			renderErrorMessage = renderErrorMessage + RendererErrorCodes.BecauseUsingCategoryDateTimeAxisAndNoRenderableSeries + StringResources.GetString(32451);
			result = false;
		}
		else
		{
			// The size is read from _surface's render surface, not from the surface that was
			// passed in.
			Size viewportSize = new Size(_surface.RenderSurface.ActualWidth, _surface.RenderSurface.ActualHeight);
			result = IsChartReadyToRender(_surface, viewportSize, out code);
			// The message here can be non-empty even when the result is true, because
			// IsChartReadyToRender reports some problems that do not block drawing.
			renderErrorMessage = code.Value;
		}
		// A blank message maps to the shared Success code; any other message becomes a new code.
		code = (string.IsNullOrWhiteSpace(renderErrorMessage) ? RendererErrorCodes.Success : new RendererErrorCode(renderErrorMessage));
		return result;
	}

	/// <summary>
	/// Unlike the checks above, this method gathers every problem it finds into one message. The
	/// return value depends only on the viewport size, the axis ranges and the tick providers. A
	/// chart with no series, no data series or a null render surface still returns true, with those
	/// reasons in the code.
	/// </summary>
	private bool IsChartReadyToRender(ISciChartSurface surfaceToVerify, Size viewportSizeToVerify, out RendererErrorCode code)
	{
		// Both sides must be at least 2 pixels. For example, a viewport of 1.5×300 fails and adds
		// the viewport-size reason.
		bool result = viewportSizeToVerify.Width >= 2.0 && viewportSizeToVerify.Height >= 2.0;
		// An axis counts as invalid only when it has no valid range and AutoRange is Never. An
		// axis that auto-ranges gets a range before it is drawn.
		bool areAnyAxesInvalid = surfaceToVerify.XAxes.Any((IAxis axis) => !axis.HasValidVisibleRange && axis.AutoRange == AutoRange.Never) || surfaceToVerify.YAxes.Any((IAxis axis) => !axis.HasValidVisibleRange && axis.AutoRange == AutoRange.Never);
		bool areAnyAxesMissingTickProvider = surfaceToVerify.XAxes.Any((IAxis axis) => axis.TickProvider == null) || surfaceToVerify.YAxes.Any((IAxis axis) => axis.TickProvider == null);
		bool hasRenderableSeries = !_surface.RenderableSeries.IsNullOrEmpty();
		bool hasDataSeries = hasRenderableSeries && _surface.RenderableSeries.Any((IRenderableSeries rs) => rs.DataSeries != null);
		bool renderSurfaceIsNotNull = ((ISciChartSurfaceBase)surfaceToVerify).RenderSurface != null;
		string renderErrorMessage = string.Empty;
		if (!result)
		{
			renderErrorMessage = renderErrorMessage + RendererErrorCodes.BecauseViewportSizeIsNotValid + StringResources.GetString(32460);
		}
		if (areAnyAxesInvalid)
		{
			renderErrorMessage = renderErrorMessage + RendererErrorCodes.BecauseVisibleRangeIsNullOrZeroOnOneOrMoreXOrYAxes + StringResources.GetString(32460);
		}
		if (areAnyAxesMissingTickProvider)
		{
			renderErrorMessage = renderErrorMessage + RendererErrorCodes.BecauseTickProviderIsNull + StringResources.GetString(32460);
		}
		if (!hasRenderableSeries)
		{
			renderErrorMessage = renderErrorMessage + RendererErrorCodes.BecauseThereAreNoRenderableSeries + StringResources.GetString(32460);
		}
		else if (!hasDataSeries)
		{
			renderErrorMessage = renderErrorMessage + RendererErrorCodes.BecauseThereAreNoDataSeries + StringResources.GetString(32460);
		}
		if (!renderSurfaceIsNotNull)
		{
			renderErrorMessage = renderErrorMessage + RendererErrorCodes.BecauseRenderSurfaceIsNull + StringResources.GetString(32460);
		}
		code = (string.IsNullOrWhiteSpace(renderErrorMessage) ? RendererErrorCodes.Success : new RendererErrorCode(renderErrorMessage));
		return result && !areAnyAxesInvalid && !areAnyAxesMissingTickProvider;
	}

	internal static void AutoRangeXAxes(ISciChartSurface sciChart)
	{
		// For each X axis, the viewport manager works out a new range while that axis' updates are
		// suspended, and the range is applied through TryAddZoomHistoryToSource.
		sciChart.XAxes.ForEachDo(delegate(IAxis axis)
		{
			using (IUpdateSuspender suspender = axis.SuspendUpdates())
			{
				suspender.ResumeTargetOnDispose = false;
				IRange range = sciChart.ViewportManager.CalculateNewXAxisRange(axis);
				TryAddZoomHistoryToSource(axis, range, sciChart.ZoomHistoryManager);
			}
		});
	}

	internal static void AutoRangeYAxes(ISciChartSurface sciChart, RenderPassInfo renderPassInfo)
	{
		// Does the same as AutoRangeXAxes for the Y axes, passing the pass info so the range can
		// follow the resampled data.
		sciChart.YAxes.ForEachDo(delegate(IAxis axis)
		{
			using (IUpdateSuspender suspender = axis.SuspendUpdates())
			{
				suspender.ResumeTargetOnDispose = false;
				IRange range = sciChart.ViewportManager.CalculateNewYAxisRange(axis, renderPassInfo);
				TryAddZoomHistoryToSource(axis, range, sciChart.ZoomHistoryManager);
			}
		});
	}

	/// <summary>
	/// Skips a new range that equals the current one or that the axis rejects as invalid. It pushes
	/// zoom history only if the VisibleRange actually differs from the old range after it is
	/// assigned.
	/// </summary>
	private static void TryAddZoomHistoryToSource(IAxis axis, IRange newRange, IZoomHistoryManager zoomHistoryManager)
	{
		IRange oldRange = axis.VisibleRange;
		if (newRange.Equals(oldRange))
		{
			return;
		}
		if (!axis.IsValidRange(newRange))
		{
			return;
		}
		axis.VisibleRange = newRange;
		// The range is read back after assigning it, so that nothing is pushed to history if the
		// axis keeps the old range.
		if (!axis.VisibleRange.Equals(oldRange) && zoomHistoryManager != null)
		{
			zoomHistoryManager.Push(new AxisKey(axis), newRange);
		}
	}

	/// <summary>
	/// Builds pass info with one slot for each series. Slot i holds series i together with its data
	/// series, point series, resampling hash and index range, so the drawing steps can look them up
	/// by the same index.
	/// </summary>
	internal static RenderPassInfo BuildRenderPassInfo(ISciChartSurface sciChart, Size viewportSize, bool enableImpossibleMode)
	{
		ObservableCollection<IRenderableSeries> renderableSeries = sciChart.RenderableSeries;
		int renderableSeriesCount = ((renderableSeries != null) ? renderableSeries.Count : 0);
		RenderPassInfo passInfo = new RenderPassInfo(renderableSeriesCount, viewportSize);
		IPointResamplerFactory pointResamplerFactory = sciChart.Services.GetService<IPointResamplerFactory>();
		// The point resampler factory is a required service, and the guard runs even when there
		// are no series.
		ArgumentGuard.NotNull(pointResamplerFactory, StringResources.GetString(32457));
		if (renderableSeries != null && renderableSeriesCount > 0)
		{
			for (int i = 0; i < renderableSeriesCount; i++)
			{
				IRenderableSeries rs = renderableSeries[i];
				RetrieveResampledSeriesD(sciChart.XAxes, rs, passInfo, pointResamplerFactory, enableImpossibleMode, out var dataSeries, out var indicesRange, out var pointSeries, out var resamplingHash);
				passInfo.DataSeries[i] = dataSeries;
				passInfo.PointSeries[i] = pointSeries;
				passInfo.ResamplingHashes[i] = resamplingHash;
				passInfo.RenderableSeries[i] = rs;
				passInfo.IndicesRanges[i] = indicesRange;
			}
		}
		return passInfo;
	}

	/// <summary>
	/// Fills the out values for one series. A series that is hidden or has no data gets no point
	/// series, a null index range and hash -1. A series whose index range is null or undefined gets
	/// no point series and hash -1.
	/// </summary>
	private static void RetrieveResampledSeriesD(AxisCollection xAxes, IRenderableSeries renderableSeries, RenderPassInfo passInfo, IPointResamplerFactory pointResamplerFactory, bool enableExperimentalResampling, out IDataSeries dataSeries, out IndexRange indicesRange, out IPointSeries pointSeries, out int resamplingHash)
	{
		ResamplingParams resamplingParams = default(ResamplingParams);
		indicesRange = null;
		pointSeries = null;
		dataSeries = renderableSeries.DataSeries;
		resamplingHash = -1;
		if (dataSeries == null || !renderableSeries.IsVisible)
		{
			return;
		}
		// The series' X axis is looked up by id, and the default axis is allowed when the id does
		// not match. The axis must accept the data series' X type.
		IAxis xAxis = xAxes.GetAxisById(renderableSeries.XAxisId, allowDefaultAxis: true);
		xAxis.AssertDataType(dataSeries.XType);
		IRange visibleRange = xAxis.VisibleRange;
		indicesRange = renderableSeries.GetIndicesRange(visibleRange);
		if (indicesRange == null || !indicesRange.IsDefined)
		{
			return;
		}
		// The resampling width is the pixel length of the X axis. For example, in an 800×600
		// viewport with a vertical X axis, ViewportWidth becomes 600.
		double maxWidth = ((!xAxis.IsHorizontalAxis) ? passInfo.ViewportSize.Height : passInfo.ViewportSize.Width);
		resamplingParams.ZeroLineY = renderableSeries.ZeroLineY;
		resamplingParams.ResamplingPrecision = (int)renderableSeries.ResamplingPrecision;
		resamplingParams.PointRange = indicesRange;
		resamplingParams.ViewportWidth = (int)maxWidth;
		resamplingParams.IsCategoryData = xAxis is ICategoryAxis;
		resamplingParams.IsXAxisAutoRanged = xAxis.AutoRange == AutoRange.Always;
		resamplingParams.VisibleRange = visibleRange;
		AxisCore axisCore = xAxis as AxisCore;
		resamplingParams.IsAnimationChange = (axisCore != null && axisCore.IsAnimating);
		resamplingParams.ResamplingMode = renderableSeries.ResamplingMode;
		resamplingParams.RenderableSeriesHash = renderableSeries.GetHashCode();
		resamplingParams.EnableExperimentalResampling = enableExperimentalResampling;
		ResamplingMode resamplingMode = renderableSeries.ResamplingMode;
		// Logarithmic X axes turn resampling off in both the parameters and the local mode, so the
		// hash below is computed for None.
		if (xAxis.IsLogarithmicAxis)
		{
			resamplingMode = ResamplingMode.None;
			resamplingParams.ResamplingMode = ResamplingMode.None;
		}
		object syncRoot = dataSeries.SyncRoot;
		bool lockTaken = false;
		try
		{
			// The data series' SyncRoot is held while the change count is read and the points are
			// built, so both come from the same state of the data.
			Monitor.Enter(syncRoot, ref lockTaken);
			int changeCount = dataSeries.ChangeCount;
			resamplingHash = ComputeResamplingHash(dataSeries, resamplingParams, resamplingMode, changeCount);
			IRenderPassData renderPassData = renderableSeries.CurrentRenderPassData;
			// Three cases: with no earlier pass data, the points are resampled fresh. If the hash
			// differs, they are resampled and the previous point series is passed to
			// ToPointSeries. If the hash is equal, the previous point series is reused unchanged.
			pointSeries = ((renderPassData == null) ? dataSeries.ToPointSeries(resamplingParams, resamplingMode, pointResamplerFactory, null) : ((renderPassData.ResamplingHash != resamplingHash) ? dataSeries.ToPointSeries(resamplingParams, resamplingMode, pointResamplerFactory, renderPassData.PointSeries) : renderPassData.PointSeries));
		}
		finally
		{
			if (lockTaken)
			{
				Monitor.Exit(syncRoot);
			}
		}
	}

	/// <summary>
	/// Mixes the parameters, the data series identity, the mode and the change count, multiplying
	/// by 397 before each XOR. Any edit to the data changes changeCount, and that makes the cached
	/// points stale. For example, parameter hash 1, series hash 2, mode hash 0 and count 5 give
	/// 399, then 158403, then 62885991 XOR 5 = 62885986.
	/// </summary>
	internal static int ComputeResamplingHash(IDataSeries dataSeries, ResamplingParams resamplingParams, ResamplingMode resamplingMode, int changeCount)
	{
		int hash = resamplingParams.GetHashCode();
		if (dataSeries != null)
		{
			hash = (hash * 397) ^ dataSeries.GetHashCode();
		}
		hash = (hash * 397) ^ resamplingMode.GetHashCode();
		return (hash * 397) ^ changeCount;
	}

	/// <summary>
	/// Each axis, X first and then Y, is validated and told a render pass has begun before it draws
	/// itself.
	/// </summary>
	internal static void DrawAxes(ISciChartSurface sciChart, IRenderContext2D renderContext)
	{
		sciChart.XAxes.ForEachDo(delegate(IAxis axis)
		{
			axis.ValidateAxis();
			axis.OnBeginRenderPass();
			((IDrawable)axis).OnDraw(renderContext, null);
		});
		sciChart.YAxes.ForEachDo(delegate(IAxis axis)
		{
			axis.ValidateAxis();
			axis.OnBeginRenderPass();
			((IDrawable)axis).OnDraw(renderContext, null);
		});
	}

	internal static void DrawGridLines(ISciChartSurface sciChart, IRenderContext2D renderContext)
	{
		sciChart.XAxes.ForEachDo(delegate(IAxis axis)
		{
			axis.DrawGridLinesAndBands(renderContext);
		});
		sciChart.YAxes.ForEachDo(delegate(IAxis axis)
		{
			axis.DrawGridLinesAndBands(renderContext);
		});
		// The layers are flushed after all gridlines and bands have been queued, before the series
		// are drawn.
		renderContext.Layers.Flush();
	}

	/// <summary>
	/// Points the series' XAxis again at the axis with its XAxisId when the XAxis is null or its Id
	/// doesn't match. It falls back to the default axis.
	/// </summary>
	private static void EnsureCoordinateCalculatorIsValid(IRenderableSeries renderableSeries, ISciChartSurface sciChart)
	{
		IAxis xAxis = renderableSeries.XAxis;
		if (xAxis != null && ((IAxisCore)renderableSeries.XAxis).Id == renderableSeries.XAxisId)
		{
			return;
		}
		renderableSeries.XAxis = sciChart.XAxes.GetAxisById(renderableSeries.XAxisId, allowDefaultAxis: true);
	}

	/// <summary>
	/// Does the same as the X version, for the series' YAxis and YAxisId.
	/// </summary>
	private static void EnsureCoordinateCalculatorIsValidY(IRenderableSeries renderableSeries, ISciChartSurface sciChart)
	{
		IAxis yAxis = renderableSeries.YAxis;
		if (yAxis != null && ((IAxisCore)renderableSeries.YAxis).Id == renderableSeries.YAxisId)
		{
			return;
		}
		renderableSeries.YAxis = sciChart.YAxes.GetAxisById(renderableSeries.YAxisId, allowDefaultAxis: true);
	}

	/// <summary>
	/// Unselected series are drawn in collection order as they are reached. Selected series are
	/// held back and drawn afterwards, so they land on top. Market profile helpers are collected
	/// once each and cleared after every series has been drawn.
	/// </summary>
	internal static void DrawRenderableSeries(ISciChartSurface sciChart, RenderPassInfo passInfo, IRenderContext2D renderContext)
	{
		IRenderableSeries[] renderableSeries = passInfo.RenderableSeries;
		if (renderableSeries == null)
		{
			return;
		}
		List<MarketProfileSeriesHelper> marketProfileSeriesHelpers = new List<MarketProfileSeriesHelper>();
		List<int> selectedRenderableSeries = new List<int>();
		for (int j = 0; j < passInfo.RenderableSeries.Length; j++)
		{
			IRenderableSeries rs = passInfo.RenderableSeries[j];
			// Null slots are skipped, so every step after this can use the series directly.
			if (rs == null)
			{
				continue;
			}
			EnsureCoordinateCalculatorIsValid(rs, sciChart);
			EnsureCoordinateCalculatorIsValidY(rs, sciChart);
			IMarketProfileRenderableSeries mRs;
			if ((mRs = rs as IMarketProfileRenderableSeries) != null)
			{
				MarketProfileSeriesHelper profileHelper = mRs.MarketProfileSeriesHelper;
				if (profileHelper != null)
				{
					// Several series can share one helper. It is listed only once for the final
					// clear, but it is updated for each series that uses it.
					if (!marketProfileSeriesHelpers.Contains(profileHelper))
					{
						marketProfileSeriesHelpers.Add(profileHelper);
					}
					profileHelper.UpdateProfile(passInfo.PointSeries[j], passInfo.DataSeries[j], rs.YAxis, rs.XAxis);
				}
			}
			if (rs.IsSelected)
			{
				selectedRenderableSeries.Add(j);
			}
			else
			{
				RenderTheRenderableSeries(passInfo, renderContext, j);
			}
		}
		foreach (int i in selectedRenderableSeries)
		{
			RenderTheRenderableSeries(passInfo, renderContext, i);
		}
		foreach (MarketProfileSeriesHelper helper in marketProfileSeriesHelpers)
		{
			helper.ClearDataSeries();
		}
	}

	/// <summary>
	/// Draws nothing when the pass has no calculator for the series' X or Y axis id. Otherwise it
	/// bundles the slot's index range, points, hash and calculators, with the transformation
	/// strategy, for the series' OnDraw.
	/// </summary>
	private static void RenderTheRenderableSeries(RenderPassInfo passInfo, IRenderContext2D renderContext, int index)
	{
		IRenderableSeries rendSeries = passInfo.RenderableSeries[index];
		if (!passInfo.YCoordinateCalculators.TryGetValue(rendSeries.YAxisId, out var yCalc))
		{
			return;
		}
		if (!passInfo.XCoordinateCalculators.TryGetValue(rendSeries.XAxisId, out var xCalc))
		{
			return;
		}
		// Native coordinate transformation is allowed only when both calculators support it.
		bool canTransformPointSeries = xCalc.CanSupportNativeCoordinateCalculation && yCalc.CanSupportNativeCoordinateCalculation;
		var renderPassData = new RenderPassData(passInfo.IndicesRanges[index], xCalc, yCalc, passInfo.PointSeries[index], passInfo.ResamplingHashes[index], passInfo.TransformationStrategy, canTransformPointSeries);
		rendSeries.OnDraw(renderContext, renderPassData);
	}

	/// <summary>
	/// Vertical slices are registered with the layers before the annotations are drawn. If the
	/// surface has no annotations drawing provider, the annotations are skipped.
	/// </summary>
	private void DoAnnotationsRenderFunc(SciChartSurface sciChart, RenderPassInfo passInfo, IRenderContext2D renderContext)
	{
		AddVerticalSlicesToAvailableLayers(sciChart);
		IAnnotationsDrawingProvider annotationSurface = sciChart.Services.GetService<IAnnotationsDrawingProvider>();
		annotationSurface?.DrawAnnotations(renderContext, passInfo);
	}

	/// <summary>
	/// Handles a VerticalSliceModifier that is set directly as the chart modifier, and any found
	/// among the children of a ModifierGroup.
	/// </summary>
	private static void AddVerticalSlicesToAvailableLayers(SciChartSurface sciChart)
	{
		ModifierGroup modifierGroup = sciChart?.ChartModifier as ModifierGroup;
		if (modifierGroup != null)
		{
			modifierGroup.ChildModifiers?.OfType<VerticalSliceModifier>().ForEachDo(delegate(VerticalSliceModifier modifier)
			{
				modifier.AddVerticalSliceToAvailableLayers();
			});
		}
		VerticalSliceModifier verticalSliceModifier = sciChart?.ChartModifier as VerticalSliceModifier;
		if (verticalSliceModifier != null)
		{
			verticalSliceModifier.AddVerticalSliceToAvailableLayers();
		}
	}
}
