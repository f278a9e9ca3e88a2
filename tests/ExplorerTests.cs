/*
 * Drives a real ExplorerViewModel against a fresh temporary folder per test, checking the .bbpx
 * project file it writes, the node tree it builds and the files and folders it creates on disk.
 * xUnit builds a new instance for each test, so the constructor creates the folder and clears the
 * shared ProjectInfo, and Dispose clears it again and deletes the folder with everything in it.
 * The helpers create a project through CreateNewProject and read back the names listed in the
 * project file, which the tests compare with the tree and the disk.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using BBInterfaceNET.ProjectExplorer.Model;
using BBInterfaceNET.ProjectExplorer.ViewModels;
using ExplorerInfrastructure;
using Microsoft.Practices.Prism.Events;
using Xunit;

namespace BBInterfaceNET.Tests
{
    /// <summary>
    /// The project explorer's work on the project file and the folders on disk.
    /// </summary>
    public class ExplorerTests : IDisposable
    {
        /// <summary>
        /// A GUID in N format gives each test instance its own folder, so leftovers from another
        /// run cannot collide with it.
        /// </summary>
        private readonly string root = Path.Combine(Path.GetTempPath(), "explorer" + Guid.NewGuid().ToString("N"));
        private readonly ExplorerViewModel explorer = new ExplorerViewModel(new EventAggregator());

        public ExplorerTests()
        {
            Directory.CreateDirectory(root);
            // ProjectInfo hands out one shared instance through GetInstance, so it is cleared
            // before each test to drop settings left by the previous one.
            ProjectInfo.Clear();
        }

        public void Dispose()
        {
            ProjectInfo.Clear();
            // The recursive delete also removes the project file and every file or folder the
            // explorer created.
            Directory.Delete(root, true);
        }

        private string ProjectFile
        {
            get { return Path.Combine(root, "Demo.bbpx"); }
        }

        private void CreateProject()
        {
            // The settings go on the shared instance before CreateNewProject; the first test
            // expects them written as attributes of the project element.
            var info = ProjectInfo.GetInstance();
            info.Path = ProjectFile;
            info.OsVersion = "6.0";
            info.FontSize = 22;
            info.ScreenSize = new Size(480, 360);
            explorer.CreateNewProject(info);
        }

        private List<string> Entries(string kind)
        {
            // Returns the name attribute of each child of the files element with the given element
            // name, file or folder, in document order; loading from disk each time shows what was
            // saved rather than what is held in memory.
            return XElement.Load(ProjectFile).Element("files").Elements(kind).Select(p => p.Attribute("name").Value).ToList();
        }

        [Fact]
        public void CreatingAProjectWritesItsSettingsAndOpensIt()
        {
            CreateProject();

            XElement project = XElement.Load(ProjectFile);
            Assert.Equal("6.0", (string)project.Attribute("osVersion"));
            Assert.Equal(22, (int)project.Attribute("defaultFontSize"));
            Assert.Equal(480, (int)project.Attribute("screenWidth"));
            Assert.Equal(360, (int)project.Attribute("screenHeight"));
            Assert.NotNull(project.Element("files"));
            Assert.True(explorer.IsOpened());
            Assert.Equal(root, explorer.ProjectPath);
            Assert.Equal("Demo.bbpx", explorer.ProjectName);
        }

        [Fact]
        public void OpeningAProjectBuildsTheNestedTree()
        {
            // Paths in the project file start with a backslash and are relative to the project
            // folder; the list mixes designer files at several depths, a PNG and a folder entry
            // with no files.
            new XElement("project",
                new XAttribute("osVersion", "7.0"), new XAttribute("defaultFontSize", 27),
                new XAttribute("screenWidth", 640), new XAttribute("screenHeight", 480),
                new XElement("files",
                    new XElement("file", new XAttribute("name", "\\f.bbfx")),
                    new XElement("file", new XAttribute("name", "\\a\\b\\c.bbfx")),
                    new XElement("file", new XAttribute("name", "\\a\\d.png")),
                    new XElement("file", new XAttribute("name", "\\g\\b\\h.bbfx")),
                    new XElement("folder", new XAttribute("name", "\\e")))).Save(ProjectFile);

            ProjectInfo info = explorer.OpenProject(ProjectFile);

            Assert.Equal("7.0", info.OsVersion);
            Assert.Equal(new Size(640, 480), info.ScreenSize);
            var top = explorer.ProjectTree.Nodes[0].Children;
            // The expected order puts the three directories first, a and g made from file paths
            // and e from the folder entry, and the one top-level file last.
            Assert.Equal(new[] { "a", "g", "e", "f.bbfx" }, top.Select(p => p.Name));
            Assert.IsType<DirectoryNode>(top[2]);
            Assert.IsType<FileNode>(top[3]);
            Assert.Equal(new[] { "b", "d.png" }, top[0].Children.Select(p => p.Name));
            // c.bbfx is the only child of b, and its GetPath is expected to rebuild the full
            // backslash path from the root.
            ProjectNodeBase c = top[0].Children[0].Children.Single();
            Assert.IsType<FileNode>(c);
            Assert.Equal("\\a\\b\\c.bbfx", c.GetPath());
            // A folder named like one under another parent is a folder of its own.
            Assert.Equal("\\g\\b\\h.bbfx", top[1].Children.Single().Children.Single().GetPath());
        }

        [Fact]
        public void OpeningAMissingOrForeignFileKeepsTheCurrentProject()
        {
            CreateProject();
            // An existing empty text file, so a foreign file is tested apart from a missing one.
            File.WriteAllText(Path.Combine(root, "other.txt"), "");

            // OpenProject gives null for both, and the explorer must still name the project
            // created first.
            Assert.Null(explorer.OpenProject(Path.Combine(root, "other.txt")));
            Assert.Null(explorer.OpenProject(Path.Combine(root, "missing.bbpx")));
            Assert.Equal("Demo.bbpx", explorer.ProjectName);
        }

        [Fact]
        public void AddNewItemCreatesTheNextFreeFileAndListsIt()
        {
            CreateProject();
            var created = new List<string>();
            // ItemCreated is expected to report the full disk path of each new file, not the
            // project-relative path stored in the project file.
            explorer.ItemCreated += (s, e) => created.Add(e.FilePath);
            ProjectNodeBase projectNode = explorer.ProjectTree.Nodes[0];

            // Run twice on the project node: the expected names NewFile1 and NewFile2 show the
            // number counting up from 1 to the next free name.
            explorer.AddNewItemCommand.Execute(projectNode);
            explorer.AddNewItemCommand.Execute(projectNode);

            Assert.True(File.Exists(Path.Combine(root, "NewFile1.bbfx")));
            Assert.True(File.Exists(Path.Combine(root, "NewFile2.bbfx")));
            Assert.Equal(new[] { "\\NewFile1.bbfx", "\\NewFile2.bbfx" }, Entries("file"));
            Assert.Equal(new[] { Path.Combine(root, "NewFile1.bbfx"), Path.Combine(root, "NewFile2.bbfx") }, created);
            Assert.Equal(new[] { "NewFile1.bbfx", "NewFile2.bbfx" }, projectNode.Children.Select(p => p.Name));
        }

        [Fact]
        public void AddingUnderAFileDoesNothing()
        {
            CreateProject();
            // One file is added first so that there is a file node to use as parent.
            explorer.AddNewItemCommand.Execute(explorer.ProjectTree.Nodes[0]);
            ProjectNodeBase file = explorer.ProjectTree.Nodes[0].Children[0];

            // Both add commands are run with a file node as parent; the asserts expect no child,
            // still one file entry and no folder entry.
            explorer.AddNewItemCommand.Execute(file);
            explorer.AddDirectoryCommand.Execute(file);

            Assert.Empty(file.Children);
            Assert.Single(Entries("file"));
            Assert.Empty(Entries("folder"));
        }

        [Fact]
        public void AddDirectoryCreatesTheFolderAndItsEntry()
        {
            CreateProject();
            ProjectNodeBase projectNode = explorer.ProjectTree.Nodes[0];
            // A file is added before the directory, so the expected order, directory first, really
            // tests sorting rather than insertion order.
            explorer.AddNewItemCommand.Execute(projectNode);

            explorer.AddDirectoryCommand.Execute(projectNode);

            Assert.True(Directory.Exists(Path.Combine(root, "NewDirectory1")));
            Assert.Equal(new[] { "\\NewDirectory1" }, Entries("folder"));
            // Directories come before files in the tree.
            Assert.IsType<DirectoryNode>(projectNode.Children[0]);
            Assert.Equal("NewDirectory1", projectNode.Children[0].Name);
        }

        [Fact]
        public void TheRootNodeIsNotRenamed()
        {
            CreateProject();
            ProjectNodeBase projectNode = explorer.ProjectTree.Nodes[0];

            // Rename on the project node must leave it out of editing mode.
            explorer.RenameCommand.Execute(projectNode);

            Assert.False(projectNode.Editing);
        }

        [Fact]
        public void ClosingRaisesProjectClosedWithTheProjectFile()
        {
            CreateProject();
            string closed = null;
            // ProjectClosed is expected to carry the full path of the project file; afterwards the
            // project is not open and has no name.
            explorer.ProjectClosed += (s, e) => closed = e.FilePath;

            explorer.CloseProject();

            Assert.Equal(ProjectFile, closed);
            Assert.False(explorer.IsOpened());
            Assert.Null(explorer.ProjectName);
        }
    }
}
