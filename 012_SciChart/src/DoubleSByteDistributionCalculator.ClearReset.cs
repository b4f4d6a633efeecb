// This partial class contains the functionality that deals with clearing and resetting.

internal sealed partial class DoubleSByteDistributionCalculator
{
    #region BaseDataDistributionCalculator-overrides

    /// <summary>
    /// Resets the X spacing and minimum spacing to their starting values after the base flags are
    /// cleared.
    /// </summary>
    public override void Clear()
    {
        base.Clear();

        _xSpacing = 1.0d;
        MinXSpacing = double.MaxValue;
    }

    #endregion
}
