/*
 * Contract for user interaction that extends IConfirmationService with message boxes, file and
 * directory pickers, and the new-project dialog.
 */
using System;
using BBInterfaceNET.CommonServices;
using BBInterfaceNET.ViewModels;

namespace BBInterfaceNET.Services
{
    public interface IInteractionService : IConfirmationService
    {
        void ShowMessageBox(string caption, string text, Action<bool> callback);
        string OpenFile(bool isProject);
        string GetDirectory();
        void ShowNewProjectView(Action<NewProjectViewModel> callback);
    }
}
