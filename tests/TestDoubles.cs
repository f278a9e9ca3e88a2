using System;
using System.Collections.Generic;
using BBInterfaceNET.Services;
using BBInterfaceNET.ViewModels;

namespace BBInterfaceNET.Tests
{
    /// <summary>
    /// Answers the shell's dialogs with the values a test sets, and records the messages shown.
    /// </summary>
    public class FakeInteractionService : IInteractionService
    {
        public Action<NewProjectViewModel> FillNewProject;
        public string FileToOpen;
        public List<string> Messages = new List<string>();

        public void ShowMessageBox(string caption, string text, Action<bool> callback)
        {
            Messages.Add(text);
            callback(true);
        }

        public void ShowConfirmationDialog(string caption, string text, Action<bool?> callback)
        {
            callback(true);
        }

        public string OpenFile(bool isProject)
        {
            return FileToOpen;
        }

        public string GetDirectory()
        {
            return null;
        }

        public void ShowNewProjectView(Action<NewProjectViewModel> callback)
        {
            var viewModel = new NewProjectViewModel(this);
            FillNewProject(viewModel);
            callback(viewModel);
        }
    }

    /// <summary>
    /// Runs dispatched actions at once, on the calling thread.
    /// </summary>
    public class ImmediateDispatcherService : IDispatcherService
    {
        public void Dispatch(Action action)
        {
            action();
        }
    }
}
