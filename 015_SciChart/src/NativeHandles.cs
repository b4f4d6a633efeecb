/*
 * Three handle classes share one shape: a HandleRef around a native pointer. The internal
 * constructor pairs the pointer with this wrapper, and the protected one stores IntPtr.Zero with
 * no wrapper; a static GetNativeHandle fetches the HandleRef through NativeInvoker. ValueBuilder
 * derives from NativeValue and routes building, appending and text work through NativeInvoker as
 * well.
 */
using System;
using System.Runtime.InteropServices;

public class NativeObjectHandle
{
    private HandleRef _handle;
    internal NativeObjectHandle(IntPtr pointer, bool ownsHandle)
    {
        // HandleRef keeps this wrapper reachable while a platform call that receives it is
        // running, so the wrapper cannot be collected mid-call.
        _handle = new HandleRef(this, pointer);
    }
    protected NativeObjectHandle()
    {
        // Derived classes start with an empty handle: a zero pointer and no wrapper object.
        _handle = new HandleRef(null, IntPtr.Zero);
    }
    /// <summary>
    /// Static and taking the handle as an argument, so it can be called with a null handle; the
    /// result then depends on the invocation.
    /// </summary>
    internal static HandleRef GetNativeHandle(NativeObjectHandle handle)
    {
        return (HandleRef)NativeInvoker.Invoke(5598000, null, new object[] { handle });
    }
}
public class NativeRecordHandle
{
    private HandleRef _handle;
    internal NativeRecordHandle(IntPtr pointer, bool ownsHandle)
    {
        _handle = new HandleRef(this, pointer);
    }
    protected NativeRecordHandle()
    {
        _handle = new HandleRef(null, IntPtr.Zero);
    }
    internal static HandleRef GetNativeHandle(NativeRecordHandle handle)
    {
        return (HandleRef)NativeInvoker.Invoke(5598025, null, new object[] { handle });
    }
}
public class NativeBufferHandle
{
    private HandleRef _handle;
    internal NativeBufferHandle(IntPtr pointer, bool ownsHandle)
    {
        _handle = new HandleRef(this, pointer);
    }
    protected NativeBufferHandle()
    {
        _handle = new HandleRef(null, IntPtr.Zero);
    }
    internal static HandleRef GetNativeHandle(NativeBufferHandle handle)
    {
        return (HandleRef)NativeInvoker.Invoke(5598082, null, new object[] { handle });
    }
}
public class ValueBuilder : NativeValue
{
    static ValueBuilder()
    {
        NativeInvoker.Invoke(5598171, null, null);
    }
    public ValueBuilder()
    {
    }
    private ValueBuilder(NativeValue other) : base(other)
    {
    }
    /// <summary>
    /// Builds a ValueBuilder from text through a static invocation rather than through the public
    /// constructor.
    /// </summary>
    public static ValueBuilder FromText2(string text)
    {
        return (ValueBuilder)NativeInvoker.Invoke(5598193, null, new object[] { text });
    }
    /// <summary>
    /// An instance call, so both this and other go to the invocation, which returns the resulting
    /// builder.
    /// </summary>
    public ValueBuilder Append(ValueBuilder other)
    {
        return (ValueBuilder)NativeInvoker.Invoke(5597768, this, new object[] { other });
    }
    public static string NormalizeText(string text)
    {
        return (string)NativeInvoker.Invoke(5597852, null, new object[] { text });
    }
    /// <summary>
    /// The text to work on is a parameter, not read from the builder, yet this is still passed as
    /// the target.
    /// </summary>
    public string ReplaceText(string text, string oldValue, string newValue)
    {
        return (string)NativeInvoker.Invoke(5598289, this, new object[] { text, oldValue, newValue });
    }
}
