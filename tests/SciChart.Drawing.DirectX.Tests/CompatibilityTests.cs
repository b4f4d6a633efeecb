using SciChart.Drawing.DirectX.Context.D3D11;
using Xunit;

#pragma warning disable 618

public class CompatibilityTests
{
    [Fact]
    public void WithoutADirect3DDeviceDirectXIsNotSupported()
    {
        // No Direct3D 11 device can be made here: the probe's failure reads as no capable GPU.
        Assert.False(Direct3D11CompatibilityHelper.HasDirectX10CapableGpu);
        Assert.False(Direct3D11CompatibilityHelper.SupportsDirectX10);
    }
}
