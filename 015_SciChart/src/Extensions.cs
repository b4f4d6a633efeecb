/*
 * Extension methods that convert between DateTime, int?, string and the license types Dimensions,
 * Session and Label2. Each passes its value to NativeInvoker.Invoke under a fixed id and casts the
 * returned object. GetAttributeOrDefault is the exception: it works in managed code through
 * reflection, and AttributeProcessor uses it to find ProtectedTypeAttribute.
 */
using System;
using System.Globalization;
using System.Linq;

public static class DateTimeExtensions
{
    public static Dimensions ToLicenseDate(this DateTime date)
    {
        return (Dimensions)NativeInvoker.Invoke(5550231, null, new object[] { date });
    }
}
public static class LicenseConversions
{
    public static int? ToNullableLevel(this Session session)
    {
        // The nullable cast lets a null result come back as a null level, where casts to value
        // types elsewhere would throw on null.
        return (int?)NativeInvoker.Invoke(5550289, null, new object[] { session });
    }
    public static Session ToLicenseLevel(this int? level)
    {
        return (Session)NativeInvoker.Invoke(5550852, null, new object[] { level });
    }
    public static string ToText(this Label2 label)
    {
        return (string)NativeInvoker.Invoke(5550925, null, new object[] { label });
    }
    public static Label2 ToLicenseTag(this string text)
    {
        return (Label2)NativeInvoker.Invoke(5550980, null, new object[] { text });
    }
}
internal static class StringCultureExtensions
{
    internal static string ToCultureCase(this string text, CultureInfo culture)
    {
        return (string)NativeInvoker.Invoke(5551064, null, new object[] { text, culture });
    }
}
internal static class TypeAttributeExtensions
{
    internal static T GetAttributeOrDefault<T>(this Type type, bool inherit) where T : Attribute
    {
        // Returns the first matching attribute, or null when there is none; with inherit true,
        // attributes on base classes count too.
        return type.GetCustomAttributes(typeof(T), inherit).FirstOrDefault() as T;
    }
}
