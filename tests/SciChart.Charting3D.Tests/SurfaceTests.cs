/*
 * Checks that the 3D render surface licence provider throws LicenseException on validation, and
 * that the entity id provider numbers ids from one and hands out released ids before new ones.
 */
using System.ComponentModel;
using SciChart.Charting3D;
using SciChart.Charting3D.Primitives;
using Xunit;

public class SurfaceTests
{
    [Fact]
    public void TheRenderSurfaceLicenceIsRefusedByTheLicenceLibrary()
    {
        Assert.Throws<LicenseException>(() => new SciChart3DRenderSurfaceLicenseProvider().Validate(null));
    }

    [Fact]
    public void SceneEntitiesGetIdsFromOneAndReleasedIdsAreHandedOutAgain()
    {
        var provider = new DefaultEntityIdProvider();

        Assert.Equal(1u, provider.GetEntityId());
        Assert.Equal(2u, provider.GetEntityId());
        // Releasing 1 makes it the next id handed out, after which the counter continues at 3.
        provider.ReleaseEntityId(1);
        Assert.Equal(1u, provider.GetEntityId());
        Assert.Equal(3u, provider.GetEntityId());
    }
}
