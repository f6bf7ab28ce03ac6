using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SyteTor.GalsaVan.UI;
using SyteTor.PelviRo;
using VisualStudioStandIn;
using Vsip.PelviRo;
using Xunit;

namespace SyteTor.Tests
{
    /// <summary>
    /// The five menu commands, as the package's handlers call them, over the Visual Studio
    /// stand-in and with the SyteTor stand-in as the install folder.
    /// </summary>
    public class SetupCommandsTests
    {
        /// <summary>
        /// Initialized once, before any test uses the class, so the environment variable is already
        /// set when a command runs.
        /// </summary>
        static readonly string Install = InstallFolder();

        static string InstallFolder()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries one parent at a time until a folder holds
            // SyteTor.sln.
            while (!File.Exists(Path.Combine(folder, "SyteTor.sln")))
            {
                // TrimEnd matters because GetDirectoryName of a path such as C:\repo\bin\ returns
                // C:\repo\bin, which would loop forever, while C:\repo\bin gives C:\repo.
                folder = Path.GetDirectoryName(folder.TrimEnd(Path.DirectorySeparatorChar));
            }
            // Set before SetupProject.SyteTorLocation is read, so the returned install folder is
            // read with the variable already pointing at stubs\SyteTor.
            Environment.SetEnvironmentVariable("SYTETOR_LOCATION", Path.Combine(folder, "stubs", "SyteTor"));
            return SetupProject.SyteTorLocation;
        }

        static EnvDTE.DTE CreatedSetup(string folder)
        {
            EnvDTE.DTE dte = new StandInDTE(SampleSolution.Write(folder));
            // Gives the later tests an existing setup project and settings file to work on.
            SetupCommands.Setup(dte).CreateSetupProject(false);
            return dte;
        }

        static string[] Requests(string program)
        {
            // The tests count these lines as a stub program's starts and search them for its
            // arguments.
            return File.ReadAllLines(program + ".log");
        }

        [Fact]
        public void CreateSetupWritesTheSettingsBesideTheSolutionAndShowsThem()
        {
            string folder = Ui.TempFolder();
            EnvDTE.DTE dte = new StandInDTE(SampleSolution.Write(folder));
            bool shown = false;
            // Cancel is pressed, yet the settings file must still hold App.exe, so it is written
            // regardless of how the dialog closes.
            Ui.Answer<SetupProperties>(() => SetupCommands.CreateSetup(dte), dialog =>
            {
                shown = true;
                Ui.Press(dialog, "btnCancel");
            });
            Assert.True(shown);
            Assert.Contains("App.exe", File.ReadAllText(Path.Combine(folder, "Setup", "Rocket.iap_xml")));
        }

        [Fact]
        public void SetupPropertiesEditsTheSettingsAndViewThemeStartsTheDemo()
        {
            string folder = Ui.TempFolder();
            EnvDTE.DTE dte = CreatedSetup(folder);
            string demo = Path.Combine(Install, "Dialogs", "Modern", "Modern.exe");
            // Baseline count, since the shared install folder's demo log can hold lines from
            // earlier runs; 0 when no log exists yet.
            int demoStarts = File.Exists(demo + ".log") ? Requests(demo).Length : 0;
            Ui.Answer<SetupProperties>(() => SetupCommands.ShowSetupProperties(dte), dialog =>
            {
                var pages = Ui.OpenAllPages(dialog);
                Assert.StartsWith("Stand-in tip of the Official theme", Ui.Find<TextBox>(pages["Themes"], "txtThemeTip").Text);
                Ui.Select(dialog, "Themes");
                Ui.Find<ComboBox>(pages["Themes"], "cbThemes").SelectedIndex = 6;
                Ui.Press(pages["Themes"], "btnViewTheme");
                Ui.Find<TextBox>(pages["Project"], "txtManufacturer").Text = "Acme";
                Ui.Press(dialog, "btnOK");
            });
            Assert.Contains("<manufacturer>Acme</manufacturer>", File.ReadAllText(Path.Combine(folder, "Setup", "Rocket.iap_xml")));
            // Polls up to 100 times at 50 ms, about five seconds, until the demo log exists and
            // has grown past the baseline.
            for (int i = 0; i < 100 && (!File.Exists(demo + ".log") || Requests(demo).Length == demoStarts); i++)
            {
                System.Threading.Thread.Sleep(50);
            }
            Assert.Equal(demoStarts + 1, Requests(demo).Length);
        }

        [Fact]
        public void BuildSetupAsksSyteTorToBuildTheSetupProject()
        {
            string folder = Ui.TempFolder();
            EnvDTE.DTE dte = CreatedSetup(folder);
            // Waiting for exit makes sure the log and Rocket.exe are written before the asserts
            // read them.
            SetupCommands.BuildSetup(dte).WaitForExit();
            string settings = Path.Combine(folder, "Setup", "Rocket.iap_xml");
            Assert.Contains("/build " + settings, Requests(Path.Combine(Install, "SyteTor.exe")));
            Assert.True(File.Exists(Path.Combine(folder, "Setup", "Rocket.exe")));
        }

        [Fact]
        public void LaunchSyteTorOpensTheSetupProject()
        {
            string folder = Ui.TempFolder();
            SetupCommands.LaunchSyteTor(CreatedSetup(folder)).WaitForExit();
            Assert.Contains(Path.Combine(folder, "Setup", "Rocket.iap_xml"), Requests(Path.Combine(Install, "SyteTor.exe")));
        }

        [Fact]
        public void RunSetupStartsTheSetupTheOutputSettingsName()
        {
            string folder = Ui.TempFolder();
            EnvDTE.DTE dte = CreatedSetup(folder);
            SetupProperty settings = SetupCommands.Setup(dte).LoadSettings();
            // Sends the output to folder\Out as RocketSetup and saves before building, so both the
            // build and the run use these settings.
            settings.OutputData.FolderType = SyteTor.ObleLio.eOutputFolder.eCustomFolder;
            settings.OutputData.FolderLocation = Path.Combine(folder, "Out");
            settings.OutputData.FileName = "RocketSetup";
            settings.SaveData();
            SetupCommands.BuildSetup(dte).WaitForExit();
            SetupCommands.RunSetup(dte).WaitForExit();
            // Exactly one line means the built setup was started once.
            Assert.Single(Requests(Path.Combine(folder, "Out", "RocketSetup.exe")));
        }
    }
}
