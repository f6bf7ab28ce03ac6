using System.ComponentModel.Design;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Shell;
using Microsoft.VisualStudio.Shell.Interop;
using EnvDTE;
using VSLangProj;
namespace Vsip.PelviRo
{
    /// <summary>
    /// These IDs are matched against the command IDs the package registers for its menu, so each
    /// value must stay unique and unchanged or menu items stop dispatching.
    /// </summary>
    internal class PkgCmdIDList
    {
       // Commands for SyteTor custom menu
       public const uint cmdidIABuildSetupCmd = 256;  // Build Setup command menu item
       public const uint cmdidIASetupPropertiesCmd = 257;  // Setup properties command menu item
       public const uint cmdidIACreateSetupCmd = 258;  // Create setup command menu item
       public const uint cmdidIALaunchSyteTorCmd = 259;  // Launch SyteTor command menu item
       /// <summary>
       /// Values run consecutively from 256; a new command takes the next free number.
       /// </summary>
       public const uint cmdidIARunSetup = 260;  // Run setup command menu item
    };

}
