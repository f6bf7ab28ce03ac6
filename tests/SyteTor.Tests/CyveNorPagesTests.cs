/*
 * Checks that pages from the CyveNor reference, each hosted alone on a form, fill their controls
 * from the data object they are given and copy edits back into that same object on
 * SaveControlData, and that SetupProperty then writes those edits to the settings file. Each page
 * is bound to a data object that SetupProperty holds, so a page save changes the property itself,
 * and a later SaveData and reload show the edit. The extern alias makes these page types resolve
 * through the CyveNor reference. The theme test pairs its ThemeProperties page with
 * SyteTor.GalsaVan.UI's SetupProperty.
 */
extern alias CyveNor;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CyveNor::CyveNor.GalsaVan.UI;
using SyteTor.ObleLio;
using Xunit;
using ThemeProperties = CyveNor::SyteTor.GalsaVan.UI.ThemeProperties;

namespace SyteTor.Tests
{
    /// <summary>
    /// 003's pages, each shown on a form over its data, edited and saved.
    /// </summary>
    public class CyveNorPagesTests
    {
        /// <summary>
        /// After Show, this pumps the pending window messages so the page has handled what showing
        /// it queued before the test reads its controls.
        /// </summary>
        static void Show(Control page)
        {
            Form host = new Form();
            host.Controls.Add(page);
            host.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Reads the settings file inside folder, passing folder as both of the first two arguments
        /// and null for the two lists.
        /// </summary>
        static SetupProperty Load(string folder)
        {
            return new SetupProperty(folder, folder, Path.Combine(folder, "Rocket.iap_xml"), null, null);
        }

        [Fact]
        public void ProjectAndAddRemovePagesLoadAndSaveTheirData()
        {
            string folder = Ui.TempFolder();
            Settings.Write(folder);
            // A real 16 by 16 icon file, built from a bitmap handle, gives the Add-Remove page
            // something it can preview.
            string icon = Path.Combine(folder, "Rocket.ico");
            using (Bitmap bitmap = new Bitmap(16, 16))
            using (Icon ico = Icon.FromHandle(bitmap.GetHicon()))
            using (FileStream file = File.Create(icon))
            {
                ico.Save(file);
            }
            SetupProperty property = Load(folder);
            property.AddRemoveData.IconFile = icon;
            // Both pages get the objects that property holds, not copies made here, so
            // SaveControlData edits what SaveData later writes.
            ProjectProperties project = new ProjectProperties();
            project.ProjectData = property.ProjectData;
            AddRemoveProperties addRemove = new AddRemoveProperties();
            addRemove.AddRemoveData = property.AddRemoveData;
            Show(project);
            Show(addRemove);

            Assert.Equal("Acme", Ui.Find<TextBox>(project, "txtManufacturer").Text);
            Assert.Equal("French", Ui.Find<ComboBox>(project, "cbLanguage").Text);
            Assert.Equal("Bob", Ui.Find<TextBox>(addRemove, "txtContactName").Text);
            Assert.NotNull(Ui.Find<PictureBox>(addRemove, "iconPictureBox").Image);
            Ui.Find<TextBox>(project, "txtManufacturer").Text = "Acme Two";
            // The language is chosen by value. After the reload, LanguageName must read German,
            // although only the enum was set.
            Ui.Find<ComboBox>(project, "cbLanguage").SelectedValue = eLanguage.german;
            Ui.Find<TextBox>(addRemove, "txtContactName").Text = "Carol";
            project.SaveControlData();
            addRemove.SaveControlData();
            Assert.True(project.IsDataModified && addRemove.IsDataModified);
            // The reload below reads a new SetupProperty from disk, so the asserts see only what
            // SaveData wrote.
            property.SaveData();

            SetupProperty saved = Load(folder);
            Assert.Equal("Acme Two", saved.ProjectData.Manufacturer);
            Assert.Equal(eLanguage.german, saved.ProjectData.Language);
            Assert.Equal("German", saved.ProjectData.LanguageName);
            Assert.Equal("Carol", saved.AddRemoveData.ContactName);
            Assert.Equal(icon, saved.AddRemoveData.IconFile);
        }

        [Fact]
        public void AnIconThatIsNoIconLeavesThePreviewBlank()
        {
            string folder = Ui.TempFolder();
            // Load runs before any settings file exists, so the constructor must accept a missing
            // file. Settings.Write here only yields a file that is not an icon.
            SetupProperty property = Load(folder);
            property.AddRemoveData.IconFile = Settings.Write(folder);
            AddRemoveProperties addRemove = new AddRemoveProperties();
            addRemove.AddRemoveData = property.AddRemoveData;
            System.Exception failure = null;
            // Exceptions raised while the message loop runs during Show go to
            // Application.ThreadException, so this handler records any of them instead of letting
            // it escape.
            System.Threading.ThreadExceptionEventHandler onFailure = (sender, e) => failure = e.Exception;
            Application.ThreadException += onFailure;
            Show(addRemove);
            // The event is static, so the handler is removed before the asserts to keep it from
            // catching failures in other tests.
            Application.ThreadException -= onFailure;
            Assert.Null(failure);
            Assert.Null(Ui.Find<PictureBox>(addRemove, "iconPictureBox").Image);
        }

        [Fact]
        public void ASaveThatFailsIsReported()
        {
            string folder = Ui.TempFolder();
            // The folder Gone never exists. Building the property must still succeed, while
            // SaveData lets the DirectoryNotFoundException through.
            Assert.Throws<DirectoryNotFoundException>(() => Load(Path.Combine(folder, "Gone")).SaveData());
        }

        [Fact]
        public void ThemePageShowsTheThemesTipAndSavesTheChoice()
        {
            string folder = Ui.TempFolder();
            // The tip is written where the page is expected to read it,
            // Dialogs/Classic/Classic.txt under the folder, and it must appear verbatim in
            // txtThemeTip.
            Directory.CreateDirectory(Path.Combine(folder, "Dialogs", "Classic"));
            File.WriteAllText(Path.Combine(folder, "Dialogs", "Classic", "Classic.txt"), "Grey and square.");
            SyteTor.GalsaVan.UI.SetupProperty property = new SyteTor.GalsaVan.UI.SetupProperty(folder, folder, null, null);
            property.ThemeData.ThemeType = eTheme.eClassic;
            property.ThemeData.ThemeName = "Classic";
            ThemeProperties page = new ThemeProperties();
            page.ThemeData = property.ThemeData;
            Show(page);

            Assert.Equal("Classic", Ui.Find<ComboBox>(page, "cbThemes").Text);
            Assert.Equal("Grey and square.", Ui.Find<TextBox>(page, "txtThemeTip").Text);
            // Per the asserts, index 6 is the Modern theme. No SaveData runs, so the check reads
            // property.ThemeData, which the page shares.
            Ui.Find<ComboBox>(page, "cbThemes").SelectedIndex = 6;
            page.SaveControlData();
            Assert.True(page.IsDataModified);
            Assert.Equal(eTheme.eModern, property.ThemeData.ThemeType);
            Assert.Equal("Modern", property.ThemeData.ThemeName);
        }
    }
}
