/*
 * Thin reflection wrappers over Type; only ToTypeString adds logic, producing a name that
 * Type.GetType can resolve back.
 */
using System;
using System.Reflection;

namespace SciChart.Core.Extensions
{
    public static class TypeExtensions
    {
        public static string ToTypeString(this Type type)
        {
            var typeString = type.FullName;
            // A bare full name resolves only for types in the calling assembly or the core
            // library; otherwise the assembly-qualified name is returned.
            var isTypeCorrect = Type.GetType(typeString) != null;
            return isTypeCorrect ? typeString : type.AssemblyQualifiedName;
        }

        public static Assembly GetAssembly(this Type type)
        {
            return type.Assembly;
        }

        public static Type BaseType(this Type type)
        {
            return type.BaseType;
        }

        public static bool IsInterface(this Type type)
        {
            return type.IsInterface;
        }

        public static PropertyInfo GetPropertyByName(this Type type, string name)
        {
            return type.GetProperty(name);
        }
    }
}
