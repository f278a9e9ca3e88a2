/*
 * Holds the explorer's top-level node collection plus a path string, and offers a level-based
 * collector and an insertion helper over nodes reachable from the first top-level node. GetNodes
 * walks recursively down from Nodes[0], and AddNode applies the same directory-first ordering as
 * ProjectNodeBase.AddNode on a given parent.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.ViewModel;

namespace BBInterfaceNET.ProjectExplorer.Model
{
    /// <summary>
    /// Representation of project tree in explorer
    /// </summary>
    public class ProjectTree
    {
        #region Fields
        private string path;

        private ObservableCollection<ProjectNodeBase> nodes;
        #endregion

        #region Constructors
        public ProjectTree()
        {
            Nodes = new ObservableCollection<ProjectNodeBase>();
        }

        #endregion

        #region Properties
        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                this.path = value;
            }
        }
        public ObservableCollection<ProjectNodeBase> Nodes
        {
            get
            {
                return nodes;
            }
            set
            {
                this.nodes = value;
            }
        }

        #endregion

        #region Methods

        public void GetNodes(int level, List<ProjectNodeBase> nodes)
        {
            // Level 0 yields the children of Nodes[0], level 1 yields their children, and so on,
            // and results are appended to the caller's list without clearing it. Nodes must hold
            // at least one element or the indexer throws. A negative level matches no depth, so
            // nothing is added.
            GetNodes(level, Nodes[0], nodes, 0);
        }
        
        private void GetNodes(int level, ProjectNodeBase parent,List<ProjectNodeBase> nodes, int currLvl)
        {
            if (level == currLvl)
            {
                nodes.AddRange(parent.Children);
            }
            else
            {
                for (int i = 0; i < parent.Children.Count; i++)
                {
                    GetNodes(level, parent.Children[i], nodes, currLvl+1);
                }
            }
        }
        
        public void AddNode(ProjectNodeBase parent, ProjectNodeBase childToAdd)
        {
            childToAdd.Parent = parent;
            // Directories are inserted just after the last existing directory child of parent, or
            // at index 0 if there is none; other nodes are appended.
            if (childToAdd is DirectoryNode)
            {
                int lastDirIndex = -1;
                for (int i = 0; i < parent.Children.Count; i++)
                {
                    if (parent.Children[i] is DirectoryNode)
                    {
                        lastDirIndex = i;
                    }
                }
                parent.Children.Insert(lastDirIndex + 1, childToAdd);
            }
            else
            {
                parent.Children.Add(childToAdd);
            }
        }
        #endregion
    }
}
