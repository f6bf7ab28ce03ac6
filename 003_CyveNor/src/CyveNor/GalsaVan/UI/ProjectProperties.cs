/*
 * Edits a project's core settings (manufacturer, product name, version, product code, upgrade code
 * and default language), held in a ProjectProperty object given through ProjectData.
 * InitControlData rebuilds the language list and binds it to the combo box. It then fills the
 * boxes from the object and puts a GetNewGuid value in the product code box when that box is
 * empty. SaveControlData copies each changed value back and sets the base m_DataModified flag. The
 * New button changes only the text box, so its code reaches the object at the next
 * SaveControlData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SyteTor.GalsaVan.UI;
using SyteTor.ObleLio;

namespace CyveNor.GalsaVan.UI
{
    public class ProjectProperties : BaseControl
    {
        /// <summary>
        /// Held by reference; SaveControlData writes into the caller's instance.
        /// </summary>
        private ProjectProperty m_Property;
			
        public ProjectProperties()
        {
            InitializeComponent();
            
        }

        public ProjectProperty ProjectData
        {
            get { return m_Property; }
            set { m_Property = value; }
        }

        /// <summary>
        /// Replaces any typed code without asking. No flag is set until SaveControlData finds that
        /// the text differs from the stored code.
        /// </summary>
        private void btnProductCode_Click(object sender, EventArgs e)
        {
            txtProductCode.Text = GetNewGuid();
        }


        protected override void InitControlData()
        {
            //init language combo box
            List<Language> lstLanguages = new List<Language>();            
            // The list is built anew on each call, with 29 entries. Each pairs a display name with
            // an eLanguage value, which SaveControlData reads back from the selected item.
            lstLanguages.Add(new Language("English", eLanguage.english));            
            lstLanguages.Add(new Language("Arabic", eLanguage.arabic));
            lstLanguages.Add(new Language("Basque", eLanguage.basque));
            lstLanguages.Add(new Language("Catalan", eLanguage.catalan));
            lstLanguages.Add(new Language("Chinese (PRC)", eLanguage.chineseprc));
            lstLanguages.Add(new Language("Chinese (Taiwan)", eLanguage.chinesetaiwan));
            lstLanguages.Add(new Language("Croatian", eLanguage.croatian));
            lstLanguages.Add(new Language("Czech", eLanguage.czech));
            lstLanguages.Add(new Language("Danish", eLanguage.danish));
            lstLanguages.Add(new Language("Dutch", eLanguage.dutch));
            lstLanguages.Add(new Language("Estonian", eLanguage.estonian));
            lstLanguages.Add(new Language("Finnish", eLanguage.finnish));
            lstLanguages.Add(new Language("French", eLanguage.french));
            lstLanguages.Add(new Language("German", eLanguage.german));
            lstLanguages.Add(new Language("Greek", eLanguage.greek));
            lstLanguages.Add(new Language("Hebrew", eLanguage.hebrew));
            lstLanguages.Add(new Language("Hungarian", eLanguage.hungarian));
            lstLanguages.Add(new Language("Italian", eLanguage.italian));
            lstLanguages.Add(new Language("Japanese", eLanguage.japanese));
            lstLanguages.Add(new Language("Korean", eLanguage.korean));
            lstLanguages.Add(new Language("Latvian", eLanguage.latvian));
            lstLanguages.Add(new Language("Lithuanian", eLanguage.lithuanian));
            lstLanguages.Add(new Language("Norwegian", eLanguage.norwegian));
            lstLanguages.Add(new Language("Polish", eLanguage.polish));
            lstLanguages.Add(new Language("Portugese (Brazil)", eLanguage.portugesebrazil));
            lstLanguages.Add(new Language("Portugese (Portugal)", eLanguage.portugeseportugal));            
            lstLanguages.Add(new Language("Romanian", eLanguage.romanian));
            lstLanguages.Add(new Language("Slovak", eLanguage.slovak));
            lstLanguages.Add(new Language("Slovenian", eLanguage.slovenian));
     
            // Name is shown and LanguageType is the value, so the SelectedValue assignment below
            // matches the stored eLanguage against each entry's LanguageType.
            cbLanguage.DisplayMember = "Name";
            cbLanguage.ValueMember = "LanguageType";
            // Binding a non-empty list selects its first entry, English, which stays selected when
            // ProjectData is null.
            cbLanguage.DataSource = lstLanguages;

            if (ProjectData != null)
            {
                txtManufacturer.Text = ProjectData.Manufacturer;
                txtProductCode.Text = ProjectData.ProductCode;
                txtProductName.Text = ProjectData.ProductName;
                txtProductVersion.Text = ProjectData.ProductVersion;
                txtUpgradeCode.Text = ProjectData.UpgradeCode;

                cbLanguage.SelectedValue = ProjectData.Language;
            }

            // This runs even without ProjectData. When a project has no product code, it gets a
            // new one here. The box then differs from the stored null or empty value, so the next
            // SaveControlData stores the code and sets m_DataModified.
            if (string.IsNullOrEmpty(txtProductCode.Text))
            {
                txtProductCode.Text = GetNewGuid();
            }

        }



        public override void SaveControlData()
        {
            if (ProjectData != null)
            {
                if (ProjectData.Manufacturer != txtManufacturer.Text)
                {
                    ProjectData.Manufacturer = txtManufacturer.Text;
                    m_DataModified = true;
                }

                // A code from the New button, or from the fill-in in InitControlData, reaches the
                // project here.
                if (ProjectData.ProductCode != txtProductCode.Text)
                {
                    ProjectData.ProductCode = txtProductCode.Text;
                    m_DataModified = true;
                }
                if (ProjectData.ProductName != txtProductName.Text)
                {
                    ProjectData.ProductName = txtProductName.Text;
                    m_DataModified = true;
                }
                if (ProjectData.ProductVersion != txtProductVersion.Text)
                {
                    ProjectData.ProductVersion = txtProductVersion.Text;
                    m_DataModified = true;
                }
                if (ProjectData.UpgradeCode != txtUpgradeCode.Text)
                {
                    ProjectData.UpgradeCode = txtUpgradeCode.Text;
                    m_DataModified = true;
                }


                // The bound items are Language objects, so the cast gives both the type and the
                // display name.
                Language ln = cbLanguage.SelectedItem as Language;
                // Only the type is compared. LanguageName is written along with it, so a stored
                // name that differs while the type matches is left as it is.
                if (ProjectData.Language != ln.LanguageType)
                {
                    ProjectData.Language = ln.LanguageType;                    
                    ProjectData.LanguageName = ln.Name;
                    m_DataModified = true;
                }
            }
        }


        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            this.projectPropertiesGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.cbLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.FormattingEnabled = true;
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
            this.txtUpgradeCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.btnProductCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnProductCode.Location = new System.Drawing.Point(241, 164);
            this.btnProductCode.Name = "btnProductCode";
            this.btnProductCode.Size = new System.Drawing.Size(75, 25);
            this.btnProductCode.TabIndex = 8;
            this.btnProductCode.Text = "&New";
            this.btnProductCode.UseVisualStyleBackColor = true;
            this.btnProductCode.Click += new System.EventHandler(this.btnProductCode_Click);
            // 
            // txtProductCode
            // 
            this.txtProductCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.txtProductVersion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.txtProductName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.txtManufacturer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.projectPropertiesGroupBox);
            this.MinimumSize = new System.Drawing.Size(337, 300);
            this.Name = "ProjectProperties";
            this.Size = new System.Drawing.Size(337, 300);
            this.projectPropertiesGroupBox.ResumeLayout(false);
            this.projectPropertiesGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox projectPropertiesGroupBox;

        private System.Windows.Forms.TextBox txtManufacturer;
        private System.Windows.Forms.Label lblManufacturer;
        private System.Windows.Forms.TextBox txtProductName;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.TextBox txtProductVersion;
        private System.Windows.Forms.Label lblProductVersion;
        /// <summary>
        /// The New button sits beside the product code box and writes into it through
        /// btnProductCode_Click.
        /// </summary>
        private System.Windows.Forms.Button btnProductCode;
        private System.Windows.Forms.TextBox txtProductCode;
        private System.Windows.Forms.Label lblProductCode;
        private System.Windows.Forms.TextBox txtUpgradeCode;
        private System.Windows.Forms.Label lblUpgradeCode;
        private System.Windows.Forms.Label lblLanguage;
        /// <summary>
        /// Bound in InitControlData to a list of Language items; SaveControlData reads its
        /// SelectedItem.
        /// </summary>
        private System.Windows.Forms.ComboBox cbLanguage;

    }
}
