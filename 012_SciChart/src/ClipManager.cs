/*
 * Observes renderable series changes and queues each added view model until the next refresh. On
 * refresh, every queued model has its cached pass-through clip flag set to true and the queue is
 * emptied. Removing a queued model sets its flag to false. A reset drops queued models without
 * touching their flags.
 */
using System.Collections.Generic;
using SciChart.Charting.Model.ChartSeries;

internal sealed class ClipManager : IRenderableSeriesObserver
{
    private readonly List<BaseRenderableSeriesViewModel> _cahedPassThroughClipMode = new List<BaseRenderableSeriesViewModel>();

    void IRenderableSeriesObserver.OnSeriesAdded(BaseRenderableSeriesViewModel viewModel)
    {
        // The Contains check stops a model added twice before a refresh from being queued twice.
        if (!_cahedPassThroughClipMode.Contains(viewModel))
        {
            _cahedPassThroughClipMode.Add(viewModel);
        }
    }

    void IRenderableSeriesObserver.OnSeriesRemoved(BaseRenderableSeriesViewModel viewModel)
    {
        if (_cahedPassThroughClipMode.Contains(viewModel))
        {
            _cahedPassThroughClipMode.Remove(viewModel);
            // Only models still queued get the flag set to false; a model already flushed by a
            // refresh is no longer in the list and keeps its flag.
            viewModel.SetPassThroughClipCached(false);
        }
    }

    void IRenderableSeriesObserver.OnSeriesRefreshed()
    {
        var viewModelsCount = _cahedPassThroughClipMode.Count;
        for (int i = 0; i < viewModelsCount; i++)
        {
            _cahedPassThroughClipMode[i].SetPassThroughClipCached(true);
        }
        // Clearing after the loop means each queued model is flagged once per refresh and is not
        // flagged again unless it is added again.
        _cahedPassThroughClipMode.Clear();
    }

    void IRenderableSeriesObserver.OnSeriesReset()
    {
        _cahedPassThroughClipMode.Clear();
    }

    internal int SeriesCount()
    {
        return _cahedPassThroughClipMode.Count;
    }
}
