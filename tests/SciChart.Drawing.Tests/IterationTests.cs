/*
 * Checks that Upper reports its upper side flag and no lower flag.
 */
using Xunit;

public class IterationTests
{
    [Fact]
    public void SideFlagsAreReadFromTheirOwnBits()
    {
        Assert.True(Iteration.HasUpper(Iteration.ElementKind.Upper));
        Assert.False(Iteration.HasLower(Iteration.ElementKind.Upper));
    }
}
