/*
 * Edits a project's Add-Remove Programs listing: publisher and contact names, help and update
 * links, comments and an icon, all held in an AddRemoveProperty object given through
 * AddRemoveData. InitControlData copies the object's values into the text boxes and previews the
 * icon. SaveControlData copies edited text back and sets the base m_DataModified flag. The icon
 * path takes its own route: the Load Icon button writes it to the object at once, and
 * SaveControlData never touches it. AddRemoveData has to be set before InitControlData runs, or
 * the boxes stay empty and SaveControlData writes nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using SyteTor.GalsaVan.UI;

namespace CyveNor.GalsaVan.UI
{
    /// <summary>
    /// Plain holder of three code-generation switches; include-file generation starts on, while
    /// main-script regeneration and feature generation start off.
    /// </summary>
    public class CodeGenProperty
    {
        private bool m_bGenerateIncludeFiles = true;
        private bool m_bRegenerateScriptFile = false;
        private bool m_bGenerateFeatures = false;

        public bool GenerateIncludeFiles
        { 
            set { m_bGenerateIncludeFiles = value; }
            get { return m_bGenerateIncludeFiles; }
        }

        public bool RegenerateMainScriptFile
        {
            set { m_bRegenerateScriptFile = value; }
            get { return m_bRegenerateScriptFile; }
        }

        public bool GenerateFeatures
        {
            set { m_bGenerateFeatures = value; }
            get { return m_bGenerateFeatures; }
        }
    }
    public class AddRemoveProperties : BaseControl
    {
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.addRemoveGroupBox = new System.Windows.Forms.GroupBox();
            this.btnLoadIcon = new System.Windows.Forms.Button();
            this.iconPictureBox = new System.Windows.Forms.PictureBox();
            this.lblIcon = new System.Windows.Forms.Label();
            this.txtComments = new System.Windows.Forms.TextBox();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.txtProductUpdateLink = new System.Windows.Forms.TextBox();
            this.lblProductUpdatesLink = new System.Windows.Forms.Label();
            this.txtHelpLink = new System.Windows.Forms.TextBox();
            this.lblHelpLink = new System.Windows.Forms.Label();
            this.txtContactName = new System.Windows.Forms.TextBox();
            this.lblContactName = new System.Windows.Forms.Label();
            this.txtPublisherName = new System.Windows.Forms.TextBox();
            this.lblPublisherName = new System.Windows.Forms.Label();
            this.addRemoveGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // addRemoveGroupBox
            // 
            this.addRemoveGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.addRemoveGroupBox.Controls.Add(this.btnLoadIcon);
            this.addRemoveGroupBox.Controls.Add(this.iconPictureBox);
            this.addRemoveGroupBox.Controls.Add(this.lblIcon);
            this.addRemoveGroupBox.Controls.Add(this.txtComments);
            this.addRemoveGroupBox.Controls.Add(this.lblCopyright);
            this.addRemoveGroupBox.Controls.Add(this.txtProductUpdateLink);
            this.addRemoveGroupBox.Controls.Add(this.lblProductUpdatesLink);
            this.addRemoveGroupBox.Controls.Add(this.txtHelpLink);
            this.addRemoveGroupBox.Controls.Add(this.lblHelpLink);
            this.addRemoveGroupBox.Controls.Add(this.txtContactName);
            this.addRemoveGroupBox.Controls.Add(this.lblContactName);
            this.addRemoveGroupBox.Controls.Add(this.txtPublisherName);
            this.addRemoveGroupBox.Controls.Add(this.lblPublisherName);
            this.addRemoveGroupBox.Location = new System.Drawing.Point(3, 4);
            this.addRemoveGroupBox.Name = "addRemoveGroupBox";
            this.addRemoveGroupBox.Size = new System.Drawing.Size(326, 290);
            this.addRemoveGroupBox.TabIndex = 0;
            this.addRemoveGroupBox.TabStop = false;
            this.addRemoveGroupBox.Text = "Control Panel Add-Remove Programs Listing";
            // 
            // btnLoadIcon
            // 
            this.btnLoadIcon.Location = new System.Drawing.Point(110, 249);
            this.btnLoadIcon.Name = "btnLoadIcon";
            this.btnLoadIcon.Size = new System.Drawing.Size(75, 23);
            this.btnLoadIcon.TabIndex = 13;
            this.btnLoadIcon.Text = "&Load Icon...";
            this.btnLoadIcon.UseVisualStyleBackColor = true;
            this.btnLoadIcon.Click += new System.EventHandler(this.btnLoadIcon_Click);
            // 
            // iconPictureBox
            // 
            this.iconPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.iconPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.iconPictureBox.Location = new System.Drawing.Point(47, 234);
            this.iconPictureBox.Name = "iconPictureBox";
            this.iconPictureBox.Size = new System.Drawing.Size(57, 50);
            this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.iconPictureBox.TabIndex = 12;
            this.iconPictureBox.TabStop = false;
            // 
            // lblIcon
            // 
            this.lblIcon.AutoSize = true;
            this.lblIcon.Location = new System.Drawing.Point(10, 232);
            this.lblIcon.Name = "lblIcon";
            this.lblIcon.Size = new System.Drawing.Size(31, 13);
            this.lblIcon.TabIndex = 11;
            this.lblIcon.Text = "Icon:";
            // 
            // txtComments
            // 
            this.txtComments.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtComments.Location = new System.Drawing.Point(10, 205);
            this.txtComments.Name = "txtComments";
            this.txtComments.Size = new System.Drawing.Size(302, 20);
            this.txtComments.TabIndex = 10;
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.Location = new System.Drawing.Point(10, 188);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(106, 13);
            this.lblCopyright.TabIndex = 9;
            this.lblCopyright.Text = "&Comments,Copyright:";
            // 
            // txtProductUpdateLink
            // 
            this.txtProductUpdateLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtProductUpdateLink.Location = new System.Drawing.Point(10, 164);
            this.txtProductUpdateLink.Name = "txtProductUpdateLink";
            this.txtProductUpdateLink.Size = new System.Drawing.Size(302, 20);
            this.txtProductUpdateLink.TabIndex = 7;
            // 
            // lblProductUpdatesLink
            // 
            this.lblProductUpdatesLink.AutoSize = true;
            this.lblProductUpdatesLink.Location = new System.Drawing.Point(10, 147);
            this.lblProductUpdatesLink.Name = "lblProductUpdatesLink";
            this.lblProductUpdatesLink.Size = new System.Drawing.Size(113, 13);
            this.lblProductUpdatesLink.TabIndex = 6;
            this.lblProductUpdatesLink.Text = "Product &Updates Link:";
            // 
            // txtHelpLink
            // 
            this.txtHelpLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtHelpLink.Location = new System.Drawing.Point(10, 123);
            this.txtHelpLink.Name = "txtHelpLink";
            this.txtHelpLink.Size = new System.Drawing.Size(302, 20);
            this.txtHelpLink.TabIndex = 5;
            // 
            // lblHelpLink
            // 
            this.lblHelpLink.AutoSize = true;
            this.lblHelpLink.Location = new System.Drawing.Point(10, 106);
            this.lblHelpLink.Name = "lblHelpLink";
            this.lblHelpLink.Size = new System.Drawing.Size(55, 13);
            this.lblHelpLink.TabIndex = 4;
            this.lblHelpLink.Text = "&Help Link:";
            // 
            // txtContactName
            // 
            this.txtContactName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtContactName.Location = new System.Drawing.Point(10, 82);
            this.txtContactName.Name = "txtContactName";
            this.txtContactName.Size = new System.Drawing.Size(302, 20);
            this.txtContactName.TabIndex = 3;
            // 
            // lblContactName
            // 
            this.lblContactName.AutoSize = true;
            this.lblContactName.Location = new System.Drawing.Point(10, 65);
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.Size = new System.Drawing.Size(78, 13);
            this.lblContactName.TabIndex = 2;
            this.lblContactName.Text = "C&ontact Name:";
            // 
            // txtPublisherName
            // 
            this.txtPublisherName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPublisherName.Location = new System.Drawing.Point(10, 41);
            this.txtPublisherName.Name = "txtPublisherName";
            this.txtPublisherName.Size = new System.Drawing.Size(302, 20);
            this.txtPublisherName.TabIndex = 1;
            // 
            // lblPublisherName
            // 
            this.lblPublisherName.AutoSize = true;
            this.lblPublisherName.Location = new System.Drawing.Point(8, 24);
            this.lblPublisherName.Name = "lblPublisherName";
            this.lblPublisherName.Size = new System.Drawing.Size(84, 13);
            this.lblPublisherName.TabIndex = 0;
            this.lblPublisherName.Text = "&Publisher Name:";
            // 
            // AddRemoveProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.addRemoveGroupBox);
            this.MinimumSize = new System.Drawing.Size(337, 300);
            this.Name = "AddRemoveProperties";
            this.Size = new System.Drawing.Size(337, 300);
            this.addRemoveGroupBox.ResumeLayout(false);
            this.addRemoveGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.GroupBox addRemoveGroupBox;

        private System.Windows.Forms.TextBox txtPublisherName;
        private System.Windows.Forms.Label lblPublisherName;
        private System.Windows.Forms.TextBox txtContactName;
        private System.Windows.Forms.Label lblContactName;
        private System.Windows.Forms.TextBox txtHelpLink;
        private System.Windows.Forms.Label lblHelpLink;
        private System.Windows.Forms.TextBox txtProductUpdateLink;
        private System.Windows.Forms.Label lblProductUpdatesLink;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.TextBox txtComments;
        private System.Windows.Forms.PictureBox iconPictureBox;
        private System.Windows.Forms.Label lblIcon;
        private System.Windows.Forms.Button btnLoadIcon;
        /// <summary>
        /// The object being edited, held by reference, so SaveControlData and the Load Icon button
        /// change the caller's own instance.
        /// </summary>
        private AddRemoveProperty m_Property;
        
        public AddRemoveProperties()
        {
            InitializeComponent();            
        }

        public AddRemoveProperty AddRemoveData
        {
            get { return m_Property; }
            set { m_Property = value; }
        }

        protected override void InitControlData()
        {
            if (AddRemoveData != null)
            {
                // A null property shows as an empty box, because a TextBox turns a null Text into
                // an empty string.
                txtPublisherName.Text = AddRemoveData.PublisherName;
                txtContactName.Text = AddRemoveData.ContactName;
                txtHelpLink.Text = AddRemoveData.HelpLink;
                txtProductUpdateLink.Text = AddRemoveData.ProductUpdateLink;
                txtComments.Text = AddRemoveData.Comments;

                // The icon loads only when the path names an existing file. A null, empty or stale
                // path, or a file that is not an icon, leaves the preview blank instead of throwing.
                if (File.Exists(AddRemoveData.IconFile))
                {
                    LoadIconImage(AddRemoveData.IconFile);
                }                
            }
        }



        /// <summary>
        /// Writes back only the fields whose text differs and sets m_DataModified on any such
        /// change, so an untouched page does not flag the project for saving. The flag is never
        /// cleared.
        /// </summary>
        public override void SaveControlData()
        {
            if (AddRemoveData != null)
            {
                // The comparison is by string value. If PublisherName was null, the box showed
                // empty and Text is "", so null != "" holds; the first save stores "" and sets the
                // flag though nothing was typed. The same holds for each field below.
                if (AddRemoveData.PublisherName != txtPublisherName.Text)
                {
                    
                    AddRemoveData.PublisherName = txtPublisherName.Text;
                    m_DataModified = true;
                }

                if (AddRemoveData.ContactName != txtContactName.Text)
                {
                    
                    AddRemoveData.ContactName = txtContactName.Text;
                    m_DataModified = true;
                }

                if (AddRemoveData.HelpLink != txtHelpLink.Text)
                {
                    
                    AddRemoveData.HelpLink = txtHelpLink.Text;
                    m_DataModified = true;
                }

                if (AddRemoveData.ProductUpdateLink != txtProductUpdateLink.Text)
                {
                    
                    AddRemoveData.ProductUpdateLink = txtProductUpdateLink.Text;
                    m_DataModified = true;
                }

                if (AddRemoveData.Comments != txtComments.Text)
                {                    
                    AddRemoveData.Comments = txtComments.Text;
                    m_DataModified = true;
                }
                
            }
        }

        private void btnLoadIcon_Click(object sender, EventArgs e)
        {
            OpenFileDialog theDialog = new OpenFileDialog();
            // Icons are listed first, so .ico is the default filter. Choosing another file type
            // still stores its path, but LoadIconImage then leaves the preview blank.
            theDialog.Filter = "Icons (*.ico)|*.ico|All files (*.*)|*.*";
            theDialog.RestoreDirectory = true;
            theDialog.CheckFileExists = true;

            if (DialogResult.OK == theDialog.ShowDialog(this))
            {
                // The path is stored and the flag set as soon as a file is picked, even if it is
                // the same file. SaveControlData has no comparison for IconFile, so this is its
                // only write here.
                AddRemoveData.IconFile = theDialog.FileName;
                m_DataModified = true;
                LoadIconImage(theDialog.FileName);
            }
            theDialog.Dispose();
        }

        /// <summary>
        /// Shows the icon as a bitmap, because the picture box shows an Image, or leaves the preview
        /// blank when the file is not an icon. The icon and the bitmap shown before are disposed.
        /// </summary>
        private void LoadIconImage(string fileName)
        {
            // The old bitmap is released before the load is tried. On failure the catch clears the
            // reference, so the box does not keep a disposed image.
            if (iconPictureBox.Image != null)
                iconPictureBox.Image.Dispose();
            try
            {
                // ToBitmap gives a separate Bitmap, so the Icon can be disposed at the end of the
                // using block while the picture box keeps the bitmap.
                using (Icon icon = new Icon(fileName))
                    iconPictureBox.Image = icon.ToBitmap();
            }
            catch (Exception)
            {
                iconPictureBox.Image = null;
            }
        }

       

    }

   
}
