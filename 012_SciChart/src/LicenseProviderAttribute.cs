using System;

/// <summary>
/// Names the licence provider that checks the licence of the class it marks.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = true)]
public sealed class LicenseProviderAttribute : Attribute
{
    public LicenseProviderAttribute(Type providerType)
    {
        ProviderType = providerType;
    }

    public Type ProviderType { get; private set; }
}
