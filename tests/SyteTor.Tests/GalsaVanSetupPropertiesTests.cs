/*
 * Drives the GalsaVan SetupProperties dialog over Settings.Xml. Pressing OK must save an edit on
 * every page, and Cancel must leave the file exactly as written. The file target form opened from
 * the Files and Assemblies pages must change an entry's TargetLocation. Each test builds
 * SetupProperty with fresh read-only copies of the output and dependency lists from Settings.
 */
using System.IO;
using System.Windows.Forms;
using SyteTor.GalsaVan.UI;
using Xunit;

namespace SyteTor.Tests
{
    public class GalsaVanSetupPropertiesTests
    {
        static SetupProperty Load(string folder, string file)
        {
            return new SetupProperty(folder, folder, file, Settings.Outputs().AsReadOnly(), Settings.Dependencies().AsReadOnly());
        }

        [Fact]
        public void OkSavesAChangeOnEveryPage()
        {
            // The shared routine gets one delegate that opens the dialog and one that rereads the
            // saved file.
            Settings.AssertOkSavesEveryPage((folder, file) => new SetupProperties(Load(folder, file)), Load);
        }

        [Fact]
        public void CancelWritesNothing()
        {
            string folder = Ui.TempFolder();
            string file = Settings.Write(folder);
            using (SetupProperties dialog = new SetupProperties(Load(folder, file)))
            {
                Settings.EditEveryPage(Ui.OpenAllPages(dialog));
                Ui.Press(dialog, "btnCancel");
                Assert.False(dialog.IsDataModified);
            }
            // Comparing the whole text with Settings.Xml catches any write, even a write of a
            // single field.
            Assert.Equal(Settings.Xml, File.ReadAllText(file));
        }

        [Fact]
        public void FilesAndAssembliesPagesSaveTheChosenTarget()
        {
            string folder = Ui.TempFolder();
            string file = Settings.Write(folder);
            using (SetupProperties dialog = new SetupProperties(Load(folder, file)))
            {
                var pages = Ui.OpenAllPages(dialog);
                Ui.Select(dialog, "Files");
                // The Files page lists only App.exe, so this sets OutputFiles[0]. The first item
                // on the Assemblies page, Lib.dll, is OutputFiles[1].
                Ui.Answer<FileTargetForm>(() => Ui.Press(pages["Files"], "btnProperties"), target =>
                {
                    Ui.Find<ComboBox>(target, "cbTargetDir").Text = "$PROGRAMFILES$/Rocket";
                    Ui.Press(target, "btnOK");
                });
                Ui.Select(dialog, "Assemblies");
                Ui.Answer<FileTargetForm>(() => Ui.Press(pages["Assemblies"], "btnProperties"), target =>
                {
                    Ui.Find<RadioButton>(target, "rbGAC").Checked = true;
                    Ui.Press(target, "btnOK");
                });
                // The Files list must show the new target before OK is pressed.
                Assert.Equal("$PROGRAMFILES$/Rocket", Ui.Find<ListView>(pages["Files"], "lstFiles").Items[0].SubItems[1].Text);
                Ui.Press(dialog, "btnOK");
            }
            SetupProperty saved = Load(folder, file);
            Assert.Equal("$PROGRAMFILES$/Rocket", saved.OutputFiles[0].TargetLocation);
            // Checking rbGAC is saved as the literal target GAC.
            Assert.Equal("GAC", saved.OutputFiles[1].TargetLocation);
        }
    }
}
