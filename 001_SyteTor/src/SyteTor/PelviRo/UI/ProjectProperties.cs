/*
 * A WinForms control that edits an installer project's manufacturer, product name, version,
 * product and upgrade codes and default language, all held in a ProjectProperty object. The caller
 * assigns ProjectData, and InitControlData then fills the language list and copies that object's
 * values into the fields, creating a product code if the box is still empty. SaveControlData
 * writes back only the fields whose text differs and sets m_DataModified for each change.
 * ProjectData must be set before InitControlData runs, or the fields keep their blank designer
 * state apart from a generated product code.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using SyteTor.ObleLio;

namespace SyteTor.PelviRo.UI
{
	public class ProjectProperties : BaseControl
	{
		#region Windows.Forms Designer fields
		private System.Windows.Forms.GroupBox projectPropertiesGroupBox;
		private System.Windows.Forms.TextBox txtManufacturer;
		private System.Windows.Forms.Label lblManufacturer;
		private System.Windows.Forms.TextBox txtProductName;
		private System.Windows.Forms.Label lblProductName;
		private System.Windows.Forms.TextBox txtProductVersion;
		private System.Windows.Forms.Label lblProductVersion;
		private System.Windows.Forms.Button btnProductCode;
		private System.Windows.Forms.TextBox txtProductCode;
		private System.Windows.Forms.Label lblProductCode;
		private System.Windows.Forms.TextBox txtUpgradeCode;
		private System.Windows.Forms.Label lblUpgradeCode;
		private System.Windows.Forms.Label lblLanguage;
		private System.Windows.Forms.ComboBox cbLanguage;
		#endregion

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// The edited object, shared by reference with the caller, so edits saved here show up in
		/// the caller's copy.
		/// </summary>
		private ProjectProperty m_Property = null;

		public ProjectProperties()
		{
			InitializeComponent();

		}

		/// <summary>
		/// The UpgradeCode, ProductCode, and Name to use for each language setup project.
		/// </summary>
		public ProjectProperty ProjectData
		{
			get
			{
				return m_Property;
			}
			set
			{
				// The setter only stores the reference and does not refresh the fields; they are
				// filled only when InitControlData runs.
				m_Property = value;
			}
		}

		#region Window Events
		private void btnProductCode_Click(object sender, System.EventArgs e)
		{
			// Replaces the text with a fresh value; nothing reaches ProjectData until
			// SaveControlData runs.
			txtProductCode.Text = GetNewGuid();
		}
		#endregion

		protected override void InitControlData()
		{
			ArrayList languages = new ArrayList();
			languages.Add(new Language("English", eLanguage.english));
			languages.Add(new Language("Arabic", eLanguage.arabic));
			languages.Add(new Language("Basque", eLanguage.basque));
			languages.Add(new Language("Catalan", eLanguage.catalan));
			languages.Add(new Language("Chinese (PRC)", eLanguage.chineseprc));
			languages.Add(new Language("Chinese (Taiwan)", eLanguage.chinesetaiwan));
			languages.Add(new Language("Croatian", eLanguage.croatian));
			languages.Add(new Language("Czech", eLanguage.czech));
			languages.Add(new Language("Danish", eLanguage.danish));
			languages.Add(new Language("Dutch", eLanguage.dutch));
			languages.Add(new Language("Estonian", eLanguage.estonian));
			languages.Add(new Language("Finnish", eLanguage.finnish));
			languages.Add(new Language("French", eLanguage.french));
			languages.Add(new Language("German",eLanguage.german));
			languages.Add(new Language("Greek",eLanguage.greek));
			languages.Add(new Language("Hebrew",eLanguage.hebrew));
			languages.Add(new Language("Hungarian",eLanguage.hungarian));
			languages.Add(new Language("Italian",eLanguage.italian));
			languages.Add(new Language("Japanese",eLanguage.japanese));
			languages.Add(new Language("Korean",eLanguage.korean));
			languages.Add(new Language("Latvian",eLanguage.latvian));
			languages.Add(new Language("Lithuanian",eLanguage.lithuanian));
			languages.Add(new Language("Norwegian",eLanguage.norwegian));
			languages.Add(new Language("Polish",eLanguage.polish));
			languages.Add(new Language("Portugese (Brazil)",eLanguage.portugesebrazil));
			languages.Add(new Language("Portugese (Portugal)",eLanguage.portugeseportugal));
			languages.Add(new Language("Romanian",eLanguage.romanian));
			languages.Add(new Language("Slovak",eLanguage.slovak));
			languages.Add(new Language("Slovenian",eLanguage.slovenian));

			// ValueMember makes SelectedValue an eLanguage, so it can be matched directly against
			// ProjectData.Language below.
			cbLanguage.DisplayMember = "Name";
			cbLanguage.ValueMember = "LanguageType";

			// Binding comes after the members are named, so the list shows each Language by its
			// Name from the start.
			cbLanguage.DataSource = languages;
	
			if(ProjectData != null)
			{
				txtManufacturer.Text = ProjectData.Manufacturer;
				txtProductCode.Text = ProjectData.ProductCode;
				txtProductName.Text = ProjectData.ProductName;
				txtProductVersion.Text = ProjectData.ProductVersion;
				txtUpgradeCode.Text = ProjectData.UpgradeCode;

				// Select the current language
				cbLanguage.SelectedValue = ProjectData.Language;
			}
			
			// Fills an empty code with a fresh one, whether ProjectData was null or held an empty
			// code, so the field never starts blank.
			if(SetupProject.IsNullOrEmpty(txtProductCode.Text))
			{
				txtProductCode.Text = GetNewGuid();
			}
		}
		public override void SaveControlData()
		{
			if(ProjectData != null)
			{
				// String != compares values, so retyping identical text leaves m_DataModified
				// untouched; the flag is only ever set here, never cleared.
				if(ProjectData.Manufacturer != txtManufacturer.Text)
				{
					ProjectData.Manufacturer = txtManufacturer.Text;
					m_DataModified = true;
				}
				if(ProjectData.ProductCode != txtProductCode.Text)
				{
					ProjectData.ProductCode = txtProductCode.Text;
					m_DataModified = true;
				}
				if(ProjectData.ProductName != txtProductName.Text)
				{
					ProjectData.ProductName = txtProductName.Text;
					m_DataModified = true;
				}
				if(ProjectData.ProductVersion != txtProductVersion.Text)
				{
					ProjectData.ProductVersion = txtProductVersion.Text;
					m_DataModified = true;
				}
				if(ProjectData.UpgradeCode != txtUpgradeCode.Text)
				{
					ProjectData.UpgradeCode = txtUpgradeCode.Text;
					m_DataModified = true;
				}
				// The selected item is the Language object itself, which carries both the enum
				// value and its display name.
				Language lang = cbLanguage.SelectedItem as Language;
				if(ProjectData.Language != lang.LanguageType)
				{
					// Language and LanguageName are updated together so the stored name keeps
					// matching the enum; the name alone is never compared.
					ProjectData.Language = lang.LanguageType;
					ProjectData.LanguageName = lang.Name;
					m_DataModified = true;
				}				
			}
		}

		#region Windows.Forms designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components stays null unless the designer adds container-owned parts, so the check
			// avoids disposing nothing.
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Designer support - do not modify the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.projectPropertiesGroupBox = new System.Windows.Forms.GroupBox();
			this.cbLanguage = new System.Windows.Forms.ComboBox();
			this.lblLanguage = new System.Windows.Forms.Label();
			this.txtUpgradeCode = new System.Windows.Forms.TextBox();
			this.lblUpgradeCode = new System.Windows.Forms.Label();
			this.btnProductCode = new System.Windows.Forms.Button();
			this.txtProductCode = new System.Windows.Forms.TextBox();
			this.lblProductCode = new System.Windows.Forms.Label();
			this.txtProductVersion = new System.Windows.Forms.TextBox();
			this.lblProductVersion = new System.Windows.Forms.Label();
			this.txtProductName = new System.Windows.Forms.TextBox();
			this.lblProductName = new System.Windows.Forms.Label();
			this.txtManufacturer = new System.Windows.Forms.TextBox();
			this.lblManufacturer = new System.Windows.Forms.Label();
			this.projectPropertiesGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// projectPropertiesGroupBox
			// 
			this.projectPropertiesGroupBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.projectPropertiesGroupBox.Controls.Add(this.cbLanguage);
			this.projectPropertiesGroupBox.Controls.Add(this.lblLanguage);
			this.projectPropertiesGroupBox.Controls.Add(this.txtUpgradeCode);
			this.projectPropertiesGroupBox.Controls.Add(this.lblUpgradeCode);
			this.projectPropertiesGroupBox.Controls.Add(this.btnProductCode);
			this.projectPropertiesGroupBox.Controls.Add(this.txtProductCode);
			this.projectPropertiesGroupBox.Controls.Add(this.lblProductCode);
			this.projectPropertiesGroupBox.Controls.Add(this.txtProductVersion);
			this.projectPropertiesGroupBox.Controls.Add(this.lblProductVersion);
			this.projectPropertiesGroupBox.Controls.Add(this.txtProductName);
			this.projectPropertiesGroupBox.Controls.Add(this.lblProductName);
			this.projectPropertiesGroupBox.Controls.Add(this.txtManufacturer);
			this.projectPropertiesGroupBox.Controls.Add(this.lblManufacturer);
			this.projectPropertiesGroupBox.Location = new System.Drawing.Point(3, 4);
			this.projectPropertiesGroupBox.Name = "projectPropertiesGroupBox";
			this.projectPropertiesGroupBox.Size = new System.Drawing.Size(330, 290);
			this.projectPropertiesGroupBox.TabIndex = 0;
			this.projectPropertiesGroupBox.TabStop = false;
			this.projectPropertiesGroupBox.Text = "Project Properties";
			// 
			// cbLanguage
			// 
			this.cbLanguage.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLanguage.Location = new System.Drawing.Point(10, 251);
			this.cbLanguage.Name = "cbLanguage";
			this.cbLanguage.Size = new System.Drawing.Size(151, 21);
			this.cbLanguage.TabIndex = 12;
			// 
			// lblLanguage
			// 
			this.lblLanguage.AutoSize = true;
			this.lblLanguage.Location = new System.Drawing.Point(10, 234);
			this.lblLanguage.Name = "lblLanguage";
			this.lblLanguage.Size = new System.Drawing.Size(95, 13);
			this.lblLanguage.TabIndex = 11;
			this.lblLanguage.Text = "Default &Language:";
			// 
			// txtUpgradeCode
			// 
			this.txtUpgradeCode.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtUpgradeCode.Location = new System.Drawing.Point(10, 210);
			this.txtUpgradeCode.Name = "txtUpgradeCode";
			this.txtUpgradeCode.Size = new System.Drawing.Size(306, 20);
			this.txtUpgradeCode.TabIndex = 10;
			// 
			// lblUpgradeCode
			// 
			this.lblUpgradeCode.AutoSize = true;
			this.lblUpgradeCode.Location = new System.Drawing.Point(10, 193);
			this.lblUpgradeCode.Name = "lblUpgradeCode";
			this.lblUpgradeCode.Size = new System.Drawing.Size(186, 13);
			this.lblUpgradeCode.TabIndex = 9;
			this.lblUpgradeCode.Text = "&Upgrades Product with Product Code:";
			// 
			// btnProductCode
			// 
			this.btnProductCode.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.btnProductCode.Location = new System.Drawing.Point(241, 164);
			this.btnProductCode.Name = "btnProductCode";
			this.btnProductCode.Size = new System.Drawing.Size(75, 25);
			this.btnProductCode.TabIndex = 8;
			this.btnProductCode.Text = "&New";
			this.btnProductCode.Click += new System.EventHandler(this.btnProductCode_Click);
			// 
			// txtProductCode
			// 
			this.txtProductCode.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtProductCode.Location = new System.Drawing.Point(10, 164);
			this.txtProductCode.Name = "txtProductCode";
			this.txtProductCode.Size = new System.Drawing.Size(225, 20);
			this.txtProductCode.TabIndex = 7;
			// 
			// lblProductCode
			// 
			this.lblProductCode.AutoSize = true;
			this.lblProductCode.Location = new System.Drawing.Point(10, 147);
			this.lblProductCode.Name = "lblProductCode";
			this.lblProductCode.Size = new System.Drawing.Size(75, 13);
			this.lblProductCode.TabIndex = 6;
			this.lblProductCode.Text = "Product &Code:";
			// 
			// txtProductVersion
			// 
			this.txtProductVersion.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtProductVersion.Location = new System.Drawing.Point(10, 123);
			this.txtProductVersion.Name = "txtProductVersion";
			this.txtProductVersion.Size = new System.Drawing.Size(306, 20);
			this.txtProductVersion.TabIndex = 5;
			// 
			// lblProductVersion
			// 
			this.lblProductVersion.AutoSize = true;
			this.lblProductVersion.Location = new System.Drawing.Point(10, 106);
			this.lblProductVersion.Name = "lblProductVersion";
			this.lblProductVersion.Size = new System.Drawing.Size(85, 13);
			this.lblProductVersion.TabIndex = 4;
			this.lblProductVersion.Text = "Product &Version:";
			// 
			// txtProductName
			// 
			this.txtProductName.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtProductName.Location = new System.Drawing.Point(10, 82);
			this.txtProductName.Name = "txtProductName";
			this.txtProductName.Size = new System.Drawing.Size(306, 20);
			this.txtProductName.TabIndex = 3;
			// 
			// lblProductName
			// 
			this.lblProductName.AutoSize = true;
			this.lblProductName.Location = new System.Drawing.Point(10, 65);
			this.lblProductName.Name = "lblProductName";
			this.lblProductName.Size = new System.Drawing.Size(78, 13);
			this.lblProductName.TabIndex = 2;
			this.lblProductName.Text = "&Product Name:";
			// 
			// txtManufacturer
			// 
			this.txtManufacturer.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.txtManufacturer.Location = new System.Drawing.Point(10, 41);
			this.txtManufacturer.Name = "txtManufacturer";
			this.txtManufacturer.Size = new System.Drawing.Size(306, 20);
			this.txtManufacturer.TabIndex = 1;
			// 
			// lblManufacturer
			// 
			this.lblManufacturer.AutoSize = true;
			this.lblManufacturer.Location = new System.Drawing.Point(10, 24);
			this.lblManufacturer.Name = "lblManufacturer";
			this.lblManufacturer.Size = new System.Drawing.Size(73, 13);
			this.lblManufacturer.TabIndex = 0;
			this.lblManufacturer.Text = "&Manufacturer:";
			// 
			// ProjectProperties
			// 
			this.Controls.Add(this.projectPropertiesGroupBox);
			this.Name = "ProjectProperties";
			this.Size = new System.Drawing.Size(337, 300);
			this.projectPropertiesGroupBox.ResumeLayout(false);
			this.projectPropertiesGroupBox.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		#endregion

	}

	/// <summary>
	/// A plain holder for one project's setup metadata, with defaults so a new instance is usable
	/// without editing. Each instance gets its own new product and upgrade codes, wrapped in braces
	/// like "{" + guid + "}", and starts as English, version 1.0.0, with the manufacturer set to
	/// the current Windows user name and no product name.
	/// </summary>
	public class ProjectProperty
	{
		#region Instance Fields
		private string		m_Manufacturer = System.Environment.UserName;
		private string		m_ProductName = null;
		private string		m_ProductVersion = "1.0.0";		
		/// <summary>
		/// Initializers run per instance, so two new objects never share a product code or upgrade
		/// code.
		/// </summary>
		private string		m_ProductCode = "{" + System.Guid.NewGuid() + "}"; 
		private string		m_UpgradeCode = "{" + System.Guid.NewGuid() + "}";
		private eLanguage	m_Language = eLanguage.english;
		/// <summary>
		/// Kept as a pair with m_Language; the properties do not sync them, so a caller setting one
		/// should set the other.
		/// </summary>
		private string m_LanguageName = "English";

		#endregion

		#region Public Instance Properties
		public string Manufacturer
		{
			get 
			{ 
				return m_Manufacturer;
			}

			set 
			{ 
				m_Manufacturer = value; 
			}
		}   

		public string ProductName
		{
			get 
			{ 
				return m_ProductName;
			}

			set 
			{ 
				m_ProductName = value; 
			}
		}   

		public string ProductVersion
		{
			get 
			{ 
				return m_ProductVersion;
			}

			set 
			{ 
				m_ProductVersion = value; 
			}
		}   

		public string ProductCode
		{
			get 
			{ 
				return m_ProductCode;
			}

			set 
			{ 
				m_ProductCode = value; 
			}
		}   
		public string UpgradeCode
		{
			get 
			{ 
				return m_UpgradeCode;
			}

			set 
			{ 
				m_UpgradeCode = value; 
			}
		}   

		public eLanguage Language
		{
			get 
			{ 
				return m_Language;
			}

			set 
			{ 
				m_Language = value; 
			}
		}   

		public string LanguageName
		{
			get 
			{ 
				return m_LanguageName;
			}

			set 
			{ 
				m_LanguageName = value; 
			}
		}
		#endregion
	}
}
