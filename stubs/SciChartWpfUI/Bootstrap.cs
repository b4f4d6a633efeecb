// Stand-in for the bootstrapping part of the SciChart.Wpf.UI framework: it registers in the Unity
// container every type marked [ExportType] that the discovery service finds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Practices.Unity;
using Unity.Lifetime;

namespace SciChart.Wpf.UI.Bootstrap
{
    public enum CreateAs
    {
        /// <summary>One instance for the life of the application.</summary>
        Application,
        /// <summary>One instance for the life of the container.</summary>
        Singleton,
    }

    /// <summary>
    /// Registers the marked class in the container under the given type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ExportTypeAttribute : Attribute
    {
        public ExportTypeAttribute(Type type, CreateAs createAs)
        {
            Type = type;
            CreateAs = createAs;
        }

        public Type Type { get; private set; }
        public CreateAs CreateAs { get; private set; }
    }

    public interface IAttributedTypeDiscoveryService
    {
        IEnumerable<Type> DiscoverAttributedTypes<TAttribute>() where TAttribute : Attribute;
    }

    /// <summary>
    /// Finds the attributed types in the given assemblies.
    /// </summary>
    public class AttributedTypeDiscoveryService : IAttributedTypeDiscoveryService
    {
        private readonly Assembly[] _assemblies;

        public AttributedTypeDiscoveryService(params Assembly[] assemblies)
        {
            _assemblies = assemblies;
        }

        public IEnumerable<Type> DiscoverAttributedTypes<TAttribute>() where TAttribute : Attribute
        {
            return _assemblies.SelectMany(LoadableTypes).Where(t => t.IsDefined(typeof(TAttribute), false));
        }

        /// <summary>
        /// The assembly's types, less those whose base types' assemblies cannot be loaded.
        /// </summary>
        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }

    public class QuasaliaBootstrapper
    {
        private readonly IAttributedTypeDiscoveryService _attributedTypeDiscovery;

        /// <summary>
        /// The container of the running application, which builds the view models' traits.
        /// </summary>
        internal static IUnityContainer Current { get; private set; }

        public QuasaliaBootstrapper(IUnityContainer container, IAttributedTypeDiscoveryService attributedTypeDiscovery)
        {
            Container = container;
            _attributedTypeDiscovery = attributedTypeDiscovery;
            Current = container;
        }

        public IUnityContainer Container { get; private set; }

        public virtual void Initialize()
        {
            foreach (var type in _attributedTypeDiscovery.DiscoverAttributedTypes<ExportTypeAttribute>())
            {
                foreach (ExportTypeAttribute export in type.GetCustomAttributes(typeof(ExportTypeAttribute), false))
                {
                    global::Unity.UnityContainerExtensions.RegisterType(Container, export.Type, type, new ContainerControlledLifetimeManager());
                }
            }
        }
    }
}
