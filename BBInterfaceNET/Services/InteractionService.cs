/*
 * Each method shows a modal message box or dialog and blocks until the user closes it, so any
 * callback runs on the calling thread before the method returns. The file and folder pickers
 * return the chosen path, or null when nothing was picked. The New Project dialog gets a view
 * model that holds this same service.
 */
using System;
using System.Windows;
using BBInterfaceNET.ViewModels;
using BBInterfaceNET.Views;
using Microsoft.Win32;

namespace BBInterfaceNET.Services
{
    /// <summary>
    /// Asks the user through message boxes and dialogs, each answer handed back to the caller.
    /// </summary>
    public class InteractionService : IInteractionService
    {
        public void ShowMessageBox(string caption, string text, Action<bool> callback)
        {
            MessageBoxResult result = MessageBox.Show(text, caption, MessageBoxButton.OK);
            // The callback gets true only when the box reports OK.
            callback(result == MessageBoxResult.OK);
        }

        /// <summary>
        /// Yes gives true, No false and Cancel null.
        /// </summary>
        public void ShowConfirmationDialog(string caption, string text, Action<bool?> callback)
        {
            // Any result other than Yes or No, Cancel included, reaches the last branch and gives
            // null.
            MessageBoxResult result = MessageBox.Show(text, caption, MessageBoxButton.YesNoCancel);
            if (result == MessageBoxResult.Yes)
                callback(true);
            else if (result == MessageBoxResult.No)
                callback(false);
            else
                callback(null);
        }

        /// <summary>
        /// Offers project files or designer files; null when cancelled.
        /// </summary>
        public string OpenFile(bool isProject)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (isProject)
                dialog.Filter = "Project Files (*.bbpx)|*.bbpx";
            else
                dialog.Filter = "Designer Files (*.bbfx)|*.bbfx";

            // ShowDialog returns a nullable bool, and only a true value counts as a pick; false
            // and null both return null.
            bool? result = dialog.ShowDialog();
            if (result.HasValue && result.Value)
                return dialog.FileName;
            return null;
        }

        /// <summary>
        /// Null when cancelled.
        /// </summary>
        public string GetDirectory()
        {
            // The using block disposes the Windows Forms dialog even when the path is returned
            // from inside it.
            using (System.Windows.Forms.FolderBrowserDialog dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    return dialog.SelectedPath;
            }
            return null;
        }

        public void ShowNewProjectView(Action<NewProjectViewModel> callback)
        {
            // The view model gets this service so its BrowseCommand can open the folder picker
            // through GetDirectory.
            NewProjectViewModel viewModel = new NewProjectViewModel(this);
            NewProjectView view = new NewProjectView();
            view.DataContext = viewModel;
            // Owning the dialog keeps it above the main window while it is open.
            view.Owner = Application.Current.MainWindow;

            // ShowDialog blocks until the dialog closes; NewProjectView sets true only when OK is
            // pressed with a name and a location, and any other close gives false.
            viewModel.Result = view.ShowDialog();
            callback(viewModel);
        }
    }
}
