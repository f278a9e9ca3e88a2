/*
 * Contract for a project explorer: opening a project file yields its ProjectInfo, along with
 * creating, closing and checking the open state, and events that report item changes by path.
 */
using System;
using System.Windows.Controls;
using ExplorerInfrastructure.Events;
using System.Windows;

namespace ExplorerInfrastructure
{
    public interface IProjectExplorer
    {
        ProjectInfo OpenProject(string projectFilePath);
        void CloseProject();
        void CreateNewProject(ProjectInfo projectInfo);
        bool IsOpened();
        string ProjectName { get; }
        string ProjectPath { get; }
        event EventHandler<FileEventArgs> ItemCreated;
        event EventHandler<FileEventArgs> ItemAdded;
        event EventHandler<FileEventArgs> ItemOpened;
        event EventHandler<FileEventArgs> ItemDeleted;
        /// <summary>
        /// Renames report the old and new paths, while every other event carries one path.
        /// </summary>
        event EventHandler<FileRenamedEventArgs> ItemRenamed;
        event EventHandler<FileEventArgs> ProjectClosed;
    }
}
