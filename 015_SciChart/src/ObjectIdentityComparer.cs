using System.Collections.Generic;
using System.Runtime.CompilerServices;

///<summary>
/// An Implementation of an <see cref="IEqualityComparer{T}"/> which checks for simple Reference Equality
///</summary>
internal sealed class ObjectIdentityComparer<T> : IEqualityComparer<T>
{
    #region Singleton Pattern

    internal static readonly ObjectIdentityComparer<T> Instance = new ObjectIdentityComparer<T>();

    private ObjectIdentityComparer() 
    {
        
    }

    #endregion

    #region IEqualityComparer<T> Members

    public bool Equals(T x, T y)
    {
        // The casts to object force a reference comparison and skip any == overload. Value types
        // are boxed separately, so two value-type arguments never compare equal.
        return (object)x == (object)y;
    }

    public int GetHashCode(T obj)
    {
        // RuntimeHelpers.GetHashCode ignores any GetHashCode override, so the hash agrees with
        // reference Equals.
        return (object)obj == null ? 0 : RuntimeHelpers.GetHashCode(obj);
    }

    #endregion
}
