// Stand-in for Prism's container abstraction (namespace Prism.Ioc) over the served Unity
// container: registrations as singletons, by factory, and of views for navigation by name.
using System;
using Unity;
using Unity.Lifetime;

namespace Prism.Ioc
{
    public interface IContainerProvider
    {
        object Resolve(Type type);

        object Resolve(Type type, string name);
    }

    public interface IContainerRegistry
    {
        IContainerRegistry RegisterSingleton(Type from, Type to);

        IContainerRegistry RegisterSingleton(Type type, Func<IContainerProvider, object> factoryMethod);

        IContainerRegistry Register(Type from, Type to, string name);
    }

    public interface IContainerExtension : IContainerProvider, IContainerRegistry
    {
    }

    public class UnityContainerExtension : IContainerExtension
    {
        public UnityContainerExtension(IUnityContainer container) => Instance = container;

        public IUnityContainer Instance { get; }

        /// <summary>
        /// Unity's resolution exceptions pass through unchanged here, while Prism 8's extension
        /// wraps them in ContainerResolutionException.
        /// </summary>
        public object Resolve(Type type) => Instance.Resolve(type);

        public object Resolve(Type type, string name) => Instance.Resolve(type, name);

        public IContainerRegistry RegisterSingleton(Type from, Type to)
        {
            Instance.RegisterType(from, to, null, new ContainerControlledLifetimeManager());
            return this;
        }

        public IContainerRegistry RegisterSingleton(Type type, Func<IContainerProvider, object> factoryMethod)
        {
            Instance.RegisterFactory(type, null, (c, t, n) => factoryMethod(this), new ContainerControlledLifetimeManager());
            return this;
        }

        public IContainerRegistry Register(Type from, Type to, string name)
        {
            Instance.RegisterType(from, to, name, null);
            return this;
        }
    }

    public static class ContainerExtensions
    {
        public static T Resolve<T>(this IContainerProvider provider) => (T)provider.Resolve(typeof(T));

        public static IContainerRegistry RegisterSingleton<T>(this IContainerRegistry registry) =>
            registry.RegisterSingleton(typeof(T), typeof(T));

        public static IContainerRegistry RegisterSingleton<TFrom, TTo>(this IContainerRegistry registry) where TTo : TFrom =>
            registry.RegisterSingleton(typeof(TFrom), typeof(TTo));

        public static IContainerRegistry RegisterSingleton<T>(this IContainerRegistry registry, Func<IContainerProvider, object> factoryMethod) =>
            registry.RegisterSingleton(typeof(T), factoryMethod);

        /// <summary>Registers a view under its name (or the given one) for region navigation.</summary>
        public static IContainerRegistry RegisterForNavigation<TView>(this IContainerRegistry registry, string name = null) =>
            registry.Register(typeof(object), typeof(TView), name ?? typeof(TView).Name);
    }
}
