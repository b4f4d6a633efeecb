// Stand-in for the Microsoft.Practices.Unity namespace of the old Unity releases: the same
// container under the old names, handed on to the served Unity 5 (namespace Unity).
namespace Microsoft.Practices.Unity
{
    public interface IUnityContainer : global::Unity.IUnityContainer { }

    public class UnityContainer : global::Unity.UnityContainer, IUnityContainer
    {
        // Unity 5 resolves its own IUnityContainer to the container; so does this one under the old name.
        public UnityContainer()
        {
            global::Unity.UnityContainerExtensions.RegisterInstance<IUnityContainer>(this, this);
        }
    }
}
