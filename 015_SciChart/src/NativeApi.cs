/// <summary>
/// Static gateway for license queries and operations: date and profile comparisons, handle binding,
/// product and account settings, activation calls that return int codes, and license and session
/// lookups. Nearly every member forwards its arguments to NativeInvoker.Invoke under a fixed id and
/// casts the result, with getters and setters of one property using different ids. ValidateKey
/// alone calls LicensingNative.Verify directly. It then checks LicensingNative's pending-exception
/// state, so an error from that call surfaces as a managed exception.
/// </summary>
public class NativeApi
{
    public static string GetHostId()
    {
        return (string)NativeInvoker.Invoke(5602391, null, null);
    }
    /// <summary>
    /// The date checks take two Dimensions values of the kind DateTimeExtensions.ToLicenseDate
    /// returns, and each check has its own invocation id.
    /// </summary>
    public static bool IsBeforeDate(Dimensions first, Dimensions second)
    {
        return (bool)NativeInvoker.Invoke(5602415, null, new object[] { first, second });
    }
    public static bool IsAfterDate(Dimensions first, Dimensions second)
    {
        return (bool)NativeInvoker.Invoke(5602497, null, new object[] { first, second });
    }
    public static bool IsSameDay(Dimensions first, Dimensions second)
    {
        return (bool)NativeInvoker.Invoke(5603123, null, new object[] { first, second });
    }
    public static bool IsInRange(Dimensions first, Dimensions second)
    {
        return (bool)NativeInvoker.Invoke(5603173, null, new object[] { first, second });
    }
    public static bool IsExpired(Dimensions first, Dimensions second)
    {
        return (bool)NativeInvoker.Invoke(5603287, null, new object[] { first, second });
    }
    public static bool IsValidDate(Dimensions first, Dimensions second)
    {
        return (bool)NativeInvoker.Invoke(5602825, null, new object[] { first, second });
    }
    /// <summary>
    /// Both Profile arguments, for example LicenseRecord instances, are forwarded unchanged, nulls
    /// included.
    /// </summary>
    public static bool IsSameLicense(Profile first, Profile second)
    {
        return (bool)NativeInvoker.Invoke(5602939, null, new object[] { first, second });
    }
    public static bool IsRenewable(Profile first, Profile second)
    {
        return (bool)NativeInvoker.Invoke(5602989, null, new object[] { first, second });
    }
    /// <summary>
    /// Bind and unbind take the same handle and profile pair; this class keeps no record of which
    /// pairs are bound.
    /// </summary>
    public static void BindObjectHandle(NativeObjectHandle handle, Profile profile)
    {
        NativeInvoker.Invoke(5595423, null, new object[] { handle, profile });
    }
    public static void UnbindObjectHandle(NativeObjectHandle handle, Profile profile)
    {
        NativeInvoker.Invoke(5595517, null, new object[] { handle, profile });
    }
    public static string ProductName
    {
        get { return (string)NativeInvoker.Invoke(5595139, null, null); }
        set { NativeInvoker.Invoke(5595611, null, new object[] { value }); }
    }
    public static string ProductVersion
    {
        get { return (string)NativeInvoker.Invoke(5595267, null, null); }
        set { NativeInvoker.Invoke(5595227, null, new object[] { value }); }
    }
    public static string CompanyName
    {
        get { return (string)NativeInvoker.Invoke(5595907, null, null); }
        set { NativeInvoker.Invoke(5595355, null, new object[] { value }); }
    }
    public static string ActivationKey
    {
        get { return (string)NativeInvoker.Invoke(5596035, null, null); }
        set { NativeInvoker.Invoke(5595995, null, new object[] { value }); }
    }
    public static string ServerUrl
    {
        get { return (string)NativeInvoker.Invoke(5595651, null, null); }
        set { NativeInvoker.Invoke(5596123, null, new object[] { value }); }
    }
    public static string UserName
    {
        get { return (string)NativeInvoker.Invoke(5595779, null, null); }
        set { NativeInvoker.Invoke(5595739, null, new object[] { value }); }
    }
    public static string MachineCode
    {
        get { return (string)NativeInvoker.Invoke(5596419, null, null); }
        set { NativeInvoker.Invoke(5595867, null, new object[] { value }); }
    }
    /// <summary>
    /// Read-only; unboxing to int means a null result would throw.
    /// </summary>
    public static int LicenseCount
    {
        get { return (int)NativeInvoker.Invoke(5596507, null, null); }
    }
    /// <summary>
    /// These compare NativeSession values, a separate type from the Session that LicenseConversions
    /// produces.
    /// </summary>
    public static bool IsSameFeature(NativeSession first, NativeSession second)
    {
        return (bool)NativeInvoker.Invoke(5596563, null, new object[] { first, second });
    }
    public static bool IsFeatureEnabled(NativeSession first, NativeSession second)
    {
        return (bool)NativeInvoker.Invoke(5596613, null, new object[] { first, second });
    }
    /// <summary>
    /// The activation, registration, revocation and transfer calls return a raw int code that this
    /// class does not interpret, so callers decide what counts as success.
    /// </summary>
    public static int ActivateOnline(string key, NativeRecordHandle record)
    {
        return (int)NativeInvoker.Invoke(5596215, null, new object[] { key, record });
    }
    /// <summary>
    /// Offline activation takes a NativeBufferHandle where the other key operations take a
    /// NativeRecordHandle.
    /// </summary>
    public static int ActivateOffline(string key, NativeBufferHandle buffer)
    {
        return (int)NativeInvoker.Invoke(5596256, null, new object[] { key, buffer });
    }
    public static int RegisterDevice(string key, NativeRecordHandle record)
    {
        return (int)NativeInvoker.Invoke(5596329, null, new object[] { key, record });
    }
    public static int RevokeLicense(string key, NativeRecordHandle record)
    {
        return (int)NativeInvoker.Invoke(5596946, null, new object[] { key, record });
    }
    public static int TransferLicense(string key, string target, NativeRecordHandle record)
    {
        return (int)NativeInvoker.Invoke(5597019, null, new object[] { key, target, record });
    }
    public static int ValidateKey(string key, string product, string host, out bool isValid)
    {
        // Bypasses NativeInvoker; both the result code and isValid come straight from Verify.
        int result = LicensingNative.Verify(key, product, host, out isValid);
        // Checked right after Verify so that any exception left pending by that call is thrown to
        // the caller instead of result and isValid being returned.
        if (LicensingNative.PendingExceptionState.IsPendingException)
        {
            throw LicensingNative.PendingExceptionState.TakePendingException();
        }
        return result;
    }
    /// <summary>
    /// Load, find, create and open each return an Options object built from a path, a name, or a
    /// name plus key.
    /// </summary>
    public static Options LoadLicense(string path)
    {
        return (Options)NativeInvoker.Invoke(5597064, null, new object[] { path });
    }
    public static Options FindLicense(string name)
    {
        return (Options)NativeInvoker.Invoke(5597135, null, new object[] { name });
    }
    public static Options CreateSession(string name)
    {
        return (Options)NativeInvoker.Invoke(5596726, null, new object[] { name });
    }
    public static Options OpenSession(string name, string key)
    {
        return (Options)NativeInvoker.Invoke(5596797, null, new object[] { name, key });
    }
    /// <summary>
    /// The read-only strings below are not cached here, so every read repeats its invocation.
    /// </summary>
    public static string ExpiryText
    {
        get { return (string)NativeInvoker.Invoke(5596840, null, null); }
    }
    public static string StatusText
    {
        get { return (string)NativeInvoker.Invoke(5596896, null, null); }
    }
    public static string ErrorMessage
    {
        get { return (string)NativeInvoker.Invoke(5597496, null, null); }
    }
    public static string VendorName
    {
        get { return (string)NativeInvoker.Invoke(5597552, null, null); }
    }
    public static string ContactEmail
    {
        get { return (string)NativeInvoker.Invoke(5597576, null, null); }
    }
    public static string SupportUrl
    {
        get { return (string)NativeInvoker.Invoke(5597632, null, null); }
    }
    public static string TrialText
    {
        get { return (string)NativeInvoker.Invoke(5597208, null, null); }
    }
    public static string EditionName
    {
        get { return (string)NativeInvoker.Invoke(5597264, null, null); }
    }
    public static string BuildNumber
    {
        get { return (string)NativeInvoker.Invoke(5597288, null, null); }
    }
    public static string ReleaseChannel
    {
        get { return (string)NativeInvoker.Invoke(5597344, null, null); }
    }
    public static string RegistryPath
    {
        get { return (string)NativeInvoker.Invoke(5597432, null, null); }
    }
}
