/*
 * Static and instance members of a license base class, each forwarding to NativeInvoker.Invoke
 * with a fixed numeric id and casting what comes back. Static members pass null as the target,
 * instance members pass this, and each passes an argument array or null. The static constructor's
 * invocation runs before any static member is used or any instance is created, so Boot, IsLicensed
 * and the rest always follow it.
 */
using System.Reflection;

public abstract class LicenseBase
{
    private static string _licenseText;
    private static string _hostName;
    private static string _machineKey;
    private static bool _isLicensed;
    private static string _versionText;
    static LicenseBase()
    {
        NativeInvoker.Invoke(5538934, null, null);
    }
    /// <summary>
    /// Protected, so only derived classes can call Boot.
    /// </summary>
    protected static void Boot()
    {
        NativeInvoker.Invoke(5539747, null, null);
    }
    private static void LoadFiles()
    {
        NativeInvoker.Invoke(5539801, null, null);
    }
    private static void ValidateUsages()
    {
        NativeInvoker.Invoke(5540221, null, null);
    }
    private static string GetLibraryPath()
    {
        return (string)NativeInvoker.Invoke(5540243, null, null);
    }
    private static void CheckLicenseFile()
    {
        NativeInvoker.Invoke(5540233, null, null);
    }
    /// <summary>
    /// Unboxes to bool, so a null result throws a NullReferenceException instead of reading as
    /// unlicensed.
    /// </summary>
    public static bool IsLicensed()
    {
        return (bool)NativeInvoker.Invoke(5540691, null, null);
    }
    private static string GetAssemblyVersion(Assembly assembly)
    {
        return (string)NativeInvoker.Invoke(5540681, null, new object[] { assembly });
    }
    /// <summary>
    /// The getter and setter use separate ids, so a write and a later read are two independent
    /// invocations.
    /// </summary>
    public static string Edition
    {
        get { return (string)NativeInvoker.Invoke(5541237, null, null); }
        set { NativeInvoker.Invoke(5541224, null, new object[] { value }); }
    }
    public static string ProductId => (string)NativeInvoker.Invoke(5541338, null, null);
    internal static string GetMachineKey()
    {
        return (string)NativeInvoker.Invoke(5540957, null, null);
    }
    internal static void SetMachineKey(string key)
    {
        NativeInvoker.Invoke(5541052, null, new object[] { key });
    }
    internal static string GetHostName()
    {
        return (string)NativeInvoker.Invoke(5541689, null, null);
    }
    public static void SetHostName(string hostName)
    {
        NativeInvoker.Invoke(5541679, null, new object[] { hostName });
    }
    public static string GetStatusText()
    {
        return (string)NativeInvoker.Invoke(5541793, null, null);
    }
    /// <summary>
    /// Instance members pass this as the target, so their results can differ between instances,
    /// unlike the static members above.
    /// </summary>
    public bool IsTrial
    {
        get
        {
            return (bool)NativeInvoker.Invoke(5541844, this, null);
        }
    }
    public ResultObject License
    {
        get
        {
            return (ResultObject)NativeInvoker.Invoke(5541391, this, null);
        }
    }
    /// <summary>
    /// Passed through as returned; no range check is made here, so zero or negative values reach
    /// the caller unchanged.
    /// </summary>
    public int DaysRemaining => (int)NativeInvoker.Invoke(5541538, this, null);
    public ResultObject LookupLicense(string name)
    {
        return (ResultObject)NativeInvoker.Invoke(5541592, this, new object[] { name });
    }
    public bool IsExpired => (bool)NativeInvoker.Invoke(5550542, this, null);
    public string Owner => (string)NativeInvoker.Invoke(5550564, this, null);
    public string ContactName => (string)NativeInvoker.Invoke(5550106, this, null);
    /// <summary>
    /// The feature name is forwarded as given, with no trimming, case change or null check in this
    /// method.
    /// </summary>
    public bool HasFeature(string name)
    {
        return (bool)NativeInvoker.Invoke(5550128, this, new object[] { name });
    }
    public string GetFeatureList()
    {
        return (string)NativeInvoker.Invoke(5550155, this, null);
    }
    public int GetUsageCount()
    {
        return (int)NativeInvoker.Invoke(5550177, this, null);
    }
}
