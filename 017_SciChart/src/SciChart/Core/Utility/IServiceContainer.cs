namespace SciChart.Core.Utility
{
    /// <summary>
    /// Services of a surface, looked up by the interface type they were registered under.
    /// </summary>
    public interface IServiceContainer
    {
        void RegisterService<T>(T instance);

        void DeRegisterService<T>();

        T GetService<T>();

        bool HasService<T>();
    }
}
