using System;
using SciChart.Data.Model;

namespace SciChart.Data.Numerics.PointResamplers
{
    /// <summary>
    /// What the renderer knows about a series and its viewport when it asks for resampled points:
    /// the index and visible ranges, the viewport width, how the data is laid out, and the values
    /// of the last pass, which decide whether a pass can reuse the last result.
    /// </summary>
    public struct ResamplingParams
    {
        public ResamplingMode ResamplingMode { get; set; }

        public int ResamplingPrecision { get; set; }

        public IndexRange PointRange { get; set; }

        public IRange VisibleRange { get; set; }

        public int ViewportWidth { get; set; }

        public bool IsCategoryData { get; set; }

        public bool IsSortedData { get; set; }

        public bool IsEvenlySpacedData { get; set; }

        public bool ContainsNaN { get; set; }

        public IComparable YMin { get; set; }

        public IComparable YMax { get; set; }

        public double ZeroLineY { get; set; }

        public bool IsFifo { get; set; }

        public int FifoSize { get; set; }

        /// <summary>
        /// Physical index of the oldest point of a FIFO buffer.
        /// </summary>
        public int FifoStartIndex { get; set; }

        public bool IsXAxisAutoRanged { get; set; }

        public bool IsAnimationChange { get; set; }

        public bool EnableExperimentalResampling { get; set; }

        public int RenderableSeriesHash { get; set; }

        public int LastRenderableSeriesHash { get; set; }

        public IndexRange LastPointRange { get; set; }

        public IRange LastVisibleRange { get; set; }

        public int LastViewportWidth { get; set; }

        public int LastFifoSize { get; set; }

        public int LastFifoStartIndex { get; set; }
    }
}
