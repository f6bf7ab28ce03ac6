/*
 * Tests PelviRo's own SetupProperty and dialog, which take ArrayList copies of the Settings lists,
 * and then SetupProject and VSPlugin2003 over the sample solution. SetupProject reads each project
 * through StandInDTE, logs to the given writer and writes an .iap_xml file into the setup folder.
 * A second run must keep the edits made to that file. The conversion tests read the log that
 * VSPlugin2003 writes and check where it lands for a missing solution and for an empty, impossible
 * or existing output folder.
 */
using System.Collections;
using System.IO;
using System.Linq;
using SyteTor.PelviRo;
using SyteTor.PelviRo.UI;
using VisualStudioStandIn;
using Xunit;

namespace SyteTor.Tests
{
    /// <summary>
    /// 001: its own Setup Properties dialog, SetupProject and the Visual Studio 2003 conversion.
    /// </summary>
    public class PelviRoTests
    {
        static SetupProperty Load(string folder, string file)
        {
            return new SetupProperty(folder, folder, file, new ArrayList(Settings.Outputs()), new ArrayList(Settings.Dependencies()));
        }

        [Fact]
        public void OkSavesAChangeOnEveryPage()
        {
            Settings.AssertOkSavesEveryPage((folder, file) => new SetupProperties(Load(folder, file)), Load);
        }

        [Fact]
        public void ASaveThatFailsIsReported()
        {
            string folder = Ui.TempFolder();
            // Only the Gone folder in the file path is missing, so the constructor succeeds and
            // SaveData throws.
            Assert.Throws<DirectoryNotFoundException>(() => Load(folder, Path.Combine(folder, "Gone", "Rocket.iap_xml")).SaveData());
        }

        [Fact]
        public void AnIconThatIsNoImageLeavesThePreviewBlank()
        {
            string folder = Ui.TempFolder();
            string file = Settings.Write(folder);
            // The icon path names the settings file itself, a file that exists but holds no image.
            File.WriteAllText(file, Settings.Xml.Replace("<iconfile></iconfile>", "<iconfile>" + file + "</iconfile>"));
            using (SetupProperties dialog = new SetupProperties(Load(folder, file)))
            {
                dialog.Show();
                Ui.Select(dialog, "Add-Remove");
                Assert.Null(Ui.Find<System.Windows.Forms.PictureBox>(dialog, "iconPictureBox").Image);
            }
        }

        [Fact]
        public void SetupProjectWritesAnEntryPerOutputAndDependency()
        {
            string folder = Ui.TempFolder();
            string setupFolder = Path.Combine(folder, "Setup");
            string logFile = Path.Combine(folder, "setup.log");
            using (StreamWriter log = new StreamWriter(logFile))
            {
                // The using block closes the log, so its lines are on disk when the test reads
                // them.
                new SetupProject(new StandInDTE(SampleSolution.Write(folder)), setupFolder, log).CreateSetupProject(false);
            }

            string settings = Path.Combine(setupFolder, "Rocket.iap_xml");
            string xml = File.ReadAllText(settings);
            foreach (string entry in new[] { "App/bin/Release/App.exe", "Tool/bin/Release/Tool.exe", "Lib/bin/Release/Lib.dll" })
            {
                // Each project's Release output is listed by its full path. Dep.dll, which only
                // Lib references, is listed as a dependency.
                Assert.Contains("<filedetails filename=\"" + Path.Combine(folder, entry) + "\"", xml);
            }
            Assert.Contains("<dependencydetails filename=\"" + Path.Combine(folder, "lib", "Dep.dll") + "\"", xml);
            // Projects are read in solution order: App, Tool, Lib.
            Assert.Equal(new[] { "Reading project App", "Reading project Tool", "Reading project Lib" }, File.ReadAllLines(logFile).Where(l => l.StartsWith("Reading")));

            // The settings are edited with GalsaVan's SetupProperty and written back. The rerun
            // must keep the manufacturer and still list App.exe.
            SyteTor.GalsaVan.UI.SetupProperty edited = new SyteTor.GalsaVan.UI.SetupProperty(setupFolder, "", settings, null, null);
            edited.ProjectData.Manufacturer = "Acme";
            edited.SaveData();
            // Null is given for the log this time, so a run without a writer must also work.
            new SetupProject(new StandInDTE(Path.Combine(folder, "Rocket.sln")), setupFolder, null).CreateSetupProject(false);
            Assert.Contains("<manufacturer>Acme</manufacturer>", File.ReadAllText(settings));
            Assert.Contains("App.exe", File.ReadAllText(settings));
        }

        [Fact]
        public void ConversionLogsEachStepUpToVisualStudio2003()
        {
            string folder = Ui.TempFolder();
            string solution = SampleSolution.Write(folder);
            string setupFolder = Path.Combine(folder, "Setup");
            new VSPlugin2003().ConvertVSProjectIntoIAProject(solution, setupFolder);

            string[] log = File.ReadAllLines(Path.Combine(setupFolder, "Rocket.log"));
            Assert.Equal("Solution File:" + solution, log[0]);
            Assert.Equal("Output Folder:" + setupFolder, log[1]);
            // Only the first three lines and the last two are fixed; whatever lies between them is
            // not checked.
            Assert.Equal("Creating ProgID VisualStudio.Solution.7.1", log[2]);
            Assert.Equal(new[] { "Revoking Message Filter", "Closing Solution" }, log.Skip(log.Length - 2));
        }

        [Fact]
        public void ConversionLogGoesToTheSetupFolderElseBesideTheSolution()
        {
            string folder = Ui.TempFolder();
            string solution = SampleSolution.Write(folder);
            string besideSolution = Path.Combine(folder, "Rocket.log");

            // A missing solution must leave behind neither the output folder nor a log named after
            // the solution.
            new VSPlugin2003().ConvertVSProjectIntoIAProject(Path.Combine(folder, "Missing.sln"), Path.Combine(folder, "Setup"));
            Assert.False(Directory.Exists(Path.Combine(folder, "Setup")) || File.Exists(Path.Combine(folder, "Missing.log")));

            // An empty output folder sends the log beside the solution.
            new VSPlugin2003().ConvertVSProjectIntoIAProject(solution, "");
            Assert.True(File.Exists(besideSolution));
            // Deleting the log keeps the next check from passing on this one.
            File.Delete(besideSolution);

            // The output folder lies under the solution file itself, so it cannot be a folder, and
            // the log again goes beside the solution.
            new VSPlugin2003().ConvertVSProjectIntoIAProject(solution, Path.Combine(solution, "Setup"));
            Assert.True(File.Exists(besideSolution));

            Directory.CreateDirectory(Path.Combine(folder, "Existing"));
            new VSPlugin2003().ConvertVSProjectIntoIAProject(solution, Path.Combine(folder, "Existing"));
            Assert.True(File.Exists(Path.Combine(folder, "Existing", "Rocket.log")));
        }
    }
}
