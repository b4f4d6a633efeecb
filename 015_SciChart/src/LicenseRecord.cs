/// <summary>
/// A sealed Profile whose overridden properties each read and write through separate
/// NativeInvoker.Invoke ids on this instance. Its equality operators are also forwarded, and its
/// static constructor's invocation runs before first use.
/// </summary>
public sealed class LicenseRecord : Profile
{
    static LicenseRecord()
    {
        NativeInvoker.Invoke(5598407, null, null);
    }
    public override Label2 PrimaryLabel
    {
        get => (Label2)NativeInvoker.Invoke(5598461, this, null);
        set => NativeInvoker.Invoke(5598997, this, new object[] { value });
    }
    public override Session Session
    {
        get => (Session)NativeInvoker.Invoke(5599063, this, null);
        set => NativeInvoker.Invoke(5599055, this, new object[] { value });
    }
    public override Session Backup
    {
        get => (Session)NativeInvoker.Invoke(5599153, this, null);
        set => NativeInvoker.Invoke(5599145, this, new object[] { value });
    }
    public override Description Details
    {
        get => (Description)NativeInvoker.Invoke(5599211, this, null);
        set => NativeInvoker.Invoke(5598723, this, new object[] { value });
    }
    public override Label2 SecondaryLabel
    {
        get => (Label2)NativeInvoker.Invoke(5598789, this, null);
        set => NativeInvoker.Invoke(5598845, this, new object[] { value });
    }
    public override NativeStringList Segment
    {
        get => (NativeStringList)NativeInvoker.Invoke(5598911, this, null);
        set => NativeInvoker.Invoke(5598935, this, new object[] { value });
    }
    public override Label2 Tag
    {
        get => (Label2)NativeInvoker.Invoke(5542169, this, null);
        set => NativeInvoker.Invoke(5542193, this, new object[] { value });
    }
    public void SetFeatures(string[] features)
    {
        NativeInvoker.Invoke(5542259, this, new object[] { features });
    }
    public static bool operator == (LicenseRecord left, LicenseRecord right)
    {
        return (bool)NativeInvoker.Invoke(5542297, null, new object[] { left, right });
    }
    public static bool operator !=(LicenseRecord left, LicenseRecord right)
    {
        return (bool)NativeInvoker.Invoke(5541918, null, new object[] { left, right });
    }
}
