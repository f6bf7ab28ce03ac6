/*
 * Hooks the package's menu commands up to SetupCommands when Visual Studio initializes the
 * package, each as a MenuCommand under one command-set GUID and its own ID.
 */
using System;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;

using EnvDTE;
using Microsoft.VisualStudio.Shell;

namespace Vsip.PelviRo
{
    /// <summary>
    /// The package Visual Studio loads: it places the five commands of GalsaVan.vsct and hands
    /// each one, with the host's DTE, to SetupCommands.
    /// </summary>
    [PackageRegistration(UseManagedResourcesOnly = true)]
    [ProvideMenuResource("Menus.ctmenu", 1)]
    [Guid(GuidList.guidGalsaVanPkgString)]
    public sealed class GalsaVanPackage : Package
    {
        protected override void Initialize()
        {
            base.Initialize();
            // If GetService does not yield an OleMenuCommandService, no command is registered.
            OleMenuCommandService commands = GetService(typeof(IMenuCommandService)) as OleMenuCommandService;
            if (commands != null)
            {
                Add(commands, PkgCmdIDList.cmdidIABuildSetupCmd, delegate { SetupCommands.BuildSetup(Dte); });
                Add(commands, PkgCmdIDList.cmdidIASetupPropertiesCmd, delegate { SetupCommands.ShowSetupProperties(Dte); });
                Add(commands, PkgCmdIDList.cmdidIACreateSetupCmd, delegate { SetupCommands.CreateSetup(Dte); });
                Add(commands, PkgCmdIDList.cmdidIALaunchSyteTorCmd, delegate { SetupCommands.LaunchSyteTor(Dte); });
                Add(commands, PkgCmdIDList.cmdidIARunSetup, delegate { SetupCommands.RunSetup(Dte); });
            }
        }

        /// <summary>
        /// IDs come from PkgCmdIDList as uint and are cast to the int that CommandID takes.
        /// </summary>
        private static void Add(OleMenuCommandService commands, uint id, EventHandler handler)
        {
            commands.AddCommand(new MenuCommand(handler, new CommandID(GuidList.guidGalsaVanCmdSet, (int)id)));
        }

        /// <summary>
        /// Looked up anew on each use, so a command gets the DTE at the moment it is invoked, not
        /// at Initialize.
        /// </summary>
        private DTE Dte
        {
            get { return (DTE)GetService(typeof(DTE)); }
        }
    }
}
