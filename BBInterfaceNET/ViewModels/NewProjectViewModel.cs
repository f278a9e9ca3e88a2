/*
 * Backs the New Project dialog through data binding. It starts with the first OS version, the
 * first device and its own project folder turned on. Each setter raises its change notification
 * only when the value really differs. InteractionService fills Result after the dialog closes, and
 * the caller reads the other values from there.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using BBInterfaceNET.Services;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;

namespace BBInterfaceNET.ViewModels
{
    /// <summary>
    /// The values of the New Project dialog. Result is true when the dialog was confirmed.
    /// </summary>
    public class NewProjectViewModel : NotificationObject
    {
        /// <summary>
        /// Static, so every instance hands the same list to the view through OsVersions; changing
        /// it changes every dialog.
        /// </summary>
        private static readonly List<OsVersionInfo> osVersions = new List<OsVersionInfo>
        {
            new OsVersionInfo { Name = "5.0" },
            new OsVersionInfo { Name = "6.0" },
            new OsVersionInfo { Name = "7.0" }
        };

        /// <summary>
        /// Each name gives the screen size as width x height, and the default font size grows with
        /// the screen, from 16 at 320 x 240 to 27 at 640 x 480.
        /// </summary>
        private static readonly List<DeviceInfo> devices = new List<DeviceInfo>
        {
            new DeviceInfo { Name = "320 x 240", ScreenSize = new Size(320, 240), DefaultFontSize = 16 },
            new DeviceInfo { Name = "360 x 480", ScreenSize = new Size(360, 480), DefaultFontSize = 22 },
            new DeviceInfo { Name = "480 x 360", ScreenSize = new Size(480, 360), DefaultFontSize = 22 },
            new DeviceInfo { Name = "640 x 480", ScreenSize = new Size(640, 480), DefaultFontSize = 27 }
        };

        private readonly IInteractionService interactionService;
        private string projectName;
        private string projectPath;
        private bool createProjectDirectory = true;
        /// <summary>
        /// A new dialog starts on OS "5.0" and the "320 x 240" device, the first entry of each
        /// list.
        /// </summary>
        private OsVersionInfo selectedOs = osVersions[0];
        private DeviceInfo selectedDevice = devices[0];
        /// <summary>
        /// Stays null until InteractionService stores the dialog's outcome.
        /// </summary>
        private bool? result;
        private DelegateCommand browseCmd;

        public NewProjectViewModel(IInteractionService interactionService)
        {
            this.interactionService = interactionService;
        }

        public string ProjectName
        {
            get { return projectName; }
            set
            {
                // Strings compare by value, so setting the same text again raises no notification.
                if (projectName != value)
                {
                    projectName = value;
                    RaisePropertyChanged("ProjectName");
                }
            }
        }

        public string ProjectPath
        {
            get { return projectPath; }
            set
            {
                if (projectPath != value)
                {
                    projectPath = value;
                    RaisePropertyChanged("ProjectPath");
                }
            }
        }

        /// <summary>
        /// When true the project gets a folder of its own, named after it, under ProjectPath.
        /// </summary>
        public bool CreateProjectDirectory
        {
            get { return createProjectDirectory; }
            set
            {
                if (createProjectDirectory != value)
                {
                    createProjectDirectory = value;
                    RaisePropertyChanged("CreateProjectDirectory");
                }
            }
        }

        public List<OsVersionInfo> OsVersions
        {
            get { return osVersions; }
        }

        public List<DeviceInfo> Devices
        {
            get { return devices; }
        }

        public OsVersionInfo SelectedOs
        {
            get { return selectedOs; }
            set
            {
                // OsVersionInfo shows no Equals override, so this compares references: only a
                // different instance counts as a change, even when the names match.
                if (selectedOs != value)
                {
                    selectedOs = value;
                    RaisePropertyChanged("SelectedOs");
                }
            }
        }

        public DeviceInfo SelectedDevice
        {
            get { return selectedDevice; }
            set
            {
                if (selectedDevice != value)
                {
                    selectedDevice = value;
                    RaisePropertyChanged("SelectedDevice");
                }
            }
        }

        public bool? Result
        {
            get { return result; }
            // Raises no notification; nothing binds to it while the dialog is open.
            set { result = value; }
        }

        /// <summary>
        /// Picks the folder for ProjectPath; a cancelled pick keeps the current one.
        /// </summary>
        public ICommand BrowseCommand
        {
            get
            {
                // Created on first use and cached, so every binding gets the same command
                // instance.
                if (browseCmd == null)
                    browseCmd = new DelegateCommand(() =>
                    {
                        // Blocks on the folder picker; a null result leaves ProjectPath unchanged.
                        string directory = interactionService.GetDirectory();
                        if (directory != null)
                            ProjectPath = directory;
                    });
                return browseCmd;
            }
        }
    }

    /// <summary>
    /// An OS version a project can be made for.
    /// </summary>
    public class OsVersionInfo
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }

    /// <summary>
    /// A device a project can be made for, with its screen and default font size.
    /// </summary>
    public class DeviceInfo
    {
        private string name;
        /// <summary>
        /// A System.Windows.Size with double width and height, as the devices list sets it.
        /// </summary>
        private Size screenSize;
        private int defaultFontSize;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public Size ScreenSize
        {
            get { return screenSize; }
            set { screenSize = value; }
        }

        /// <summary>
        /// The font size a project starts with on this device, such as 22 for both 360 x 480 and
        /// 480 x 360.
        /// </summary>
        public int DefaultFontSize
        {
            get { return defaultFontSize; }
            set { defaultFontSize = value; }
        }
    }
}
