/*
 * Covers the free-surface series: how cylindroid and polar surfaces report ranges from their size,
 * offset and pushed displacement rows, which cell each displacement indexer writes, and what
 * suspending updates does to the rebuild flags of a series attached to a surface. A remoting proxy
 * stands in for the 3D surface so that suspension can take its lock.
 */
using System;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using SciChart.Charting3D;
using SciChart.Charting3D.Model;
using SciChart.Core.Extensions;
using SciChart.Data.Model;
using Xunit;

public class FreeSurfaceTests
{
    private static double[] MinMax(IRange range)
    {
        // Rounds to nine places so floating-point error in computed ranges does not break exact
        // comparisons.
        return new[] { Math.Round(range.Min.ToDouble(), 9), Math.Round(range.Max.ToDouble(), 9) };
    }

    [Fact]
    public void CylindroidRangesFollowItsSizeAndOffset()
    {
        // A and B set the X and Z half-widths and H the Y half-height, as the ranges below show.
        // OffsetY shifts only Y, so 10 moves it to 6 through 14.
        var series = new CylindroidDataSeries3D<double>(5, 3) { A = 2, B = 3, H = 4 };

        Assert.Equal(new[] { -2d, 2 }, MinMax(series.XRange));
        Assert.Equal(new[] { -3d, 3 }, MinMax(series.ZRange));
        Assert.Equal(new[] { -4d, 4 }, MinMax(series.YRange));

        series.OffsetY = 10;
        Assert.Equal(new[] { 6d, 14 }, MinMax(series.YRange));
    }

    [Fact]
    public void PushedDisplacementRowsRaiseThePolarSurface()
    {
        var series = new PolarDataSeries3D<double>(3, 2);
        var flat = MinMax(series.YRange);

        // A displacement of 5 raises the top of the Y range by exactly 5 over the flat surface. A
        // row whose length differs from the 3 columns throws ArgumentException.
        series.PushRow(new[] { 0d, 5, 0 });
        Assert.Equal(flat[1] + 5, MinMax(series.YRange)[1]);

        Assert.Throws<ArgumentException>(() => series.PushRow(new[] { 1d }));
    }

    [Fact]
    public void DisplacementIndexersAddressTheCellTheRendererReads()
    {
        var ellipsoid = new EllipsoidDataSeries3D<double>(3, 2);
        var cylindroid = new CylindroidDataSeries3D<double>(3, 2);
        var polar = new PolarDataSeries3D<double>(3, 2);

        // Each indexer takes the column first and the row second, and lands in InternalArray row
        // first.
        ellipsoid[2, 1] = 5;
        cylindroid[2, 1] = 6;
        polar[2, 1] = 7;

        Assert.Equal(5d, ellipsoid.InternalArray[1][2]);
        Assert.Equal(6d, cylindroid.InternalArray[1][2]);
        Assert.Equal(7d, polar.InternalArray[1][2]);
    }

    // A surface whose SyncRoot is a lock and whose other members do nothing, so a series
    // suspends through the surface path without the engine.
    private class SurfaceProxy : RealProxy
    {
        private readonly object _syncRoot = new object();

        public SurfaceProxy() : base(typeof(ISciChart3DSurface)) { }

        /// <summary>
        /// Answers get_SyncRoot with the lock object and every other call with null, so no surface
        /// work happens.
        /// </summary>
        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage) msg;
            return new ReturnMessage(call.MethodName == "get_SyncRoot" ? _syncRoot : null, null, 0, call.LogicalCallContext, call);
        }
    }

    [Fact]
    public void ResumingWithoutInvalidatingKeepsAPendingRebuild()
    {
        var series = new PolarDataSeries3D<double>(3, 2) { ParentSurface = (ISciChart3DSurface) new SurfaceProxy().GetTransparentProxy() };
        // A newly attached series starts with both the mesh and the heightmap marked for rebuild.
        Assert.True(series.IsMeshDirty && series.IsHeightmapDirty);

        // Resuming with both arguments false must leave the pending rebuild flags set.
        using (series.SuspendUpdates(false, false)) { }

        Assert.True(series.IsMeshDirty);
        Assert.True(series.IsHeightmapDirty);
    }
}
