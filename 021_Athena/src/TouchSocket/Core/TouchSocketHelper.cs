using System;
using System.CodeDom.Compiler;

namespace TouchSocket.Core
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    [GeneratedCode("TouchSocket.SourceGenerator", "3.1.5.0")]
    class GeneratorPackageAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    [GeneratedCode("TouchSocket.SourceGenerator", "3.1.5.0")]
    class PackageMemberAttribute : Attribute
    {
        public PackageBehavior Behavior { get; set; }

        public int Index { get; set; }

        public Type Converter { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    class FastSerializableAttribute : Attribute
    {
        public FastSerializableAttribute(Type type, TypeMode typeMode)
        {
            Type = type;
            TypeMode = typeMode;
        }

        public Type Type { get; }

        public FastSerializableAttribute(Type type) : this(type, TypeMode.Self)
        {
        }

        public TypeMode TypeMode { get; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    [GeneratedCode("TouchSocket.SourceGenerator", "3.1.5.0")]
    sealed class PluginRaiseAttribute : Attribute
    {
        public Type PluginType { get; }

        public PluginRaiseAttribute(Type pluginType)
        {
            PluginType = pluginType;
        }
    }
}
