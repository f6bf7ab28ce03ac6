/*
 * Holds one setup's settings as XML text, plus the output and dependency lists that match it and
 * the checks shared by the SetupProperties dialog tests. AssertOkSavesEveryPage writes Xml and
 * opens the dialog through the caller's delegate. It then checks every page against Xml with
 * AssertPagesShowFile and changes one control per page with EditEveryPage. Finally it presses OK,
 * rereads the file and checks each change with AssertEdited. EditEveryPage and AssertEdited must
 * stay in step, with one matching assert for each edit. Dialogs and properties from different
 * assemblies go through delegates and dynamic, so one routine serves each of them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SyteTor.ObleLio;
using Xunit;

namespace SyteTor.Tests
{
    /// <summary>
    /// A settings file of a setup with one Windows exe, one library and one dependency, and what
    /// each Setup Properties page must show of it and save back.
    /// </summary>
    static class Settings
    {
        /// <summary>
        /// These are the same paths as the filename attributes in Xml, so a list built from them
        /// matches the saved entries.
        /// </summary>
        public const string Exe = "/p/bin/App.exe", Lib = "/p/bin/Lib.dll", Dep = "/p/ref/Dep.dll";

        /// <summary>
        /// Tests compare the file on disk with this exact text, so it must be written byte for byte
        /// as it stands here.
        /// </summary>
        public const string Xml = @"<?xml version=""1.0"" encoding=""utf-8""?>
<iasettings>
<projectproperties><manufacturer>Acme</manufacturer><productname>Rocket</productname><productversion>2.1.0</productversion>
<productcode>{11111111-1111-1111-1111-111111111111}</productcode><upgradecode>{22222222-2222-2222-2222-222222222222}</upgradecode>
<language>12</language><languagename>French</languagename></projectproperties>
<summary><title>Rocket Setup</title><subject>Rockets</subject><author>Ann</author><summarycomments>Fast</summarycomments>
<revisioncode>{33333333-3333-3333-3333-333333333333}</revisioncode><uacelevation>highestAvailable</uacelevation></summary>
<addremove><publishername>Acme Inc</publishername><contactname>Bob</contactname><helplink>http://acme.example/help</helplink>
<productupdatelink>http://acme.example/up</productupdatelink><addremovecomments>(c) Acme</addremovecomments><iconfile></iconfile></addremove>
<codegen><generateincludefiles>1</generateincludefiles><generatefeatures>0</generatefeatures><refreshscript>0</refreshscript></codegen>
<compilervariables><variables>a=1,b=x=y</variables></compilervariables>
<build><buildtype>1</buildtype></build>
<files>
<filedetails filename=""/p/bin/App.exe"" targetlocation=""$TARGETDIR$"" generatenativeimage=""0"" registerassembly=""0"" runinstallerclass=""0"" createshortcut=""1"" runprogram=""1"" installfilecommand=""1"" />
<filedetails filename=""/p/bin/Lib.dll"" targetlocation=""$COMMONFILES$"" generatenativeimage=""1"" registerassembly=""0"" runinstallerclass=""0"" createshortcut=""0"" runprogram=""0"" installfilecommand=""0"" />
</files>
<dependencies><dependencydetails filename=""/p/ref/Dep.dll"" targetlocation=""$TARGETDIR$"" generatenativeimage=""0"" registerassembly=""0"" runinstallerclass=""1"" createshortcut=""0"" runprogram=""0"" installfilecommand=""0"" /></dependencies>
<dialogtheme><themetype>4</themetype><themename>Classic</themename></dialogtheme>
<authenticode><sign>1</sign><certificatefile>/k/cert.spc</certificatefile><keyfile>/k/key.pvk</keyfile><productinfourl>http://acme.example</productinfourl>
<authpassword>pw</authpassword><timestampurl>http://ts.example</timestampurl></authenticode>
<compression><compressiontype>3</compressiontype><encrypt>0</encrypt><compressionpassword></compressionpassword></compression>
<output><outputtype>0</outputtype><location></location><filename>RocketSetup</filename><calculatefilehash>0</calculatefilehash><refreshrevisioncode>1</refreshrevisioncode></output>
</iasettings>";

        public static string Write(string folder)
        {
            string file = Path.Combine(folder, "Rocket.iap_xml");
            // This overwrites any earlier file and returns its path, which tests also use as a
            // file that is neither an icon nor an image.
            File.WriteAllText(file, Xml);
            return file;
        }

        /// <summary>
        /// Each call builds new entries, so a test can change their flags without reaching another
        /// test's lists.
        /// </summary>
        public static List<VSOutputFile> Outputs()
        {
            // The exe comes first and the library second, which is why OutputFiles[0] and
            // OutputFiles[1] stand for them in the asserts.
            return new List<VSOutputFile> { Entry(Exe, EProjectOutputType.EpotWINEXE), Entry(Lib, EProjectOutputType.EpotDLL) };
        }

        public static List<VSOutputFile> Dependencies()
        {
            // The dependency's type is EpotNone.
            return new List<VSOutputFile> { Entry(Dep, EProjectOutputType.EpotNone) };
        }

        public static VSOutputFile Entry(string file, EProjectOutputType type)
        {
            // Only the file and the type are set; every flag keeps the default that VSOutputFile
            // gives it.
            VSOutputFile entry = new VSOutputFile();
            entry.OutputFile = file;
            entry.OutputFileType = type;
            return entry;
        }

        public static void AssertPagesShowFile(Dictionary<string, Control> pages)
        {
            Assert.Equal("Acme", Ui.Find<TextBox>(pages["Project"], "txtManufacturer").Text);
            Assert.Equal("French", Ui.Find<ComboBox>(pages["Project"], "cbLanguage").Text);
            Assert.Equal("Rocket Setup", Ui.Find<TextBox>(pages["Summary"], "txtTitle").Text);
            Assert.Equal(1, Ui.Find<ComboBox>(pages["Summary"], "cboxUACElevation").SelectedIndex);
            Assert.Equal("Bob", Ui.Find<TextBox>(pages["Add-Remove"], "txtContactName").Text);
            Assert.Equal(new[] { "a=1", "b=x=y" }, Ui.Find<TextBox>(pages["Compiler Variables"], "txtVariables").Lines);
            Assert.Equal("Classic", Ui.Find<ComboBox>(pages["Themes"], "cbThemes").Text);
            Assert.False(Ui.Find<CheckBox>(pages["Code Generation"], "chkGenFeatures").Checked);
            ListView files = Ui.Find<ListView>(pages["Files"], "lstFiles");
            // The Files page shows only the exe, while the Assemblies page lists the library and
            // the dependency with their targets.
            Assert.Equal("App.exe", files.Items.Cast<ListViewItem>().Single().Text);
            // This is expected checked because App.exe is saved with runprogram 1.
            Assert.True(Ui.Find<CheckBox>(pages["Files"], "chkRunProgram").Checked);
            ListView assemblies = Ui.Find<ListView>(pages["Assemblies"], "lstFiles");
            Assert.Equal(new[] { "Lib.dll|$COMMONFILES$", "Dep.dll|$TARGETDIR$" },
                assemblies.Items.Cast<ListViewItem>().Select(i => i.Text + "|" + i.SubItems[1].Text));
            // This is expected checked because Lib.dll, which is listed first, is saved with
            // generatenativeimage 1.
            Assert.True(Ui.Find<CheckBox>(pages["Assemblies"], "chkGenerateNativeImages").Checked);
            Assert.Equal(1, Ui.Find<ComboBox>(pages["Build"], "cbBuildType").SelectedIndex);
            Assert.Equal("/k/cert.spc", Ui.Find<TextBox>(pages["Authenticode"], "txtCertFile").Text);
            Assert.True(Ui.Find<CheckBox>(pages["Authenticode"], "chkSign").Checked);
            Assert.Equal(3, Ui.Find<ComboBox>(pages["Compression"], "cbStrength").SelectedIndex);
            Assert.Equal("RocketSetup", Ui.Find<TextBox>(pages["Output"], "txtOutputFileName").Text);
        }

        /// <summary>
        /// Each change differs from Xml, so saving it is visible after the reload.
        /// </summary>
        public static void EditEveryPage(Dictionary<string, Control> pages)
        {
            Ui.Find<TextBox>(pages["Project"], "txtManufacturer").Text = "Acme Two";
            Ui.Find<TextBox>(pages["Summary"], "txtTitle").Text = "Rocket Setup 2";
            Ui.Find<TextBox>(pages["Add-Remove"], "txtContactName").Text = "Carol";
            // The new line c=3 must come back joined as a=1,b=x=y,c=3.
            Ui.Find<TextBox>(pages["Compiler Variables"], "txtVariables").Lines = new[] { "a=1", "b=x=y", "c=3" };
            // Per AssertEdited, theme index 6 is Modern, and build index 2 is eWindowsInstaller.
            Ui.Find<ComboBox>(pages["Themes"], "cbThemes").SelectedIndex = 6;
            Ui.Find<CheckBox>(pages["Code Generation"], "chkGenFeatures").Checked = true;
            Ui.Find<CheckBox>(pages["Files"], "chkRunProgram").Checked = false;
            // The entry here is Lib.dll, which is saved as OutputFiles[1].
            Ui.Find<CheckBox>(pages["Assemblies"], "chkRegisterAssembly").Checked = true;
            Ui.Find<ComboBox>(pages["Build"], "cbBuildType").SelectedIndex = 2;
            Ui.Find<TextBox>(pages["Authenticode"], "txtTimeStampURL").Text = "http://ts2.example";
            Ui.Find<CheckBox>(pages["Compression"], "chkEncrypt").Checked = true;
            // The custom folder needs both the radio button and the text, which are asserted as
            // eCustomFolder and /out.
            Ui.Find<RadioButton>(pages["Output"], "rbCustomFolder").Checked = true;
            Ui.Find<TextBox>(pages["Output"], "txtCustomFolder").Text = "/out";
        }

        /// <summary>
        /// Opens a dialog over the settings file, checks that every page shows it, changes every
        /// page and presses OK; load reads the saved file anew.
        /// </summary>
        public static void AssertOkSavesEveryPage(Func<string, string, Form> open, Func<string, string, object> load)
        {
            string folder = Ui.TempFolder();
            string file = Write(folder);
            // Because dialog is dynamic, the using block and IsDataModified work on whichever
            // dialog open returns. The dialog is disposed before load reads the file, so only what
            // OK wrote is checked.
            using (dynamic dialog = open(folder, file))
            {
                var pages = Ui.OpenAllPages(dialog);
                AssertPagesShowFile(pages);
                EditEveryPage(pages);
                Ui.Press(dialog, "btnOK");
                Assert.True(dialog.IsDataModified);
            }
            // load builds a new property from the file, so values still held in memory by the
            // dialog do not count.
            AssertEdited(load(folder, file));
        }

        /// <summary>
        /// Takes either dialog's SetupProperty, read anew from the saved file.
        /// </summary>
        public static void AssertEdited(dynamic saved)
        {
            // The casts give each dynamic value a static type, so Assert's overloads resolve as
            // they would in typed code.
            Assert.Equal("Acme Two", (string)saved.ProjectData.Manufacturer);
            Assert.Equal("Rocket Setup 2", (string)saved.SummaryData.Title);
            Assert.Equal("Carol", (string)saved.AddRemoveData.ContactName);
            Assert.Equal("a=1,b=x=y,c=3", (string)saved.CompilerVariableData.ToString());
            Assert.Equal(eTheme.eModern, (eTheme)saved.ThemeData.ThemeType);
            Assert.Equal("Modern", (string)saved.ThemeData.ThemeName);
            Assert.True((bool)saved.CodeGenData.GenerateFeatures);
            // OutputFiles[0] is the exe and OutputFiles[1] is the library, in the order Outputs
            // builds them.
            Assert.False((bool)saved.OutputFiles[0].RunProgram);
            Assert.True((bool)saved.OutputFiles[1].RegisterAssembly);
            Assert.Equal(eBuild.eWindowsInstaller, (eBuild)saved.BuildData.BuildSetting);
            Assert.Equal("http://ts2.example", (string)saved.AuthData.TimeStampURL);
            Assert.True((bool)saved.CompressionData.UseEncryption);
            Assert.Equal(eOutputFolder.eCustomFolder, (eOutputFolder)saved.OutputData.FolderType);
            Assert.Equal("/out", (string)saved.OutputData.FolderLocation);
        }
    }
}
