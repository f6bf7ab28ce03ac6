using System.Diagnostics;
using System.IO;

using DTE = EnvDTE.DTE;

using SyteTor.ObleLio;
using SyteTor.PelviRo;
using SetupProperties = SyteTor.GalsaVan.UI.SetupProperties;
using SetupProperty = SyteTor.GalsaVan.UI.SetupProperty;

namespace Vsip.PelviRo
{
    /// <summary>
    /// What the five menu commands do with the solution open in the host. The setup project lives
    /// in the Setup folder beside the solution file; the SyteTor program in the install folder
    /// that SetupProject.SyteTorLocation names.
    /// </summary>
    public static class SetupCommands
    {
        public static SetupProject Setup(DTE dte)
        {
            return new SetupProject(dte, Path.Combine(Path.GetDirectoryName(dte.Solution.FullName), "Setup"), null);
        }

        public static void CreateSetup(DTE dte)
        {
            Setup(dte).CreateSetupProject(true);
        }

        public static void ShowSetupProperties(DTE dte)
        {
            using (SetupProperties dialog = new SetupProperties(Setup(dte).LoadSettings()))
            {
                dialog.ShowDialog();
            }
        }

        public static Process BuildSetup(DTE dte)
        {
            return Process.Start(SyteTorProgram, "/build \"" + Setup(dte).SettingsFile + "\"");
        }

        public static Process LaunchSyteTor(DTE dte)
        {
            return Process.Start(SyteTorProgram, "\"" + Setup(dte).SettingsFile + "\"");
        }

        /// <summary>
        /// Starts &lt;output folder&gt;\&lt;output file name&gt;.exe: the setup folder or the
        /// custom folder, and the solution's name where the Output settings give no file name.
        /// </summary>
        public static Process RunSetup(DTE dte)
        {
            SetupProperty property = Setup(dte).LoadSettings();
            string folder = property.OutputData.FolderType == eOutputFolder.eCustomFolder ? property.OutputData.FolderLocation : property.SyteTorProjectLocation;
            string name = string.IsNullOrEmpty(property.OutputData.FileName) ? Path.GetFileNameWithoutExtension(dte.Solution.FullName) : property.OutputData.FileName;
            return Process.Start(Path.Combine(folder, name + ".exe"));
        }

        private static string SyteTorProgram
        {
            get { return Path.Combine(SetupProject.SyteTorLocation, "SyteTor.exe"); }
        }
    }
}
