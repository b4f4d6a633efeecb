/*
 * Draws a series' data labels in one of two ways. A PointDataLabelProvider gets the cached path:
 * each pass builds a LabelStyle snapshot of font, colour, axis state and provider settings. If the
 * snapshot matches the stored one and labels exist, the stored labels are drawn again. Otherwise
 * labels are regenerated, measured through a per-key size cache, positioned and filtered by
 * SkipMode, then drawn. Any other provider's labels are drawn directly every pass with no caching.
 * The visibility filtering keeps the keys of labels shown in the previous pass, so overlap
 * resolution prefers them on the next regeneration.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using SciChart.Charting.Numerics.CoordinateCalculators;
using SciChart.Charting.Visuals.RenderableSeries.DataLabelProviders;
using SciChart.Core.Extensions;
using SciChart.Drawing.Common;

namespace SciChart.Charting.Visuals.RenderableSeries.DrawingProviders
{
    /// <summary>
    /// Draws the data labels of a renderable series
    /// </summary>
    public partial class DataLabelsDrawingProvider : ISeriesDrawingProvider
    {
        /// <summary>
        /// Snapshot of everything that decides whether the stored labels can be reused; Equals
        /// compares all fields, while DiffersFrom compares only the fields that change measured
        /// text size.
        /// </summary>
        internal readonly struct LabelStyle : IEquatable<LabelStyle>
        {
            private LabelStyle(FontFamily fontFamily, float fontSize, FontWeight fontWeight, FontStyle fontStyle, Color foreground, int resamplingHash, int providerHash, int axesHash, int renderPassHash)
            {
                FontFamily = fontFamily;
                FontSize = fontSize;
                FontWeight = fontWeight;
                FontStyle = fontStyle;
                Foreground = foreground;
                ResamplingHash = resamplingHash;
                ProviderHash = providerHash;
                AxesHash = axesHash;
                RenderPassHash = renderPassHash;
            }

            /// <summary>
            /// Reads the series font settings and foreground, and reduces the provider and both
            /// coordinate calculators to integers, so one struct comparison detects any relevant
            /// change.
            /// </summary>
            public static LabelStyle Create(BaseRenderableSeries series, PointDataLabelProvider labelProvider, IRenderPassData renderPassData)
            {
                // A series without a font family falls back to DefaultFontFamily, so measuring and
                // drawing always get a non-null family.
                var fontFamily = series.FontFamily;
                if (fontFamily == null)
                    fontFamily = DefaultFontFamily;

                return new LabelStyle(
                    fontFamily,
                    (float) series.FontSize,
                    series.FontWeight,
                    series.FontStyle,
                    series.Foreground.ExtractColor(),
                    renderPassData.ResamplingHash,
                    ComputeRenderableSeriesHash(labelProvider),
                    ComputeSeriesHash(renderPassData),
                    labelProvider.GetLabelCapacity(renderPassData)
                );
            }

            public readonly FontFamily FontFamily;
            public readonly float FontSize;
            public readonly FontWeight FontWeight;
            public readonly FontStyle FontStyle;
            public readonly Color Foreground;
            public readonly int ResamplingHash;
            public readonly int ProviderHash;
            public readonly int AxesHash;
            /// <summary>
            /// Filled with the provider's GetLabelCapacity result rather than a hash, so a change
            /// in that capacity also counts as a style change.
            /// </summary>
            public readonly int RenderPassHash;

            /// <summary>
            /// Seeds with 17*31 = 527 and folds in the X then the Y calculator hash, so a change in
            /// the visible range, size or flip of either axis changes AxesHash and forces positions
            /// to be recomputed.
            /// </summary>
            private static int ComputeSeriesHash(IRenderPassData renderPassData)
            {
                var hashCode = 17 * 31 + ComputeCalculatorHash(renderPassData.XCoordinateCalculator);
                hashCode = hashCode * 31 + ComputeCalculatorHash(renderPassData.YCoordinateCalculator);
                return hashCode;
            }

            private static int ComputeCalculatorHash(ICoordinateCalculator<double> calculator)
            {
                // A calculator that is not a CoordinateCalculatorBase contributes 0, so changes to
                // such a calculator do not show up in this hash.
                var doubleCalc = calculator as CoordinateCalculatorBase;
                if (doubleCalc == null)
                    return 0;

                var hash = (doubleCalc.VisibleMin.GetHashCode() * 31);
                hash = (hash + doubleCalc.VisibleMax.GetHashCode()) * 31;
                hash = (hash + doubleCalc.Size.GetHashCode()) * 31;
                hash = (hash + doubleCalc.HasFlippedCoordinates.GetHashCode());
                return hash;
            }

            /// <summary>
            /// Compares only size, weight, style and family, the inputs to MeasureText; a colour or
            /// axis change alone keeps the text-size cache.
            /// </summary>
            public bool DiffersFrom(LabelStyle other)
            {
                if (FontSize != other.FontSize)
                    return true;
                
                if (FontWeight != other.FontWeight)
                    return true;

                if (FontStyle != other.FontStyle)
                    return true;

                return !Equals(FontFamily, other.FontFamily);
            }

            /// <summary>
            /// Every field must match for the stored labels to be redrawn without regeneration.
            /// </summary>
            public bool Equals(LabelStyle other)
            {
                return ResamplingHash == other.ResamplingHash
                    && ProviderHash == other.ProviderHash
                    && Foreground == other.Foreground
                    && FontSize == other.FontSize
                    && FontWeight == other.FontWeight
                    && FontStyle == other.FontStyle
                    && AxesHash == other.AxesHash
                    && RenderPassHash == other.RenderPassHash
                    && Equals(FontFamily, other.FontFamily);
            }

            /// <summary>
            /// Combines the same fields Equals compares, so equal styles give equal hashes.
            /// </summary>
            public override int GetHashCode()
            {
                var hash = 17;
                hash = 31 * hash + ResamplingHash;
                hash = 31 * hash + ProviderHash;
                hash = 31 * hash + AxesHash;
                hash = 31 * hash + RenderPassHash;
                hash = 31 * hash + Foreground.GetHashCode();
                hash = 31 * hash + FontSize.GetHashCode();
                hash = 31 * hash + FontWeight.GetHashCode();
                hash = 31 * hash + FontStyle.GetHashCode();
                hash = 31 * hash + (FontFamily?.GetHashCode() ?? 0);
                return hash;
            }
        }

        /// <summary>
        /// Pairs a measured size with the text it was measured for, so a cache entry is only reused
        /// when the key's text is unchanged.
        /// </summary>
        private readonly struct CachedLabelSize
        {
            public readonly string Text;
            public readonly Size MeasuredSize;

            public CachedLabelSize(string text, Size size)
            {
                Text = text;
                MeasuredSize = size;
            }
        }

        /// <summary>
        /// Font family used when the series has none, loaded from the string resources.
        /// </summary>
        private static readonly FontFamily DefaultFontFamily = new FontFamily(StringResources.GetString(7190));
        
        private readonly BaseRenderableSeries _series;
        /// <summary>
        /// Keys of labels left visible at the end of the last regeneration; FilterOverlappingLabels
        /// gives these labels priority next time.
        /// </summary>
        private readonly HashSet<int> _successfulVisibilityChecks = new HashSet<int>();
        /// <summary>
        /// Indices of labels accepted during the current overlap pass; each new candidate is tested
        /// against every entry here.
        /// </summary>
        private readonly HashSet<int> _labelsToHide = new HashSet<int>();
        /// <summary>
        /// Measured text sizes by label key, kept across regenerations and cleared only when the
        /// font changes or Clear runs.
        /// </summary>
        private readonly Dictionary<int, CachedLabelSize> _cachedTextSizes = new Dictionary<int, CachedLabelSize>();

        /// <summary>
        /// Number of valid entries at the front of _dataLabels; zero forces regeneration on the
        /// next pass even if the style is unchanged.
        /// </summary>
        private int _dataLabelsCount;
        private LabelStyle _constantProperties;
        /// <summary>
        /// Reusable buffer that only grows; entries past _dataLabelsCount are stale.
        /// </summary>
        private DataLabel[] _dataLabels = Array.Empty<DataLabel>();

        public DataLabelsDrawingProvider(BaseRenderableSeries series)
        {
            _series = series;
        }

        /// <summary>
        /// Executes on render surface at the beginning of render pass, before series redraw
        /// </summary>
        /// <param name="renderContext">Ready to use render context</param>
        public void OnBeginRenderPass(IRenderContext2D renderContext)
        {
        }

        /// <summary>
        /// Clears the cached data labels and measured text sizes
        /// </summary>
        /// <param name="releaseMemory">If true, the data labels buffer is released as well</param>
        public void Clear(bool releaseMemory = false)
        {
            // Resetting the count and the stored style makes the next OnDraw regenerate
            // everything; without releaseMemory the buffer is kept for reuse.
            _cachedTextSizes.Clear();
            _dataLabelsCount = 0;
            _successfulVisibilityChecks.Clear();
            _labelsToHide.Clear();
            _constantProperties = default(LabelStyle);

            if (releaseMemory)
            {
                _dataLabels = Array.Empty<DataLabel>();
            }
        }

        /// <summary>
        /// Executes on render surface before series redraw
        /// </summary>
        /// <param name="renderContext">Ready to use render context</param>
        /// <param name="renderPassData">The data of the current render pass</param>
        public void OnDraw(IRenderContext2D renderContext, IRenderPassData renderPassData)
        {
            // A series that does not implement IDataLabelProviderSeries, or has no provider, draws
            // no labels.
            if (!(_series is IDataLabelProviderSeries series))
                return;

            var dataLabelProvider = series.DataLabelProvider;
            if (dataLabelProvider == null)
                return;

            // Only PointDataLabelProvider takes the cached path; any other provider is asked for
            // fresh labels each pass.
            if (dataLabelProvider is PointDataLabelProvider labelProvider)
            {
                DrawBasicDataLabels(renderContext, renderPassData, labelProvider);
            }
            else
            {
                DrawCustomDataLabels(renderContext, renderPassData, dataLabelProvider);
            }
        }
        
        private void DrawBasicDataLabels(IRenderContext2D renderContext, IRenderPassData renderPassData, PointDataLabelProvider labelProvider)
        {
            var properties = LabelStyle.Create(_series, labelProvider, renderPassData);

            // On the first pass, and after Clear, the stored style is default(LabelStyle), so this
            // comparison reports a change.
            var isPropertiesChanged = !properties.Equals(_constantProperties);

            // Both conditions are needed: an unchanged style whose last generation produced no
            // labels still regenerates.
            if (!isPropertiesChanged && _dataLabelsCount > 0)
            {
                DrawLabels(renderContext, properties);
                return;
            }

            // Cached sizes stay valid across colour or axis changes and are dropped only when a
            // font property changed.
            if (properties.DiffersFrom(_constantProperties))
                _cachedTextSizes.Clear();

            // The style is stored before generation, so if no labels come back the count stays 0
            // and the next pass tries again.
            _constantProperties = properties;
            _dataLabelsCount = 0;
            // The provider receives the series foreground before generating, so the generated
            // labels carry the current colour.
            labelProvider.LabelColor = properties.Foreground;

            var labels = labelProvider.GenerateDataLabels(renderPassData);
            
            if (labels.Count == 0)
                return;

            var count = labels.Count;
            // Sized for the worst case where every generated label is kept.
            AdjustDataLabelsSize(count);
            for (int i = 0; i < count; i++)
            {
                var label = labels[i];

                // Labels with empty text are neither measured nor stored.
                if (string.IsNullOrEmpty(label.Text))
                    continue;

                // The size must be known before GetLabelPosition, which places the label from its
                // anchor point and size.
                label.Size = MeasureText(renderContext, properties, label.Key, label.Text);
                label.Position = labelProvider.GetLabelPosition(label.Key, label.AnchorPoint, label.Size, renderPassData);

                // ShouldDisplayLabel takes the label by ref and may change it; only accepted
                // labels are packed into _dataLabels, so the kept ones sit contiguously from index
                // 0.
                if (labelProvider.ShouldDisplayLabel(ref label, renderPassData))
                    _dataLabels[_dataLabelsCount++] = label;
            }

            // Visibility filtering runs once per regeneration; a cached redraw reuses the
            // IsVisible flags set here.
            AdjustDataLabelsFinalization(_dataLabelsCount, labelProvider);
            DrawLabels(renderContext, properties);
        }

        /// <summary>
        /// Uncached path: uses the series font each pass and draws each label at the position and
        /// colour its provider supplied.
        /// </summary>
        private void DrawCustomDataLabels(IRenderContext2D renderContext, IRenderPassData renderPassData, IDataLabelProvider dataLabelProvider)
        {
            var fontFamily = _series.FontFamily;
            if (fontFamily == null)
                fontFamily = DefaultFontFamily;

            var fontSize = (float) _series.FontSize;
            var fontWeight = _series.FontWeight;
            var fontStyle = _series.FontStyle;

            var labels = dataLabelProvider.GenerateDataLabels(renderPassData);
            // The empty check is what lets the do-while below read index 0 safely.
            if (labels == null || labels.Count == 0)
                return;
            
            var index = 0;
            do
            {
                var label = labels[index];

                // In a do-while, continue jumps to the while condition, so the index still
                // advances past a hidden or empty label.
                if (!label.IsVisible || string.IsNullOrEmpty(label.Text))
                    continue;
                
                renderContext.DrawText(label.Position, label.Text, fontSize, fontFamily, fontWeight, fontStyle, label.Color);
            }
            while(++index < labels.Count);
        }

        private void AdjustDataLabelsSize(int dataLabelsCount)
        {
            // A new array is made without copying old entries, which is fine because the caller
            // refills the buffer from index 0.
            if (_dataLabels.Length < dataLabelsCount)
                _dataLabels = new DataLabel[dataLabelsCount];
        }

        private Size MeasureText(IRenderContext2D renderContext, in LabelStyle constantProperties, int key, string text)
        {
            // A hit needs the same key and ordinally equal text; for example, key 3 cached with
            // "12.5" but now carrying "12.6" is measured again and the entry overwritten.
            if (_cachedTextSizes.TryGetValue(key, out var savedTextSize))
            {
                if (string.Equals(savedTextSize.Text, text, StringComparison.Ordinal))
                    return savedTextSize.MeasuredSize;
            }

            var textSize = renderContext.MeasureText(text, constantProperties.FontSize, constantProperties.FontFamily, constantProperties.FontWeight, constantProperties.FontStyle);
            // Stores the fresh measurement under the key, replacing any entry with older text.
            _cachedTextSizes[key] = new CachedLabelSize(text, textSize);
            return textSize;
        }

        /// <summary>
        /// Marks every kept label visible, hides some according to SkipMode, then records the
        /// visible keys for the next regeneration.
        /// </summary>
        private void AdjustDataLabelsFinalization(int dataLabelsCount, IDataLabelProvider dataLabelProvider)
        {
            var labelPadding = dataLabelProvider.LabelPadding;

            //for performance, assume all labels are visible and will only hide those that do not pass verifications
            for (int i = 0; i < dataLabelsCount; i++)
                _dataLabels[i].IsVisible = true;

            // Any SkipMode other than these two leaves all kept labels visible.
            switch (dataLabelProvider.SkipMode)
            {
                case DataLabelSkipMode.SkipIfOverlap:
                    FilterOverlappingLabels(dataLabelsCount, labelPadding);
                    break;
                case DataLabelSkipMode.SkipIfSame:
                    HideRepeatedLabels(dataLabelsCount);
                    break;
            }

            // Rebuilt after filtering, because FilterOverlappingLabels reads the previous pass's
            // set while it runs.
            _successfulVisibilityChecks.Clear();

            for (var i = 0; i < dataLabelsCount; i++)
            {
                if (_dataLabels[i].IsVisible)
                    _successfulVisibilityChecks.Add(_dataLabels[i].Key);
            }
        }

        /// <summary>
        /// Filters the list of labels by the SkipMode enum
        /// In the case of <see cref="DataLabelSkipMode.SkipIfOverlap"/>, it will prevent any overlap of the labels
        /// </summary>
        private void FilterOverlappingLabels(int labelCount, Thickness labelPadding)
        {
            // The first loop accepts labels that were visible last time, in index order; the
            // second gives newcomers a chance against the accepted set. With an empty previous
            // set, as on the first pass, the first loop hides everything and the second is a plain
            // greedy pass in index order.
            _labelsToHide.Clear();

            for (var i = 0; i < labelCount; i++)
            {
                if (!_dataLabels[i].IsVisible)
                    continue;

                HandleVisibilityOverlapFiltering(i, labelPadding);
            }

            // Example: labels A at index 0 and B at index 1 overlap and only B was visible before;
            // the first loop hides A and accepts B, and here A is re-enabled, overlaps B and is
            // hidden again, so B keeps its place.
            for (var i = 0; i < labelCount; i++)
            {
                HandleVisibilityPreviousCheckFiltering(i, labelPadding);
            }
        }

        /// <summary>
        /// First-phase decision for one label: a label not visible in the previous pass is hidden
        /// for now, a returning label that overlaps an accepted one is hidden, and any other label
        /// is accepted.
        /// </summary>
        private void HandleVisibilityOverlapFiltering(int labelIndex, Thickness labelPadding)
        {
            if (!_dataLabels[labelIndex].IsVisible)
                return;

            if (!_successfulVisibilityChecks.Contains(_dataLabels[labelIndex].Key))
                _dataLabels[labelIndex].IsVisible = false;
            else if (CheckOverlappingLabel(labelIndex, labelPadding))
                _dataLabels[labelIndex].IsVisible = false;
            else
                _labelsToHide.Add(labelIndex);
        }

        /// <summary>
        /// Second-phase decision: a label still visible was accepted already, and a returning label
        /// hidden for overlap stays hidden; only labels new to this pass are re-enabled and tested
        /// against the accepted set.
        /// </summary>
        private void HandleVisibilityPreviousCheckFiltering(int labelIndex, Thickness labelPadding)
        {
            if (_dataLabels[labelIndex].IsVisible)
                return;

            var dataLabelKey = _dataLabels[labelIndex].Key;

            if (_successfulVisibilityChecks.Contains(dataLabelKey))
                return;

            _dataLabels[labelIndex].IsVisible = true;

            if (CheckOverlappingLabel(labelIndex, labelPadding))
                _dataLabels[labelIndex].IsVisible = false;
            else
                _labelsToHide.Add(labelIndex);
        }

        /// <summary>
        /// Hides a label whose text equals that of the last label left visible, so in
        /// "1","1","2","1" the labels at indices 0, 2 and 3 stay visible.
        /// </summary>
        private void HideRepeatedLabels(int labelCount)
        {
            var previousLabelIndex = -1;

            for (var i = 0; i < labelCount; i++)
            {
                if (!_dataLabels[i].IsVisible)
                    continue;

                HandleRepeatedLabels(i, ref previousLabelIndex);
            }
        }

        /// <summary>
        /// The first visible label only becomes the reference; after that the reference moves only
        /// to labels with different text, so a run of equal texts shows only its first label.
        /// </summary>
        private void HandleRepeatedLabels(int labelIndex, ref int previousLabelIndex)
        {
            if (previousLabelIndex < 0)
            {
                previousLabelIndex = labelIndex;
                return;
            }

            //the same labels are omitted
            if (string.Equals(_dataLabels[labelIndex].Text, _dataLabels[previousLabelIndex].Text, StringComparison.Ordinal))
                _dataLabels[labelIndex].IsVisible = false;
            else
                previousLabelIndex = labelIndex;
        }

        /// <summary>
        /// Checks overlap between the current labels index with all other already visible labels,
        /// adding two padding values. For example: If Top and Bottom are equal to 5, labels overlap
        /// unless they are at least 10 pixels from each other in the Y axis.
        /// </summary>
        /// <param name="currentDataLabelIndex">index of the label to check</param>
        /// <param name="labelPadding">top, left, right and bottom</param>
        /// <returns>is overlap between other labels</returns>
        private bool CheckOverlappingLabel(int currentDataLabelIndex, Thickness labelPadding)
        {
            // Cost grows with the number of accepted labels, since each candidate is tested
            // against every one of them.
            var mainDataRect = GetLabelRect(ref _dataLabels[currentDataLabelIndex], labelPadding);
            
            foreach (var visibleLabelIndex in _labelsToHide)
            {
                var dataRect = GetLabelRect(ref _dataLabels[visibleLabelIndex], labelPadding);

                if (mainDataRect.IntersectsWith(dataRect))
                    return true;
            }

            return false;
        }


        /// <summary>
        /// Grows the label's box by the padding on each side, so a 40x12 label at (100, 50) with
        /// padding 5 on every side becomes a 50x22 rect at (95, 45).
        /// </summary>
        private static Rect GetLabelRect(ref DataLabel dataLabel, Thickness labelPadding)
        {
            var width = dataLabel.Size.Width + labelPadding.Left + labelPadding.Right;
            var height = dataLabel.Size.Height + labelPadding.Top + labelPadding.Bottom;

            // Negative padding can make the width or height negative; clamping to zero matters
            // because System.Windows.Rect rejects negative sizes.
            return new Rect(
                dataLabel.Position.X - labelPadding.Left,
                dataLabel.Position.Y - labelPadding.Top,
                Math.Max(0, width),
                Math.Max(0, height));
        }
        
        /// <summary>
        /// hash is not stable
        /// </summary>
        /// <returns>not stable 32-bit hash</returns>
        private static int ComputeRenderableSeriesHash(PointDataLabelProvider labelProvider)
        {
            // Combines every provider setting that affects generation or filtering into the value
            // stored as LabelStyle.ProviderHash; a change in any of them makes the next OnDraw
            // regenerate.
            var hash = 17;
            // Including InvalidationCount means any invalidation the provider counts forces
            // regeneration, even when no other setting changed.
            hash = 31 * hash + labelProvider.InvalidationCount;
            hash = 31 * hash + (int) labelProvider.LabelHorizontalAnchorPoint;
            hash = 31 * hash + (int) labelProvider.LabelVerticalAnchorPoint;
            hash = 31 * hash + (int) labelProvider.SkipMode;
            hash = 31 * hash + labelProvider.SkipNumber;
            hash = 31 * hash + labelProvider.PointCountThreshold;
            hash = 31 * hash + labelProvider.LabelPadding.GetHashCode();
            hash = 31 * hash + (labelProvider.LabelTextFormatting?.GetHashCode() ?? 0);

            // The subclass checks are independent, so a provider that is more than one of these
            // types adds each matching setting.
            if (labelProvider is BarDataLabelProvider barLabelProvider)
                hash = 31 * hash + (int) barLabelProvider.BarAnchorPoint;

            if (labelProvider is BandDataLabelProvider bandLabelProvider)
                hash = 31 * hash + (int) bandLabelProvider.LabelSource;

            if (labelProvider is StackedColumnDataLabelProvider stackedColumnLabelProvider)
                hash = 31 * hash + (stackedColumnLabelProvider.HideIfExceedsBounds ? 1 : 0);

            return hash;
        }

        /// <summary>
        /// Changes to the series font and foreground are detected when OnDraw compares a fresh
        /// LabelStyle with the stored one, so no notification handling is needed here.
        /// </summary>
        public void OnNotifySeriesPropertyChanged(string propertyName)
        {
            //do nothing
        }
    }
}
