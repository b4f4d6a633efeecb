// Stand-in for the Microsoft.Practices.Unity namespace (see UnityContainer.cs): the container
// calls and the constructor marker of the old releases under their old names, handed on to Unity 5.
using System;
using Unity.Resolution;

namespace Microsoft.Practices.Unity
{
    public static class UnityContainerExtensions
    {
        public static T Resolve<T>(this IUnityContainer container, params ResolverOverride[] overrides)
        {
            return global::Unity.UnityContainerExtensions.Resolve<T>(container, overrides);
        }

        public static IUnityContainer RegisterInstance<TInterface>(this IUnityContainer container, TInterface instance)
        {
            global::Unity.UnityContainerExtensions.RegisterInstance<TInterface>(container, instance);
            return container;
        }
    }

    /// <summary>
    /// Marks the constructor to build with. Unity 5 reads its own marker only; it chooses the
    /// longest constructor whose parameters it can resolve.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor)]
    public sealed class InjectionConstructorAttribute : Attribute
    {
    }
}
