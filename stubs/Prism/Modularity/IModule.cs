// Stand-in for Prism 4 (Microsoft.Practices.Prism), which no registry here serves: only the
// members this project calls.
namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>
    /// A part of the application that the bootstrapper creates and initializes.
    /// </summary>
    public interface IModule
    {
        void Initialize();
    }
}
