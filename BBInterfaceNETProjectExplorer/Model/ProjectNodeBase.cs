/*
 * Models one node of the explorer tree, with a name, a parent link, an editing flag, a display
 * state and an ordered child list, and raises change notifications for data binding. Nodes link
 * upward through Parent, which GetPath follows to build a backslash-separated path. They link
 * downward through Children, which AddNode fills while keeping directories grouped before other
 * nodes.
 */
using System.Collections.ObjectModel;
using Microsoft.Practices.Prism.ViewModel;

namespace BBInterfaceNET.ProjectExplorer.Model
{
    public class ProjectNodeBase : NotificationObject
    {
        #region Fields

        private bool editing;
        private ObservableCollection<ProjectNodeBase> children;
        private string name;
        private ProjectNodeBase parent;
        private NodeState state;

        #endregion

        #region Constructors
        public ProjectNodeBase()
        {
            Children = new ObservableCollection<ProjectNodeBase>();
            // Assigns the field rather than the property, so no State change notification is
            // raised during construction.
            this.state = NodeState.Normal;
        }

        #endregion
        #region Properties
        public NodeState State
        {
            get
            {
                return state;
            }
            set
            {
                // The setters here store and notify only when the value actually changes, so
                // assigning the same value again raises no PropertyChanged.
                if (state != value)
                {
                    state = value;
                    RaisePropertyChanged(() => State);
                }
            }
        }
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (name != value)
                {
                    name = value;
                    RaisePropertyChanged(() => Name);
                }
            }
        }
        public ProjectNodeBase Parent
        {
            get
            {
                return parent;
            }
            set
            {
                if (parent != value)
                {
                    parent = value;
                    RaisePropertyChanged(() => Parent);
                }
            }
        }
        public bool Editing
        {
            get
            {
                return editing;
            }
            set
            {
                if (editing != value)
                {
                    editing = value;
                    RaisePropertyChanged(() => Editing);
                }
            }
        }
        public ObservableCollection<ProjectNodeBase> Children
        {
            get
            {
                return children;
            }
            private set
            {
                this.children = value;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Builds a absolute path string
        /// </summary>
        public string GetPath()
        {
            // Recursion stops at the node with no parent, which contributes an empty string and
            // never its own name. For root, then Src, then a.cs, the leaf yields \Src\a.cs.
            return parent != null ? parent.GetPath() + "\\" + this.name : "";
        }

        public void AddNode(ProjectNodeBase childToAdd)
        {
            childToAdd.Parent = this;
            // Parent is set before insertion. A new directory goes right after the last directory
            // already present: with children [dir, dir, file] the last index is 1, so it is
            // inserted at 2. With no directories it goes to index 0, and non-directories are
            // appended at the end.
            if (childToAdd is DirectoryNode)
            {
                int lastDirIndex = -1;
                for (int i = 0; i < Children.Count; i++)
                {
                    if (Children[i] is DirectoryNode)
                    {
                        lastDirIndex = i;
                    }
                }
                Children.Insert(lastDirIndex + 1, childToAdd);
            }
            else
            {
                Children.Add(childToAdd);
            }
        }
        #endregion
    }
}
