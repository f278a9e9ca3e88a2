/*
 * Checks the two shared composite save commands by registering stub delegate commands with them.
 * The test name expects Save All to run once any registered command can, and Save to consult and
 * run only commands marked active. The commands are static and shared, so each test unregisters
 * what it registered in a finally block. The assembly attribute turns off parallel test runs, so
 * tests touching the same static commands or the shared ProjectInfo cannot interleave.
 */
using System.Windows.Input;
using BBInterfaceNET.Events.Commands;
using Microsoft.Practices.Prism.Commands;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BBInterfaceNET.Tests
{
    /// <summary>
    /// The rules that the Save and Save All menu entries rest on.
    /// </summary>
    public class CommandTests
    {
        [Fact]
        public void SaveAllCanRunWhenAnyEditorCanSave()
        {
            var canSave = new DelegateCommand(() => { }, () => true);
            var cannotSave = new DelegateCommand(() => { }, () => false);
            // With only the command that cannot save registered, Save All must report false; the
            // one that can save joins afterwards, so the true result is due to it alone.
            InfrastructureCommands.SaveAllCommand.RegisterCommand(cannotSave);
            try
            {
                Assert.False(InfrastructureCommands.SaveAllCommand.CanExecute(null));
                InfrastructureCommands.SaveAllCommand.RegisterCommand(canSave);
                Assert.True(InfrastructureCommands.SaveAllCommand.CanExecute(null));
            }
            finally
            {
                // Unregistering in finally keeps the static Save All command clear of these
                // commands for later tests, even when an assertion fails.
                InfrastructureCommands.SaveAllCommand.UnregisterCommand(cannotSave);
                InfrastructureCommands.SaveAllCommand.UnregisterCommand(canSave);
            }
        }

        [Fact]
        public void SaveRunsOnlyTheActiveEditorsCommand()
        {
            int activeRuns = 0, inactiveRuns = 0;
            // The active command can never save while the inactive one always can, so each
            // CanExecute result shows which of them the composite consulted.
            var active = new DelegateCommand(() => activeRuns++, () => false) { IsActive = true };
            var inactive = new DelegateCommand(() => inactiveRuns++, () => true);
            InfrastructureCommands.SaveCommand.RegisterCommand(active);
            InfrastructureCommands.SaveCommand.RegisterCommand(inactive);
            try
            {
                // Only the active editor counts: it cannot save, so Save cannot run.
                Assert.False(InfrastructureCommands.SaveCommand.CanExecute(null));
                bool changed = false;
                // Subscribed after the first check, so it records only the change caused by
                // activating the second command.
                InfrastructureCommands.SaveCommand.CanExecuteChanged += (s, e) => changed = true;
                inactive.IsActive = true;
                Assert.True(changed);
                Assert.True(InfrastructureCommands.SaveCommand.CanExecute(null));

                // Once this is deactivated, only the first command is active; the expected counts
                // of 1 and 0 show Execute running that command even though its can-execute returns
                // false, and skipping the inactive one.
                inactive.IsActive = false;
                InfrastructureCommands.SaveCommand.Execute(null);
                Assert.Equal(1, activeRuns);
                Assert.Equal(0, inactiveRuns);
            }
            finally
            {
                InfrastructureCommands.SaveCommand.UnregisterCommand(active);
                InfrastructureCommands.SaveCommand.UnregisterCommand(inactive);
            }
        }
    }
}
