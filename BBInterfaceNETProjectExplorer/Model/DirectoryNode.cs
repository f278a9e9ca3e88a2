using Microsoft.Practices.Prism.ViewModel;

namespace BBInterfaceNET.ProjectExplorer.Model
{
    /// <summary>
    /// Representation of a folder
    /// </summary>
    public class DirectoryNode : ProjectNodeBase
    {
    }
}
