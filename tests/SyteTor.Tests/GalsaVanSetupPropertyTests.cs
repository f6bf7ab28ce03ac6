/*
 * Round-trips GalsaVan's SetupProperty through its settings file. Values set in memory must come
 * back from a fresh constructor, and the variables text must parse with duplicates and empty keys
 * handled. Loading must also clear the flags that an entry's file type does not allow. The
 * constructor reads the file and writes the saved values into the output and dependency entries it
 * is given, which the last test checks on its own lists.
 */
using System.Collections.Generic;
using System.IO;
using SyteTor.GalsaVan.UI;
using SyteTor.ObleLio;
using Xunit;

namespace SyteTor.Tests
{
    public class GalsaVanSetupPropertyTests
    {
        [Fact]
        public void SettingsSurviveASaveAndALoad()
        {
            string folder = Ui.TempFolder();
            string file = Path.Combine(folder, "Rocket.iap_xml");
            SetupProperty property = new SetupProperty(folder, folder, file, Settings.Outputs().AsReadOnly(), Settings.Dependencies().AsReadOnly());
            // The value of b holds an equals sign, so the reader must split each pair at its first
            // one: b=x=y yields key b and value x=y.
            property.CompilerVariableData.Variables.Add("a", "1");
            property.CompilerVariableData.Variables.Add("b", "x=y");
            property.ProjectData.Language = eLanguage.german;
            property.OutputFiles[1].TargetLocation = "GAC";
            property.SaveData();

            SetupProperty loaded = new SetupProperty(folder, folder, file, Settings.Outputs().AsReadOnly(), Settings.Dependencies().AsReadOnly());
            Assert.Equal("a=1,b=x=y", loaded.CompilerVariableData.ToString());
            Assert.Equal("x=y", loaded.CompilerVariableData.Variables["b"]);
            Assert.Equal(eLanguage.german, loaded.ProjectData.Language);
            Assert.Equal("GAC", loaded.OutputFiles[1].TargetLocation);
            // No theme was set, so these are the defaults that a new SetupProperty saves.
            Assert.Equal(eTheme.eOfficial, loaded.ThemeData.ThemeType);
            Assert.Equal("Official", loaded.ThemeData.ThemeName);
        }

        [Fact]
        public void ARepeatedVariableKeepsItsLastValue()
        {
            string folder = Ui.TempFolder();
            string file = Path.Combine(folder, "Rocket.iap_xml");
            // Here variables and title sit directly under iasettings, not inside compilervariables
            // and summary as in Settings.Xml, and both must still be read.
            File.WriteAllText(file, "<iasettings><variables>a=1,=skipped,a=2</variables><title>After</title></iasettings>");

            SetupProperty loaded = new SetupProperty(folder, folder, file, null, null);
            // The pair with an empty key is dropped, and the second a replaces the first, leaving
            // a single entry.
            Assert.Equal("a=2", loaded.CompilerVariableData.ToString());
            Assert.Equal("After", loaded.SummaryData.Title);
        }

        [Fact]
        public void ExecutablesNeverSaveAssemblyOptionsNorDependenciesShortcutOrRun()
        {
            string folder = Ui.TempFolder();
            string file = Path.Combine(folder, "Rocket.iap_xml");
            List<VSOutputFile> outputs = Settings.Outputs();
            // The assembly options on the exe, and shortcut and run on the library, are set only
            // to show that the saved file loses them.
            outputs[0].GenerateNativeImages = outputs[0].RegisterAssembly = outputs[0].RunInstallerClass = true;
            outputs[1].CreateShortcut = outputs[1].RunProgram = true;
            List<VSOutputFile> dependencies = Settings.Dependencies();
            dependencies[0].CreateShortcut = dependencies[0].RunProgram = dependencies[0].RegisterAssembly = true;
            new SetupProperty(folder, folder, file, outputs.AsReadOnly(), dependencies.AsReadOnly()).SaveData();

            List<VSOutputFile> exeAndLib = Settings.Outputs();
            List<VSOutputFile> dependency = Settings.Dependencies();
            foreach (VSOutputFile entry in exeAndLib) { entry.GenerateNativeImages = entry.RegisterAssembly = entry.RunInstallerClass = entry.CreateShortcut = entry.RunProgram = true; }
            dependency[0].CreateShortcut = dependency[0].RunProgram = true;
            // The result is discarded. What counts is that loading overwrote the flags on the
            // fresh lists, which were all set true beforehand.
            new SetupProperty(folder, folder, file, exeAndLib.AsReadOnly(), dependency.AsReadOnly());

            Assert.False(exeAndLib[0].GenerateNativeImages || exeAndLib[0].RegisterAssembly || exeAndLib[0].RunInstallerClass);
            Assert.True(exeAndLib[0].UseInstallFile);
            Assert.False(exeAndLib[1].CreateShortcut || exeAndLib[1].RunProgram);
            Assert.False(dependency[0].CreateShortcut || dependency[0].RunProgram);
            // The dependency keeps RegisterAssembly, so only shortcut and run are cleared for it.
            Assert.True(dependency[0].RegisterAssembly);
            Assert.DoesNotContain("createshortcut=\"1\" runprogram=\"1\"", File.ReadAllText(file));
        }
    }
}
