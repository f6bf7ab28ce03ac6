/*
 * A Windows Forms panel that lets the user pick a setup dialog theme for a ThemeProperty.
 * InitControlData binds a fixed list of themes to the combo box, selects the stored theme and
 * shows that theme's description text and preview image, both read from files under the dialogs
 * folder. Later changes of selection refresh the same preview. SaveControlData copies the chosen
 * theme back only when its type differs, and View Theme starts the theme's executable from that
 * folder. ThemeData must be set before InitControlData so that the dialogs folder is known.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using SyteTor.ObleLio;

namespace SyteTor.PelviRo.UI
{
	/// <summary>
	/// ThemeSelection. 
	/// </summary>
	public class ThemeProperties : SyteTor.PelviRo.UI.BaseControl
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.GroupBox addRemoveGroupBox;
		private System.Windows.Forms.Label lblPublisherName;
		private System.Windows.Forms.Button btnViewTheme;
		private System.Windows.Forms.ComboBox cbThemes;
		private System.Windows.Forms.TextBox txtThemeTip;
		private System.Windows.Forms.PictureBox themePictureBox;

		ThemeProperty m_Property = null;
		private string m_DialogsLocation = string.Empty;

		/// <summary>
		/// False until InitControlData finishes. While it is false, SelectedIndexChanged events
		/// raised during binding and preselection do not load previews before the dialogs folder
		/// has been read.
		/// </summary>
		private bool m_Init = false;
		/// <summary>
		/// Constructor. 
		/// </summary>
		public ThemeProperties()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		public ThemeProperty ThemeData
		{
			get{return m_Property;}
			set{m_Property = value;}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.addRemoveGroupBox = new System.Windows.Forms.GroupBox();
			this.themePictureBox = new System.Windows.Forms.PictureBox();
			this.txtThemeTip = new System.Windows.Forms.TextBox();
			this.btnViewTheme = new System.Windows.Forms.Button();
			this.cbThemes = new System.Windows.Forms.ComboBox();
			this.lblPublisherName = new System.Windows.Forms.Label();
			this.addRemoveGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// addRemoveGroupBox
			// 
			this.addRemoveGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.addRemoveGroupBox.Controls.Add(this.themePictureBox);
			this.addRemoveGroupBox.Controls.Add(this.txtThemeTip);
			this.addRemoveGroupBox.Controls.Add(this.btnViewTheme);
			this.addRemoveGroupBox.Controls.Add(this.cbThemes);
			this.addRemoveGroupBox.Controls.Add(this.lblPublisherName);
			this.addRemoveGroupBox.Location = new System.Drawing.Point(3, 4);
			this.addRemoveGroupBox.Name = "addRemoveGroupBox";
			this.addRemoveGroupBox.Size = new System.Drawing.Size(326, 290);
			this.addRemoveGroupBox.TabIndex = 0;
			this.addRemoveGroupBox.TabStop = false;
			this.addRemoveGroupBox.Text = "Theme Selection";
			// 
			// themePictureBox
			// 
			this.themePictureBox.Location = new System.Drawing.Point(11, 69);
			this.themePictureBox.Name = "themePictureBox";
			this.themePictureBox.Size = new System.Drawing.Size(300, 149);
			this.themePictureBox.TabIndex = 4;
			this.themePictureBox.TabStop = false;
			// 
			// txtThemeTip
			// 
			this.txtThemeTip.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.txtThemeTip.Location = new System.Drawing.Point(11, 224);
			this.txtThemeTip.Multiline = true;
			this.txtThemeTip.Name = "txtThemeTip";
			this.txtThemeTip.ReadOnly = true;
			this.txtThemeTip.Size = new System.Drawing.Size(300, 60);
			this.txtThemeTip.TabIndex = 3;
			this.txtThemeTip.Text = "";
			// 
			// btnViewTheme
			// 
			this.btnViewTheme.Location = new System.Drawing.Point(236, 40);
			this.btnViewTheme.Name = "btnViewTheme";
			this.btnViewTheme.Size = new System.Drawing.Size(76, 23);
			this.btnViewTheme.TabIndex = 2;
			this.btnViewTheme.Text = "&View Theme";
			this.btnViewTheme.Click += new System.EventHandler(this.btnViewTheme_Click);
			// 
			// cbThemes
			// 
			this.cbThemes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbThemes.Location = new System.Drawing.Point(11, 40);
			this.cbThemes.Name = "cbThemes";
			this.cbThemes.Size = new System.Drawing.Size(219, 21);
			this.cbThemes.TabIndex = 1;
			this.cbThemes.SelectedIndexChanged += new System.EventHandler(this.cbThemes_SelectedIndexChanged);
			// 
			// lblPublisherName
			// 
			this.lblPublisherName.AutoSize = true;
			this.lblPublisherName.Location = new System.Drawing.Point(8, 24);
			this.lblPublisherName.Name = "lblPublisherName";
			this.lblPublisherName.Size = new System.Drawing.Size(130, 16);
			this.lblPublisherName.TabIndex = 0;
			this.lblPublisherName.Text = "Available Setup &Themes:";
			// 
			// ThemeProperties
			// 
			this.Controls.Add(this.addRemoveGroupBox);
			this.Name = "ThemeProperties";
			this.Size = new System.Drawing.Size(337, 300);
			this.addRemoveGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Init
		protected override void InitControlData()
		{
			ArrayList themes = new ArrayList();
			//Create a list of themes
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

			// DisplayMember and ValueMember are set before DataSource; ValueMember is what lets
			// the SelectedValue assignment below find an item by its eTheme.
			cbThemes.DisplayMember = "ThemeName";
			cbThemes.ValueMember = "ThemeType";
			cbThemes.DataSource = themes;

			if( ThemeData != null )
			{
				m_DialogsLocation	= ThemeData.DialogsLocation;
				// The previews use the stored ThemeName rather than the selected item. They are
				// loaded by direct calls because m_Init still suppresses the change event.
				cbThemes.SelectedValue	= ThemeData.ThemeType;

				DisplayThemeTip(ThemeData.ThemeName);
				DisplayThemeImage(ThemeData.ThemeName);
			}
			m_Init = true;
		}

		/// <summary>
		/// Save the control data in memory
		/// </summary>
		public override void SaveControlData()
		{
			if( ThemeData != null )
			{
				Theme selectedTheme = cbThemes.SelectedItem as Theme;

				// Only the type is compared, so a stored name that differs from the list while the
				// type matches is kept unchanged.
				if( ThemeData.ThemeType != selectedTheme.ThemeType )
				{
					ThemeData.ThemeName = selectedTheme.ThemeName;
					ThemeData.ThemeType = selectedTheme.ThemeType;

					m_DataModified = true;
				}
			}
		}

		#endregion

		private void btnViewTheme_Click(object sender, System.EventArgs e)
		{
			if( ThemeData != null )
			{
				// This launches the theme selected in the combo. For example,
				// <dialogs>\Official\Official.exe.
				Theme selectedTheme = cbThemes.SelectedItem as Theme;
				string themeDir = Path.Combine(m_DialogsLocation, selectedTheme.ThemeName);
				string filePath = Path.Combine(themeDir, selectedTheme.ThemeName) + ".exe";
				Process.Start(filePath);
			}
		}

		private void cbThemes_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( m_Init )
			{
				Theme selectedTheme = cbThemes.SelectedItem as Theme;

				DisplayThemeTip(selectedTheme.ThemeName);
				DisplayThemeImage(selectedTheme.ThemeName);
			}
		}

		/// <summary>
		/// Reads &lt;dialogs&gt;\&lt;theme&gt;\&lt;theme&gt;.txt in full; for the theme Official
		/// that is &lt;dialogs&gt;\Official\Official.txt.
		/// </summary>
		private void DisplayThemeTip(string themeName)
		{
			// The tip is cleared first so a theme without its .txt file shows nothing rather than
			// the previous theme's text.
			this.txtThemeTip.Text = string.Empty;
			string themeDir = Path.Combine(m_DialogsLocation, themeName);
			string filePath = Path.Combine(themeDir, themeName) + ".txt";
			if (File.Exists(filePath))
			{
				using (TextReader textReader = new StreamReader(filePath))
				{
					this.txtThemeTip.Text = textReader.ReadToEnd();
				}
			}
		}

		private void DisplayThemeImage(string themeName)
		{
			// The image is cleared first for the same reason, and disposed, which releases its
			// file. The file read is <dialogs>\<theme>\ad.bmp.
			if(themePictureBox.Image != null)
				themePictureBox.Image.Dispose();
			themePictureBox.Image = null;
			string themeDir = Path.Combine(m_DialogsLocation, themeName);
			string filePath = Path.Combine(themeDir, "ad.bmp");
			if (File.Exists(filePath))
			{
				themePictureBox.Image = System.Drawing.Image.FromFile(filePath);
			}
		}
	}
}
