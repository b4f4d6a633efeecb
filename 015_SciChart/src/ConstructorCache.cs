/*
 * Creates objects through a type's public parameterless constructor. A factory delegate is
 * compiled the first time a type is seen and reused on later calls. Each thread keeps its own
 * dictionary, so threads never share or lock a cache.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading;

internal static class ConstructorCache
{
    internal delegate object ObjectFactory();

    internal static ThreadLocal<Dictionary<Type, ObjectFactory>> ThreadCache = new ThreadLocal<Dictionary<Type, ObjectFactory>>(() => new Dictionary<Type, ObjectFactory>());

    public static T CreateCached<T>(Type someType)
    {
        ObjectFactory factory;
        if (ThreadCache.Value.TryGetValue(someType, out factory))
        {
            return (T)factory();
        }

        var expr = Expression.Lambda<ObjectFactory>(Expression.New(someType.GetConstructor(Type.EmptyTypes))).Compile();

        ThreadCache.Value.Add(someType, expr);

        return (T)expr();
    }
}
