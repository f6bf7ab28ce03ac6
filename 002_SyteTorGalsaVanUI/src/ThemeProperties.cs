/*
 * Property page for choosing a setup theme from a fixed list; it reads and writes a ThemeProperty
 * supplied through ThemeData before the page loads. On load it fills the combo box and selects the
 * stored theme. It also shows that theme's tip text and preview image, taken from files under the
 * dialogs folder named in ThemeData. Changing the selection refreshes both, and the view button
 * launches the theme's executable. SaveControlData writes the selected theme back only if its type
 * differs from the stored one, and then sets the modified flag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.IO;

using SyteTor.ObleLio;

namespace SyteTor.GalsaVan.UI
{
    public partial class ThemeProperties : BaseControl
    {
        private ThemeProperty m_Property;
        /// <summary>
        /// Stays false while the combo box is being filled, so the selection events raised by
        /// assigning DataSource and SelectedValue do not redraw the tip and image first.
        /// </summary>
        private bool m_Init;
        /// <summary>
        /// Empty until InitControlData copies it from ThemeData; until then, paths built from it
        /// are relative to the current directory.
        /// </summary>
        private string m_DialogsLocation = string.Empty;

        public ThemeProperties()
        {
            InitializeComponent();
        }       

        public ThemeProperty ThemeData
        {
            get { return m_Property; }
            set { m_Property = value; }
        }

        protected override void InitControlData()
        {
            List<Theme> lstThemes = new List<Theme>();
            lstThemes.Add(new Theme("Alpha", eTheme.eAlpha));
            lstThemes.Add(new Theme("Attractive", eTheme.eAttractive));
            lstThemes.Add(new Theme("Bejeweled", eTheme.eBejeweled));
            lstThemes.Add(new Theme("Bluewave", eTheme.eBluewave));
            lstThemes.Add(new Theme("Classic", eTheme.eClassic));
            lstThemes.Add(new Theme("Emerald", eTheme.eEmerald));
            lstThemes.Add(new Theme("Modern", eTheme.eModern));
            lstThemes.Add(new Theme("Official", eTheme.eOfficial));
            lstThemes.Add(new Theme("Orangehue", eTheme.eOrangehue));
            lstThemes.Add(new Theme("Plain", eTheme.ePlain));
            lstThemes.Add(new Theme("Swoosh", eTheme.eSwoosh));
            lstThemes.Add(new Theme("Titanium", eTheme.eTitanium));
            lstThemes.Add(new Theme("Web Deployment", eTheme.eWebDeployment));
            lstThemes.Add(new Theme("Windows Installer", eTheme.eWindowsInstaller));

            // Binding uses the Theme properties ThemeName and ThemeType, so assigning
            // SelectedValue below matches on the stored ThemeType.
            cbThemes.DisplayMember = "ThemeName";
            cbThemes.ValueMember = "ThemeType";
            cbThemes.DataSource = lstThemes;

            if (ThemeData != null)
            {
                m_DialogsLocation = ThemeData.DialogsLocation;
                cbThemes.SelectedValue = ThemeData.ThemeType;
                // The tip and image are found using the stored ThemeName rather than the name of
                // the selected list item.
                DisplayThemeTip(ThemeData.ThemeName);
                DisplayThemeImage(ThemeData.ThemeName);
            }
            m_Init = true;
        }

        public override void SaveControlData()
        {
            if (ThemeData != null)
            {
                Theme thm = cbThemes.SelectedItem as Theme;
                // Compares by type only. When the types match, the stored name is left as it is
                // and m_DataModified keeps its previous value.
                if (ThemeData.ThemeType != thm.ThemeType)
                {
                    ThemeData.ThemeName = thm.ThemeName;
                    ThemeData.ThemeType = thm.ThemeType;
                    m_DataModified = true;
                }
            }
        }

        /// <summary>
        /// Launches &lt;DialogsLocation&gt;\&lt;ThemeName&gt;\&lt;ThemeName&gt;.exe for the theme
        /// selected in the list. For example, Modern runs Modern\Modern.exe under the dialogs folder.
        /// </summary>
        private void btnViewTheme_Click(object sender, EventArgs e)
        {
            if (ThemeData != null)
            {
                Theme thm = cbThemes.SelectedItem as Theme;
                string strThemesPath    = Path.Combine(m_DialogsLocation, thm.ThemeName);
                string strPath          = Path.Combine(strThemesPath, thm.ThemeName) + ".exe";
                System.Diagnostics.Process.Start(strPath);
            }
        }

        /// <summary>
        /// Does nothing during initialization, which shows the stored theme itself once the list
        /// and the folder path are both set.
        /// </summary>
        private void cbThemes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_Init)
            {
                Theme thm = cbThemes.SelectedItem as Theme;
                DisplayThemeTip(thm.ThemeName);
                DisplayThemeImage(thm.ThemeName);
            }

        }

        /// <summary>
        /// Clears the text first so that a theme with no .txt file shows nothing rather than the
        /// previous tip. For example, Modern reads &lt;DialogsLocation&gt;\Modern\Modern.txt.
        /// </summary>
        private void DisplayThemeTip(string themeName)
        {
            txtThemeTip.Text = string.Empty;
            string strThemesPath = Path.Combine(m_DialogsLocation, themeName);
            string strPath = Path.Combine(strThemesPath, themeName) + ".txt";
            if (File.Exists(strPath))
            {
                using (TextReader reader = new StreamReader(strPath))
                {
                    txtThemeTip.Text = reader.ReadToEnd();
                }
            }
        }
        /// <summary>
        /// Looks for ad.bmp in the theme's folder. Clearing ImageLocation first blanks the preview
        /// when that file is missing.
        /// </summary>
        private void DisplayThemeImage(string themeName)
        {
            themePictureBox.ImageLocation = "";
            string strThemesPath = Path.Combine(m_DialogsLocation, themeName);
            string strPath = Path.Combine(strThemesPath, "ad.bmp");
            if (File.Exists(strPath))
            {
                themePictureBox.ImageLocation = strPath;
            }
        }
    }
}
