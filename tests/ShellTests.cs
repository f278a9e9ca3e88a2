/*
 * Exercises ShellViewModel's menu commands with a real ExplorerViewModel and
 * CodeGenerationService, wired through a Unity container that also supplies a fake interaction
 * service and an ImmediateDispatcherService. The fake's FillNewProject callback answers the
 * new-project dialog with the name Demo under the temporary root, so New Project is expected to
 * create root, Demo, Demo.bbpx. The tests check the files on disk, the explorer's state, events on
 * the shared aggregator and whether Generate and Close can run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using BBInterfaceNET.Events;
using BBInterfaceNET.ProjectExplorer.ViewModels;
using BBInterfaceNET.Services;
using ExplorerInfrastructure;
using Microsoft.Practices.Prism.Events;
using Unity;
using Xunit;

namespace BBInterfaceNET.Tests
{
    /// <summary>
    /// The menu's jobs, through the shell's view model with the real explorer and generator.
    /// </summary>
    public class ShellTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "shell" + Guid.NewGuid().ToString("N"));
        private readonly IEventAggregator events = new EventAggregator();
        private readonly FakeInteractionService interaction = new FakeInteractionService();
        private readonly ExplorerViewModel explorer;
        private readonly ShellViewModel shell;

        public ShellTests()
        {
            Directory.CreateDirectory(root);
            // ProjectInfo is shared across tests and test classes, so it is cleared before the
            // explorer and shell are built.
            ProjectInfo.Clear();
            explorer = new ExplorerViewModel(events);

            // Resolve builds the shell from the registered instances, so the shell and the test
            // share one aggregator, one explorer and one fake.
            var container = new UnityContainer();
            container.RegisterInstance<IEventAggregator>(events);
            container.RegisterInstance<IInteractionService>(interaction);
            container.RegisterInstance<IDispatcherService>(new ImmediateDispatcherService());
            container.RegisterInstance<ICodeGenerationService>(new CodeGenerationService());
            container.RegisterInstance<IProjectExplorer>(explorer);
            shell = container.Resolve<ShellViewModel>();

            interaction.FillNewProject = vm =>
            {
                vm.ProjectName = "Demo";
                vm.ProjectPath = root;
                // Picks the third device in the dialog's list; setting Result to true stands for
                // the user confirming.
                vm.SelectedDevice = vm.Devices[2];
                vm.Result = true;
            };
        }

        public void Dispose()
        {
            ProjectInfo.Clear();
            Directory.Delete(root, true);
        }

        [Fact]
        public void NewProjectCreatesTheProjectFileAndEnablesGenerateAndClose()
        {
            bool closeChanged = false;
            // Subscribed before New Project, so it catches the change that enables Close.
            shell.CloseProjectCommand.Command.CanExecuteChanged += (s, e) => closeChanged = true;

            shell.NewProjectCommand.Command.Execute(null);

            // The project file goes in a subfolder named after the project inside the chosen path.
            string projectFile = Path.Combine(root, "Demo", "Demo.bbpx");
            Assert.True(File.Exists(projectFile));
            Assert.Equal("Demo.bbpx", explorer.ProjectName);
            Assert.True(shell.GenerateCommand.Command.CanExecute(null));
            Assert.True(closeChanged);
            Assert.True(shell.CloseProjectCommand.Command.CanExecute(null));
        }

        [Fact]
        public void NewProjectRefusesAnExistingProjectFile()
        {
            Directory.CreateDirectory(Path.Combine(root, "Demo"));
            // The file already at the target path; its content "old" shows afterwards that it was
            // not overwritten.
            File.WriteAllText(Path.Combine(root, "Demo", "Demo.bbpx"), "old");

            shell.NewProjectCommand.Command.Execute(null);

            // Exactly one message is expected for the refusal, and no project is opened.
            Assert.Single(interaction.Messages);
            Assert.Equal("old", File.ReadAllText(Path.Combine(root, "Demo", "Demo.bbpx")));
            Assert.False(explorer.IsOpened());
            Assert.False(shell.GenerateCommand.Command.CanExecute(null));
        }

        [Fact]
        public void OpenProjectWithNoFileChosenChangesNothing()
        {
            bool published = false;
            events.GetEvent<OpenProjectEvent>().Subscribe(p => published = true);
            // With no file returned by the fake's open dialog, the command must publish no
            // OpenProjectEvent and open nothing.
            interaction.FileToOpen = null;

            shell.OpenProjectCommand.Command.Execute(null);

            Assert.False(published);
            Assert.False(explorer.IsOpened());
        }

        [Fact]
        public void CloseProjectClosesOnceAndDisablesGenerate()
        {
            // The explorer module hands ProjectClosed on as CloseProjectEvent; the shell adds none.
            var closed = new List<string>();
            explorer.ProjectClosed += (s, e) => closed.Add(e.FilePath);
            // Both sources add to one list, so a second close from either would show as a second
            // entry.
            events.GetEvent<CloseProjectEvent>().Subscribe(p => closed.Add(p));
            shell.NewProjectCommand.Command.Execute(null);

            shell.CloseProjectCommand.Command.Execute(null);

            Assert.False(explorer.IsOpened());
            Assert.Equal(new[] { Path.Combine(root, "Demo", "Demo.bbpx") }, closed);
            Assert.False(shell.GenerateCommand.Command.CanExecute(null));
            Assert.False(shell.CloseProjectCommand.Command.CanExecute(null));
        }

        [Fact]
        public void GenerateWritesAJavaClassForEachDesignerFile()
        {
            shell.NewProjectCommand.Command.Execute(null);
            // Adds NewFile1.bbfx through the explorer so that the project file lists it; its
            // content is then replaced with a screen.
            explorer.AddNewItemCommand.Execute(explorer.ProjectTree.Nodes[0]);
            File.WriteAllText(Path.Combine(root, "Demo", "NewFile1.bbfx"),
                "<MainScreen VerticalScroll=\"true\">" +
                "<ButtonField Name=\"okButton\" Label=\"OK\" ConsumeClick=\"true\" />" +
                "<LabelField Text=\"Hello\" />" +
                "</MainScreen>");

            // Generation is awaited by polling Generating for up to 10 seconds before the output
            // is read.
            shell.GenerateCommand.Command.Execute(null);

            Assert.True(SpinWait.SpinUntil(() => !shell.Generating, 10000));
            string code = File.ReadAllText(Path.Combine(root, "Demo", "Output", "view", "NewFile1.java"));
            Assert.Contains("package view;", code);
            Assert.Contains("public class NewFile1 extends MainScreen", code);
            Assert.Contains("private ButtonField okButton;", code);
            Assert.Contains("private LabelField labelField1;", code);
            // ConsumeClick true is expected to become the CONSUME_CLICK style argument of the
            // constructor.
            Assert.Contains("okButton = new ButtonField(ButtonField.CONSUME_CLICK);", code);
            Assert.Contains("okButton.setLabel(\"OK\");", code);
            Assert.Contains("labelField1.setText(\"Hello\");", code);
            Assert.Contains("this.add(okButton);", code);
        }
    }
}
