using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.ViewModel;
using Microsoft.Practices.Prism.Commands;
using ExplorerInfrastructure;
using ExplorerInfrastructure.Events;
using BBInterfaceNET.ProjectExplorer.Model;
using Microsoft.Practices.Prism.Events;
using System.IO;
using System.Windows;
using BBInterfaceNET.ProjectExplorer.Commands;
using System.Xml.Linq;
using Microsoft.Win32;

namespace BBInterfaceNET.ProjectExplorer.ViewModels
{
    /// <summary>
    /// View model for the project tree. Every change is written both to disk and to the XML project
    /// file, whose path is always ProjectTree.Path combined with the root node's name. Changes that
    /// touch files are then announced through the item events.
    /// </summary>
    public class ExplorerViewModel : NotificationObject, IProjectExplorer
    {
        private IEventAggregator eventAggregator;
        private ProjectTree theTree;

        private DelegateCommand<ProjectNodeBase> addNewItem;
        private DelegateCommand<ProjectNodeBase> addExistingItem;
        private DelegateCommand<ProjectNodeBase> addDirectory;
        private DelegateCommand<ProjectNodeBase> openFile;
        private DelegateCommand<ProjectNodeBase> deleteCmd;
        private DelegateCommand<ProjectNodeBase> renameCmd;

        // events
        public event EventHandler<FileEventArgs> ItemCreated, ItemAdded, ItemOpened, ItemDeleted;
        public event EventHandler<FileRenamedEventArgs> ItemRenamed;
        public event EventHandler<FileEventArgs> ProjectClosed;

        /// <summary>
        /// Each local command is registered with the matching shared command in ExplorerCommands,
        /// so menu or toolbar bindings to those shared commands reach this instance.
        /// </summary>
        public ExplorerViewModel(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;

            // must register all commands
            addNewItem = new DelegateCommand<ProjectNodeBase>(OnAddNewItemCommand);
            ExplorerCommands.NewFileCommand.RegisterCommand(addNewItem);
            
            addExistingItem = new DelegateCommand<ProjectNodeBase>(OnAddExistingItemCommand);
            ExplorerCommands.ExistingFileCommand.RegisterCommand(addExistingItem);

            addDirectory = new DelegateCommand<ProjectNodeBase>(OnAddDirectoryCommand);
            ExplorerCommands.NewDirectoryCommand.RegisterCommand(addDirectory);

            openFile = new DelegateCommand<ProjectNodeBase>(OnOpenFile);
            ExplorerCommands.OpenFileCommand.RegisterCommand(openFile);

            deleteCmd = new DelegateCommand<ProjectNodeBase>(OnDeleteItem);
            ExplorerCommands.DeleteCommand.RegisterCommand(deleteCmd);

            renameCmd = new DelegateCommand<ProjectNodeBase>(OnRenameItem);
            ExplorerCommands.RenameCommand.RegisterCommand(renameCmd);
        }

        public ProjectTree ProjectTree
        {
            get { return theTree; }
            // Setting this raises the change notification that observers use to load or clear the
            // tree. Assigning the same tree again raises nothing.
            private set
            {
                if (theTree != value)
                {
                    theTree = value;
                    RaisePropertyChanged(() => ProjectTree);
                }
            }
        }

        /// <summary>
        /// The root node is named after the project file, so this returns the file name, extension
        /// included. It returns null when no project is open.
        /// </summary>
        public string ProjectName
        {
            get
            {
                if (ProjectTree == null)
                    return null;

                return ProjectTree.Nodes[0].Name;
            }
        }

        public string ProjectPath
        {
            get
            {
                if (ProjectTree == null)
                    return null;

                return ProjectTree.Path;
            }
        }

        public DelegateCommand<ProjectNodeBase> AddNewItemCommand
        {
            get { return addNewItem; }
        }

        public DelegateCommand<ProjectNodeBase> AddExistingItemCommand
        {
            get { return addExistingItem; }
        }

        public DelegateCommand<ProjectNodeBase> AddDirectoryCommand
        {
            get { return addDirectory; }
        }

        public DelegateCommand<ProjectNodeBase> DeleteCommand
        {
            get { return deleteCmd; }
        }

        public DelegateCommand<ProjectNodeBase> OpenFileCommand
        {
            get { return openFile; }
        }

        public DelegateCommand<ProjectNodeBase> RenameCommand
        {
            get { return renameCmd; }
        }

        /// <summary>
        /// Creates a uniquely named empty folder under a directory or the project root. Files
        /// cannot hold children, so file nodes are ignored.
        /// </summary>
        void OnAddDirectoryCommand(ProjectNodeBase currentNode)
        {
            if (currentNode == null || currentNode is FileNode)
                return;

            // we are adding the directory somewhere at this location
            string projDir = ProjectTree.Path;
            // The root node has no parent and maps to the project directory itself. Other nodes
            // map to their stored path, which starts with '\' and needs that backslash stripped
            // before combining.
            if(currentNode.Parent != null)
                projDir = Path.Combine(projDir, currentNode.GetPath().Substring(1));

            // Tries NewDirectory1, NewDirectory2 and so on until a name is free on disk. If
            // NewDirectory1 and NewDirectory2 exist, the result is NewDirectory3.
            int i = 1;
            string newDir = null;
            do
            {
                // get a unique default name
                newDir = "NewDirectory" + i;
                i++;
            } while (Directory.Exists(Path.Combine(projDir, newDir)));

            // add it to the node
            DirectoryNode dir = new DirectoryNode();
            dir.Name = newDir;
            currentNode.AddNode(dir);

            // add directory to disk
            string relPath = dir.GetPath();
            string fullPath = Path.Combine(theTree.Path, relPath.Substring(1));
            Directory.CreateDirectory(fullPath);

            // next update the xml file
            string projFile = Path.Combine(theTree.Path, theTree.Nodes[0].Name);
            XDocument xdoc = XDocument.Load(projFile);
            string dirDir = Path.GetDirectoryName(relPath);

            // A "folder" entry stands for an otherwise empty directory. Once something is added
            // inside it, the parent's own entry is dropped, because the child's path already
            // implies it.
            XElement prevEl = xdoc.Descendants("files").First().Descendants().Where(p => p.Attribute("name").Value.ToLower().Equals(dirDir.ToLower()))
                .SingleOrDefault();

            if (prevEl != null)
            {
                prevEl.Remove();
            }

            // The new folder is empty, so it gets its own entry to keep it across reloads.
            XElement folderEl = new XElement("folder");
            folderEl.SetAttributeValue("name", relPath);

            // add the xelement at the end of this directory
            xdoc.Descendants("files").First().Add(folderEl);

            // save it back to disk
            FileStream xStrm = File.Open(projFile, FileMode.OpenOrCreate, FileAccess.Write);
            // OpenOrCreate keeps the old bytes. Truncating first stops a shorter document from
            // leaving a tail of the previous XML behind.
            xStrm.SetLength(0);
            using (StreamWriter writer = new StreamWriter(xStrm))
            {
                xdoc.Save(writer);
            }
        }
       
        /// <summary>
        /// Same scheme as OnAddDirectoryCommand, but it creates an empty NewFileN.bbfx and raises
        /// ItemCreated with its full path.
        /// </summary>
        void OnAddNewItemCommand(ProjectNodeBase currentNode)
        {
            if (currentNode == null || currentNode is FileNode)
                return;

            // we are adding the file somewhere at this location
            // get the dirs we choose from
            string projDir = ProjectTree.Path;
            if(currentNode.Parent != null)
                projDir = Path.Combine(projDir, currentNode.GetPath().Substring(1));

            int i = 1;
            string newFile = null;
            do
            {
                // get a unique default file name
                newFile = "NewFile" + i + ".bbfx";
                i++;
            } while (File.Exists(Path.Combine(projDir, newFile)));

            // add it to the node
            FileNode node = new FileNode();
            node.Name = newFile;
            currentNode.AddNode(node);

            // create the file on disk
            string relPath = node.GetPath();
            string fullPath = Path.Combine(theTree.Path, relPath.Substring(1));
            // File.Create leaves a handle open. Disposing it at once lets the new file be opened
            // by whatever handles ItemCreated.
            using (File.Create(fullPath))
            {
            }
            
            // now update the xml file
            string projFile = Path.Combine(theTree.Path, theTree.Nodes[0].Name);
            XDocument xdoc = XDocument.Load(projFile);
            
            string fileDir = Path.GetDirectoryName(node.GetPath());
            XElement files = xdoc.Descendants("files").First();
            XElement prevEl = files.Descendants().Where(p => p.Attribute("name").Value.ToLower().Equals(fileDir.ToLower()))
                .SingleOrDefault();

            if (prevEl != null)
            {
                prevEl.Remove();
            }

            XElement fileEl = new XElement("file");
            fileEl.SetAttributeValue("name", node.GetPath());

            // add the xelement at the end of this directory
            files.Add(fileEl);

            // save it back to disk
            xdoc.Save(projFile);

            // raise event
            OnItemCreated(fullPath);
        }
        
        /// <summary>
        /// Copies user-chosen designer or image files into the selected directory and references
        /// them in the project file. Cancelling the dialog changes nothing.
        /// </summary>
        void OnAddExistingItemCommand(ProjectNodeBase currentNode)
        {
            if (currentNode == null || currentNode is FileNode)
                return;

            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Designer Files (*.bbfx)|*.bbfx|Image Files (*.bmp;*.jpg;*.jpeg;*.png)|*.bmp;*.jpg;*.jpeg;*.png";
            dialog.Multiselect = true;
            var result = dialog.ShowDialog();

            if (!result.HasValue || result.Value == false)
                return;

            string[] filenames = dialog.FileNames;
            string projFile = Path.Combine(ProjectTree.Path, ProjectTree.Nodes[0].Name);
            XDocument xdoc = XDocument.Load(projFile);
            string dirDir = currentNode.GetPath();

            // At the root there is no folder entry to replace, so the removal is only done for
            // subdirectories.
            if (currentNode.Parent != null)
            {
                // remove the previous element
                XElement prevEl = xdoc.Descendants("files").First().Descendants()
                    .Where(p => p.Attribute("name").Value.ToLower().Equals(dirDir.ToLower()))
                    .SingleOrDefault();

                if (prevEl != null)
                {
                    prevEl.Remove();
                }
            }

            // get the full path
            string projDir = ProjectTree.Path;
            if (currentNode.Parent != null)
                projDir = Path.Combine(projDir, dirDir.Substring(1));

            // list of files that have been created
            List<string> fileCreatedList = new List<string>();
            // There are three cases for each chosen file. If it is not yet in the target, it is
            // copied. If it is the very same file, it is only referenced. If a different file has
            // the same name, it replaces the old one after confirmation. In every case a reference
            // is added only if the project file does not already list that path.
            foreach (string fullPath in filenames)
            {
                string shortName = Path.GetFileName(fullPath);
                string fullRefPath = Path.Combine(projDir, shortName);

                // if the file doesnt exist
                if (!File.Exists(fullRefPath))
                {
                    // copy it
                    File.Copy(fullPath, fullRefPath);
                    bool fileMatchFound = false;

                    string relPath = Path.Combine(currentNode.GetPath(), Path.GetFileName(fullRefPath));
                    // Names in the project file always start with '\'. Combining the root path
                    // with a file name may not give one, so it is added here before the
                    // comparison.
                    if (!relPath.StartsWith("\\"))
                        relPath = "\\" + relPath;

                    fileMatchFound = (xdoc.Descendants("files").First().Descendants().Where(p => p.Attribute("name").Value.ToLower().Equals(relPath.ToLower()))
                        .Any());

                    if (!fileMatchFound)
                    {
                        // create a node for it
                        FileNode node = new FileNode();
                        node.Name = Path.GetFileName(fullPath);

                        currentNode.AddNode(node);

                        // update the proj file
                        string nodePath = node.GetPath();
                        XElement fileEl = new XElement("file", new XAttribute("name", nodePath));

                        XElement files = xdoc.Descendants("files").First();
                        files.Add(fileEl);

                        // add full path to the list of new files
                        fileCreatedList.Add(fullRefPath);
                    }
                    else
                    {
                        // dont do anything if file name already exists
                    }
                }
                else
                {
                    // check if its the same file
                    if (fullPath.ToLower().Equals(fullRefPath.ToLower()))
                    {
                        // update the reference in the projfile
                        string relPath = Path.Combine(currentNode.GetPath(), Path.GetFileName(fullRefPath));
                        if (!relPath.StartsWith("\\"))
                            relPath = "\\" + relPath;

                        bool fileMatchFound = (xdoc.Descendants("files").First().Descendants().Where(p => p.Attribute("name").Value.ToLower().Equals(relPath.ToLower()))
                            .Any());

                        if (!fileMatchFound)
                        {
                            // create a node for it
                            FileNode node = new FileNode();
                            node.Name = Path.GetFileName(fullPath);

                            currentNode.AddNode(node);

                            // update the proj file
                            string nodePath = node.GetPath();
                            XElement fileEl = new XElement("file", new XAttribute("name", nodePath));

                            XElement files = xdoc.Descendants("files").First();
                            files.Add(fileEl);

                            // add full path to the list of new files
                            fileCreatedList.Add(fullRefPath);
                        }
                    }
                    else if (!fullPath.ToLower().Equals(fullRefPath.ToLower()))
                    {
                        // ask for user confirmation to overwrite it
                        var answer = MessageBox.Show("Do you want to overwrite?", "File Exists", MessageBoxButton.YesNo);
                        if (answer == MessageBoxResult.No)
                        {
                            continue;
                        }

                        File.Delete(fullRefPath);
                        File.Copy(fullPath, fullRefPath);

                        // update the reference in the projfile
                        string relPath = Path.Combine(currentNode.GetPath(), Path.GetFileName(fullRefPath));
                        if (!relPath.StartsWith("\\"))
                            relPath = "\\" + relPath;

                        bool fileMatchFound = xdoc.Descendants("files").First().Descendants().Where(p => p.Attribute("name").Value.ToLower().Equals(relPath.ToLower()))
                            .Any();

                        if (!fileMatchFound)
                        {
                            // create a node for it
                            FileNode node = new FileNode();
                            node.Name = Path.GetFileName(fullPath);

                            currentNode.AddNode(node);

                            // update the proj file
                            string nodePath = node.GetPath();
                            XElement fileEl = new XElement("file", new XAttribute("name", nodePath));

                            XElement files = xdoc.Descendants("files").First();
                            files.Add(fileEl);

                            // add full path to the list of new files
                            fileCreatedList.Add(fullRefPath);
                        }
                    }
                }
            }

            // save it back to disk
            xdoc.Save(projFile);

            // raise event for each new file
            for (int i = 0; i < fileCreatedList.Count; i++)
                OnItemAdded(fileCreatedList[i]);
        }

        /// <summary>
        /// Deletes a file or directory, after confirmation, from disk, from the project file and
        /// from the tree. ItemDeleted is raised once for each file entry removed.
        /// </summary>
        void OnDeleteItem(ProjectNodeBase currentNode)
        {
            // must confirm delete operation; the project's root node cannot be deleted
            if (currentNode == null || currentNode.Parent == null)
                return;

            var result = MessageBox.Show("Do you want to delete this item?", "Delete", MessageBoxButton.YesNo);
            if (result != MessageBoxResult.Yes)
                return;

            // get the full path of the file
            string relPath = currentNode.GetPath().Substring(1);
            string projDir = Path.Combine(ProjectTree.Path, relPath);

            // first remove from disk
            if (currentNode is DirectoryNode && Directory.Exists(projDir))
                Directory.Delete(projDir, true);
            else if (File.Exists(projDir))
                File.Delete(projDir);

            // update xml file
            string fullProjPath = Path.Combine(ProjectTree.Path, ProjectTree.Nodes[0].Name);
            XElement projEl = XElement.Load(fullProjPath);
            // Matching by path removes the item's own entry and every entry below it, so a
            // deleted folder takes its contents with it, and no other entry that shares its name.
            var elList = projEl.Descendants("files").First().Descendants().Where(p => (p.Attribute("name").Value.ToLower() + "\\").
                StartsWith("\\" + relPath.ToLower() + "\\")).ToList();

            // list of files deleted from proj
            List<string> fileDeletedList = new List<string>();
            foreach (XElement el in elList)
            {
                string dir = el.Attribute("name").Value;
                string dirPath = Path.Combine(ProjectTree.Path, dir.Substring(1));   // remove the first '\'

                el.Remove();

                // add only files
                if (el.Name.LocalName.ToLower().Equals("file"))
                {
                    fileDeletedList.Add(dirPath);
                }
            }

            // check if parent has no current children
            ProjectNodeBase parent = currentNode.Parent;
            // If this was the parent's only child, the parent directory becomes empty. It gets a
            // folder entry back so it survives a reload. The project root never needs one.
            if (parent.Children.Count == 1 && !(parent is ProjectNode))
            {
                // update the elements in xml file
                XElement folderEl = new XElement("folder");
                folderEl.SetAttributeValue("name", parent.GetPath());

                // add the xelement at the end of this directory
                projEl.Element("files").Add(folderEl);
            }

            FileStream xStrm = File.Open(fullProjPath, FileMode.OpenOrCreate, FileAccess.Write);
            xStrm.SetLength(0);
            using (StreamWriter writer = new StreamWriter(xStrm))
            {
                projEl.Save(writer);
            }

            // The node is removed from the tree only after the project file is saved.
            currentNode.Parent.Children.Remove(currentNode);

            // raise events
            for (int i = 0; i < fileDeletedList.Count; i++)
                OnItemDeleted(fileDeletedList[i]);
        }

        void OnOpenFile(ProjectNodeBase currentNode)
        {
            string fullPath = Path.Combine(ProjectTree.Path, currentNode.GetPath().Substring(1));

            // raise event
            OnItemOpened(fullPath);
        }

        /// <summary>
        /// This only puts the node into edit mode. The name is applied later through RenameItem
        /// with the previous name. The project's root node, named after the project file, is not
        /// renamed.
        /// </summary>
        void OnRenameItem(ProjectNodeBase currentNode)
        {
            if (currentNode.Parent != null)
                currentNode.Editing = true;
        }

        /// <summary>
        /// Applies a name already typed into currentNode.Name. oldName is the name before editing.
        /// </summary>
        public void RenameItem(ProjectNodeBase currentNode, string oldName)
        {
            string ext = Path.GetExtension(currentNode.Name.ToLower());
            // A file name typed without an extension keeps the old one. For example, "logo"
            // renamed from "a.png" becomes "logo.png".
            if (currentNode is FileNode && string.IsNullOrEmpty(ext))
            {
                // append the old extension name
                string shortName = Path.GetFileNameWithoutExtension(currentNode.Name);
                string oldExt = Path.GetExtension(oldName);

                currentNode.Name = shortName + oldExt;
            }

            string newPath =  Path.Combine(ProjectTree.Path, currentNode.GetPath().Substring(1));
            if (currentNode is FileNode && File.Exists(newPath)
                || currentNode is DirectoryNode && Directory.Exists(newPath))
            {
                // check if its the same file with a different case
                if (currentNode.Name.ToLower().Equals(oldName.ToLower()))
                {
                    currentNode.Editing = false;
                    return;
                }

                MessageBox.Show("A file or folder with the specified name already exists on disk. Please choose another name.");
                currentNode.Name = oldName;
                return;
            }

            currentNode.Editing = false;

            // update xml file
            string newRelPath = currentNode.GetPath();
            // The old path is the new path with its last segment swapped for the old name. For
            // example, "\imgs\b.png" renamed from "a.png" gives "\imgs\a.png".
            string oldRelPath = newRelPath.Remove(newRelPath.LastIndexOf(currentNode.Name));
            oldRelPath = oldRelPath + oldName;

            string fullProjPath = Path.Combine(ProjectTree.Path, ProjectTree.Nodes[0].Name);
            XElement projEl = XElement.Load(fullProjPath);
            // The item's own entry and the entries below it; a sibling whose name only starts the
            // same is left alone.
            var elList = projEl.Element("files").Descendants().Where(p => (p.Attribute("name").Value.ToLower() + "\\").StartsWith(oldRelPath.ToLower() + "\\"));

            // list of files renamed
            List<Tuple<string, string>> fileRenamedList = new List<Tuple<string, string>>();
            foreach (XElement el in elList)
            {
                string dir = el.Attribute("name").Value;
                string newDir = dir;
                
                // replace the bit that has changed, with the new dir
                if (newDir.ToLower().StartsWith(oldRelPath.ToLower()))
                {
                    newDir = newDir.Substring(oldRelPath.Length);
                    newDir = newRelPath + newDir;
                }

                el.SetAttributeValue("name", newDir);

                // add only files
                if (el.Name.LocalName.Equals("file"))
                {
                    string newFile = Path.Combine(ProjectTree.Path, newDir.Substring(1));   // remove the first '\'
                    string oldFile = Path.Combine(ProjectTree.Path, dir.Substring(1));      // remove the first '\'

                    // The tuple holds (new, old). The events below pass Item2 first to match
                    // OnItemRenamed(oldPath, newPath).
                    Tuple<string, string> tup = new Tuple<string, string>(newFile, oldFile);
                    fileRenamedList.Add(tup);
                }
            }

            // update the xml in disk
            FileStream xStrm = File.Open(fullProjPath, FileMode.OpenOrCreate, FileAccess.Write);
            xStrm.SetLength(0);
            using (StreamWriter writer = new StreamWriter(xStrm))
            {
                projEl.Save(writer);
            }

            // finally rename the actual file or folder
            string oldFullPath = Path.Combine(ProjectTree.Path, oldRelPath.Substring(1));
            if (currentNode is DirectoryNode)
            {
                if (Directory.Exists(oldFullPath) && !Directory.Exists(newPath) && !oldFullPath.ToLower().Equals(newPath.ToLower()))
                {
                    Directory.Move(oldFullPath, newPath);
                }
            }
            else if (currentNode is FileNode)
            {
                if (File.Exists(oldFullPath) && !File.Exists(newPath) && !oldFullPath.ToLower().Equals(newPath.ToLower()))
                {
                    File.Move(oldFullPath, newPath);
                }
            }

            // raise events
            for (int i = 0; i < fileRenamedList.Count; i++ )
            {
                OnItemRenamed(fileRenamedList[i].Item2, fileRenamedList[i].Item1);
            }
        }

        /// <summary>
        /// Creates an empty project file with a "project" root, a "files" child and the given
        /// settings, then makes it the open project. Validation errors are thrown before the
        /// current project is closed, so a rejected request leaves it open.
        /// </summary>
        public void CreateNewProject(ProjectInfo info)
        {
            if (File.Exists(info.Path))
            {
                throw new Exception("A file with the specified name already exists at the specified location. Choose another.");
            }
            if (Path.GetExtension(info.Path).ToLower() != ".bbpx")
            {
                throw new Exception("Incorrect project file extension");
            }

            // close any opened project
            CloseProject();

            // get the project dir
            string dir = Path.GetDirectoryName(info.Path);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            // create an xml file, fill it in, then load in the projtree class
            XElement root = new XElement("project", new XElement("files"));
            root.SetAttributeValue("osVersion", info.OsVersion);
            root.SetAttributeValue("defaultFontSize", info.FontSize);
            root.SetAttributeValue("screenWidth", info.ScreenSize.Width);
            root.SetAttributeValue("screenHeight", info.ScreenSize.Height);

            XDocument doc = new XDocument(root);
            FileStream xStrm = File.Open(info.Path, FileMode.OpenOrCreate, FileAccess.Write);
            using (xStrm)
            {
                doc.Save(xStrm);
            }

            // prepare the new tree
            ProjectTree tree = new ProjectTree();

            // add the root node
            ProjectNode node = new ProjectNode();

            // file name is node name too
            node.Name = Path.GetFileName(info.Path);
            tree.Nodes.Add(node);

            // update the path
            tree.Path = dir;

            // notify observers that a new project has been loaded
            ProjectTree = tree;
        }

        public void CloseProject()
        {
            if (IsOpened() == false)
                return;

            string dir = ProjectTree.Path;
            string file = ProjectTree.Nodes[0].Name;

            ProjectTree = null;

            OnProjectClosed(Path.Combine(dir, file));
        }

        public bool IsOpened()
        {
            return !(ProjectTree == null);
        }

        /// <summary>
        /// Returns null, without closing the current project, if the file is missing or is not a
        /// .bbpx file. Otherwise it rebuilds the tree from the path entries in the project file.
        /// </summary>
        public ProjectInfo OpenProject(string projPath)
        {
            // check if file is accessible
            if (!File.Exists(projPath) || Path.GetExtension(projPath).ToLower() != ".bbpx")
                return null;

            // close the previous project
            CloseProject();

            // get the file
            string path = Path.GetDirectoryName(projPath);
            string file = Path.GetFileName(projPath);

            // prepare the new tree
            ProjectTree tree = new ProjectTree();

            // add the root node
            ProjectNode node = new ProjectNode();
            node.Name = file;

            // update the path
            tree.Path = path;

            // add proj node to tree
            tree.Nodes.Add(node);

            // notify observers that a tree will be loaded
            ProjectTree = tree;

            // The returned info is filled in only when a "project" element exists. Otherwise its
            // values are whatever GetInstance supplies.
            ProjectInfo info = ProjectInfo.GetInstance();

            try
            {
                // load the file into memory, then deserialize the file
                XDocument doc = XDocument.Load(projPath);
                
                // get the project element
                XElement projEl = doc.Descendants("project").SingleOrDefault();

                if (projEl != null)
                {
                    info.OsVersion = projEl.Attribute("osVersion").Value;
                    info.FontSize = (int)projEl.Attribute("defaultFontSize");
                    int scrWidth = (int)projEl.Attribute("screenWidth");
                    int scrHeight = (int)projEl.Attribute("screenHeight");
                    info.ScreenSize = new Size(scrWidth, scrHeight);
                    info.Path = projPath;
                }

                // get all folder or file items from the project
                var nameList = doc.Descendants("files").First().Descendants().Select(p => new { Name = p.Attribute("name").Value, IsDir = p.Name == "folder" })
                    .ToList();

                if (!nameList.Any())
                    return info;

                // take each folder / part and split it along backward slashes
                foreach (var item in nameList)
                {
                    // Each entry, such as "\a\b\c.bbfx", is split into "a", "b" and "c.bbfx".
                    // Every segment becomes a node at its depth, and only the last segment of a
                    // "file" entry becomes a FileNode.
                    string[] parts = item.Name.Split(new string[] { "\\" }, StringSplitOptions.RemoveEmptyEntries);

                    // loop through the parts adding each as a directory
                    for (int j = 0; j < parts.Length; j++)
                    {
                        if (j == 0)
                        {
                            // Matching is by name, ignoring case, so entries that share a prefix
                            // reuse the same directory node.
                            var root = ProjectTree.Nodes[0].Children.Where(p => p.Name.ToLower().Equals(parts[j].ToLower()));

                            // only add if this root dir doesnt already exist
                            if (!root.Any())
                            {
                                ProjectNodeBase childNode = null;
                                if (j == parts.Length - 1 && !item.IsDir)
                                {
                                    childNode = new FileNode();
                                    childNode.Name = parts[j];
                                }
                                else
                                {
                                    childNode = new DirectoryNode();
                                    childNode.Name = parts[j];
                                }

                                // this is a first level node so it directly
                                // connects to the base directory
                                ProjectTree.AddNode(ProjectTree.Nodes[0], childNode);
                            }
                        }
                        else
                        {
                            // previous node may have been created by the previous for loop
                            List<ProjectNodeBase> nodes = new List<ProjectNodeBase>();
                            ProjectTree.GetNodes(j, nodes);
                            // Matched by the whole path, so a same-named folder under another
                            // parent is a node of its own.
                            var dirs = nodes.Where(p => p.GetPath().ToLower().Equals(("\\" + string.Join("\\", parts, 0, j + 1)).ToLower()));

                            // only add if the current dir doesnt already exist
                            if (!dirs.Any())
                            {
                                var prevPart = "\\" + string.Join("\\", parts, 0, j);
                                nodes = new List<ProjectNodeBase>();
                                ProjectTree.GetNodes(j - 1, nodes);
                                // The parent is looked up by the path of the previous segments at
                                // depth j-1. It must already exist, because the loop adds segments in
                                // order.
                                ProjectNodeBase prev = nodes.Where(p => p.GetPath().ToLower().Equals(prevPart.ToLower())).First();

                                ProjectNodeBase childNode = null;
                                if (j == parts.Length - 1 && !item.IsDir)
                                {
                                    childNode = new FileNode();
                                    childNode.Name = parts[j];
                                }
                                else
                                {
                                    childNode = new DirectoryNode();
                                    childNode.Name = parts[j];
                                }

                                ProjectTree.AddNode(prev, childNode);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A failed load clears the tree, so observers never keep a half-built project.
                ProjectTree = null;
                throw e;
            }

            return info;
        }

        /// <summary>
        /// The raise helpers do nothing when no handler is attached.
        /// </summary>
        protected void OnItemCreated(string itemPath)
        {
            if (ItemCreated != null)
                ItemCreated(this, new FileEventArgs(itemPath));
        }

        protected void OnItemAdded(string itemPath)
        {
            if (ItemAdded != null)
                ItemAdded(this, new FileEventArgs(itemPath));
        }

        protected void OnItemOpened(string itemPath)
        {
            if (ItemOpened != null)
                ItemOpened(this, new FileEventArgs(itemPath));
        }

        protected void OnItemDeleted(string itemPath)
        {
            if (ItemDeleted != null)
                ItemDeleted(this, new FileEventArgs(itemPath));
        }

        protected void OnItemRenamed(string oldPath, string newPath)
        {
            if (ItemRenamed != null)
                ItemRenamed(this, new FileRenamedEventArgs(oldPath, newPath));
        }

        protected void OnProjectClosed(string projPath)
        {
            if (ProjectClosed != null)
                ProjectClosed(this, new FileEventArgs(projPath));
        }
    }
}
