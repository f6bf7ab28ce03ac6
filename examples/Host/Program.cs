// Does the host's part and no more, with the Visual Studio stand-in as the host: opens a solution
// and does what Visual Studio does when each of the add-in's five commands is chosen, through
// SetupCommands as the package's handlers do; then converts the solution as SyteTor does, through
// VSPlugin2003. As a library's example it also opens 001's Setup Properties dialog and 003's pages
// over the settings file.
extern alias CyveNor;
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using SyteTor.PelviRo;
using VisualStudioStandIn;
using Vsip.PelviRo;

static class Program
{
    [STAThread]
    static int Main(string[] args)
    {
        string solution = args.Length > 0 ? args[0] : string.Empty;
        if (!File.Exists(solution))
        {
            Console.Error.WriteLine("No solution file at '" + solution + "'. Usage: Host <solution.sln>");
            return 1;
        }
        EnvDTE.DTE dte = new StandInDTE(solution);

        Console.WriteLine("Create Setup");
        SetupCommands.CreateSetup(dte);
        Console.WriteLine("Setup Properties");
        SetupCommands.ShowSetupProperties(dte);
        Console.WriteLine("Build Setup");
        SetupCommands.BuildSetup(dte).WaitForExit();
        Console.WriteLine("Launch SyteTor");
        SetupCommands.LaunchSyteTor(dte).WaitForExit();
        Console.WriteLine("Run Setup");
        SetupCommands.RunSetup(dte).WaitForExit();

        SetupProject setup = SetupCommands.Setup(dte);
        string setupFolder = Path.GetDirectoryName(setup.SettingsFile);
        Console.WriteLine("Converting as SyteTor does, log in " + setupFolder);
        new VSPlugin2003().ConvertVSProjectIntoIAProject(solution, setupFolder);

        SyteTor.GalsaVan.UI.SetupProperty settings = setup.LoadSettings();
        new SyteTor.PelviRo.UI.SetupProperties(new SyteTor.PelviRo.UI.SetupProperty(setupFolder, SetupProject.SyteTorLocation,
            setup.SettingsFile, new ArrayList(settings.OutputFiles), new ArrayList(settings.Dependencies))).ShowDialog();

        // 003 has pages but no dialog: they are shown, not saved.
        CyveNor::CyveNor.GalsaVan.UI.SetupProperty cyveNor = new CyveNor::CyveNor.GalsaVan.UI.SetupProperty(setupFolder,
            SetupProject.SyteTorLocation, setup.SettingsFile, settings.OutputFiles, settings.Dependencies);
        CyveNor::CyveNor.GalsaVan.UI.ProjectProperties project = new CyveNor::CyveNor.GalsaVan.UI.ProjectProperties();
        project.ProjectData = cyveNor.ProjectData;
        CyveNor::CyveNor.GalsaVan.UI.AddRemoveProperties addRemove = new CyveNor::CyveNor.GalsaVan.UI.AddRemoveProperties();
        addRemove.AddRemoveData = cyveNor.AddRemoveData;
        CyveNor::SyteTor.GalsaVan.UI.ThemeProperties theme = new CyveNor::SyteTor.GalsaVan.UI.ThemeProperties();
        theme.ThemeData = settings.ThemeData;
        Form pages = new Form();
        pages.Text = "003's pages";
        pages.AutoSize = true;
        FlowLayoutPanel flow = new FlowLayoutPanel();
        flow.AutoSize = true;
        flow.Controls.AddRange(new Control[] { project, addRemove, theme });
        pages.Controls.Add(flow);
        pages.ShowDialog();
        return 0;
    }
}
