/*
 * Shows a fixed list of fourteen setup themes in a drop-down and lets the user preview one and
 * choose it for the ThemeData object. InitControlData binds the list, takes the dialogs folder
 * from ThemeData, selects its current theme and shows that theme's tip text and picture. Only
 * after that is m_Init set, so later selection changes refresh the tip and picture. Each theme's
 * files sit in a subfolder named after it under the dialogs folder. SaveControlData copies the
 * chosen theme back into ThemeData and flags a change only when its type differs.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using SyteTor.ObleLio;

namespace SyteTor.GalsaVan.UI
{
    /// <summary>
    /// Class implements the Theme options dialog
    /// </summary>
    public partial class ThemeProperties : BaseControl
    {
        /// <summary>
        /// Stays empty unless ThemeData is present at init, in which case theme paths resolve
        /// relative to the working directory.
        /// </summary>
        private string m_DialogsLocation = string.Empty;
        private ThemeProperty m_Property;
        private bool m_Init;

        public ThemeProperties()
        {
            InitializeComponent();
        }

        public ThemeProperty ThemeData
        {
            get { return m_Property; }
            set { m_Property = value; }
        }

        #region Overridden methods
        protected override void InitControlData()
        {
            List<Theme> themes = new List<Theme>();
            themes.Add(new Theme("Alpha", eTheme.eAlpha));
            themes.Add(new Theme("Attractive", eTheme.eAttractive));
            themes.Add(new Theme("Bejeweled", eTheme.eBejeweled));
            themes.Add(new Theme("Bluewave", eTheme.eBluewave));
            themes.Add(new Theme("Classic", eTheme.eClassic));
            themes.Add(new Theme("Emerald", eTheme.eEmerald));
            themes.Add(new Theme("Modern", eTheme.eModern));
            themes.Add(new Theme("Official", eTheme.eOfficial));
            themes.Add(new Theme("Orangehue", eTheme.eOrangehue));
            themes.Add(new Theme("Plain", eTheme.ePlain));
            themes.Add(new Theme("Swoosh", eTheme.eSwoosh));
            themes.Add(new Theme("Titanium", eTheme.eTitanium));
            themes.Add(new Theme("Web Deployment", eTheme.eWebDeployment));
            themes.Add(new Theme("Windows Installer", eTheme.eWindowsInstaller));

            // These name Theme properties; through ValueMember, the SelectedValue set below is
            // matched against each item's ThemeType.
            this.cbThemes.DisplayMember = "ThemeName";
            this.cbThemes.ValueMember = "ThemeType";
            this.cbThemes.DataSource = themes;

            if (this.ThemeData != null)
            {
                this.m_DialogsLocation = this.ThemeData.DialogsLocation;
                this.cbThemes.SelectedValue = this.ThemeData.ThemeType;
                // Tip and picture are looked up by ThemeData.ThemeName, not by the selected item,
                // so a stored name with no matching subfolder shows nothing.
                this.DisplayThemeTip(this.ThemeData.ThemeName);
                this.DisplayThemeImage(this.ThemeData.ThemeName);
            }

            // Binding the list and setting SelectedValue above can raise SelectedIndexChanged; the
            // handler ignores those events until this flag is set.
            m_Init = true;
        }

        public override void SaveControlData()
        {
            if (this.ThemeData != null)
            {
                Theme themeSelected = cbThemes.SelectedItem as Theme;
                // The same type leaves ThemeData and m_DataModified untouched.
                if (this.ThemeData.ThemeType != themeSelected.ThemeType)
                {
                    this.ThemeData.ThemeName = themeSelected.ThemeName;
                    this.ThemeData.ThemeType = themeSelected.ThemeType;
                    this.m_DataModified = true;
                }
            }
        }
        #endregion

        #region Event handlers
        private void btnViewTheme_Click(object sender, EventArgs e)
        {
            if (this.ThemeData != null)
            {
                // Launches the sample for the theme selected in the list, e.g. "Classic" runs
                // <location>\Classic\Classic.exe.
                Theme themeSelected = cbThemes.SelectedItem as Theme;
                // Uses the same folder scheme as the tip and picture lookups.
                string dialogsLoc = System.IO.Path.Combine(this.m_DialogsLocation, themeSelected.ThemeName);
                string themeLoc = System.IO.Path.Combine(dialogsLoc, themeSelected.ThemeName) + ".exe";
                System.Diagnostics.Process.Start(themeLoc);
            }
        }

        private void cbThemes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_Init)
            {
                Theme themeSelected = cbThemes.SelectedItem as Theme;
                this.DisplayThemeTip(themeSelected.ThemeName);
                this.DisplayThemeImage(themeSelected.ThemeName);
            }
        }
        #endregion

        #region Private methods
        private void DisplayThemeTip(string themeName)
        {
            // Cleared first so that a theme without a tip file does not keep showing the previous
            // theme's text.
            this.txtThemeTip.Text = string.Empty;

            string dialogsLoc = System.IO.Path.Combine(this.m_DialogsLocation, themeName);
            string tipLoc = System.IO.Path.Combine(dialogsLoc, themeName) + ".txt";
            if (System.IO.File.Exists(tipLoc))
            {
                using (System.IO.TextReader reader = new System.IO.StreamReader(tipLoc))
                {
                    this.txtThemeTip.Text = reader.ReadToEnd(); 
                }
            }
        }

        private void DisplayThemeImage(string themeName)
        {
            // Cleared first so that a theme without an image keeps no stale picture.
            this.themePictureBox.ImageLocation = "";

            string dialogsLoc = System.IO.Path.Combine(this.m_DialogsLocation, themeName);
            // For a dialogs folder C:\Dialogs and theme "Modern", this gives
            // C:\Dialogs\Modern\ad.bmp.
            string themeLoc = System.IO.Path.Combine(dialogsLoc, "ad.bmp");
            if (System.IO.File.Exists(themeLoc))
            {
                this.themePictureBox.ImageLocation = themeLoc;
            }
        }
        #endregion
    }
}
