namespace BBInterfaceNET.ProjectExplorer.Model
{
    /// <summary>
    /// Representation of a file
    /// </summary>
    public class FileNode : ProjectNodeBase
    {
    }
}
