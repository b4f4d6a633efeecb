/*
 * A class-level attribute, at most one per class and inherited by subclasses, naming the target
 * type AttributeProcessor uses to pick a handler. TargetType is stored and read through
 * NativeInvoker.
 */
using System;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
public sealed class ProtectedTypeAttribute : Attribute
{
    private Type _targetType;
    public ProtectedTypeAttribute(Type targetType)
    {
        TargetType = targetType;
    }
    internal Type TargetType
    {
        get { return (Type)NativeInvoker.Invoke(5542413, this, null); }
        private set { NativeInvoker.Invoke(5542434, this, new object[] { value }); }
    }
}
