/// <summary>
/// Two static classes of public string fields. Each class has a static constructor that makes one
/// argument-free NativeInvoker.Invoke call, and that call runs before the first access to any field
/// of its class.
/// </summary>
public static class SettingsStore
{
    public static string SettingOne;
    public static string SettingTwo;
    public static string SettingThree;
    public static string SettingFour;
    public static string SettingFive;
    public static string SettingSix;
    public static string SettingSeven;
    public static string SettingEight;
    /// <summary>
    /// Passes the string to NativeInvoker.Invoke and unboxes the result, so a null result would
    /// throw a NullReferenceException rather than read as false.
    /// </summary>
    public static bool IsBlank(this string value)
        => (bool)NativeInvoker.Invoke(5538653, null, new object[] { value });
    static SettingsStore()
    {
        NativeInvoker.Invoke(5538684, null, null);
    }
}
public static class ConfigStore
{
    public static string ConfigOne;
    public static string ConfigTwo;
    public static string ConfigThree;
    public static string ConfigFour;
    public static string ConfigFive;
    public static string ConfigSix;
    public static string ConfigSeven;
    static ConfigStore()
    {
        NativeInvoker.Invoke(5538533, null, null);
    }
}
