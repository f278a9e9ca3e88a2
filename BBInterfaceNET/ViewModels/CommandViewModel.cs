using System.Windows.Input;

namespace BBInterfaceNET.ViewModels
{
    /// <summary>
    /// A menu entry: the text it shows and the command it runs.
    /// </summary>
    public class CommandViewModel
    {
        private readonly string displayName;
        private readonly ICommand command;

        public CommandViewModel(string displayName, ICommand command)
        {
            this.displayName = displayName;
            this.command = command;
        }

        public string DisplayName
        {
            get { return displayName; }
        }

        public ICommand Command
        {
            get { return command; }
        }
    }
}
