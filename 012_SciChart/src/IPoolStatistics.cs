/*
 * A tick label pool contract: label count bounds, cache validity, and getting, transforming and
 * setting labels, plus disposal.
 */
using System;
using SciChart.Charting.Visuals.Axes.LabelProviders;

internal interface IPoolStatistics
{
    int MinLabelCount { get; }

    int MaxLabelCount { get; }

    bool IsLabelCacheValid { get; }

    DefaultTickLabel GetTickLabel();

    DefaultTickLabel TransformTickLabel(Func<DefaultTickLabel, DefaultTickLabel> transform);

    void SetTickLabel(DefaultTickLabel label);

    void Dispose();
}
