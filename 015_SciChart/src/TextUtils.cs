/// <summary>
/// Static string helpers for encoding, decoding, hashing, combining and a three-string check. Each
/// passes its arguments to NativeInvoker.Invoke under a fixed id and casts the result, and the
/// static constructor's invocation runs before the first of them.
/// </summary>
public class TextUtils
{
    static TextUtils()
    {
        NativeInvoker.Invoke(5542019, null, null);
    }
    public static string EncodeText(string text)
    {
        return (string)NativeInvoker.Invoke(5542073, null, new object[] { text });
    }
    public static string DecodeText(string text)
    {
        return (string)NativeInvoker.Invoke(5542115, null, new object[] { text });
    }
    public static string ComputeHash(string text)
    {
        return (string)NativeInvoker.Invoke(5542701, null, new object[] { text });
    }
    public static string Combine(string text, string replacement)
    {
        return (string)NativeInvoker.Invoke(5542807, null, new object[] { text, replacement });
    }
    public static bool IsBetween(string hash, string name, string count)
    {
        return (bool)NativeInvoker.Invoke(5542853, null, new object[] { hash, name, count });
    }
}
