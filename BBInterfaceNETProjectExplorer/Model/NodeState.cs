namespace BBInterfaceNET.ProjectExplorer.Model
{
    /// <summary>
    /// State of a node in the project tree; new nodes start Normal.
    /// </summary>
    public enum NodeState
    {
        Normal
    }
}
