using Microsoft.Practices.Prism.ViewModel;

namespace BBInterfaceNET.ProjectExplorer.Model
{
    /// <summary>
    ///     Representation of the project.
    /// </summary>
    public class ProjectNode : ProjectNodeBase
    {
    }
}
