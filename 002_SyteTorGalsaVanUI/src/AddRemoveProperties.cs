/*
 * Edits the Control Panel Add-Remove Programs entry for a setup: publisher, contact, help and
 * update links, comments and an icon file. The caller assigns an AddRemoveProperty to
 * AddRemoveData. InitControlData copies it into the text boxes and shows the icon, and
 * SaveControlData copies back only the fields that differ, setting m_DataModified. The icon path
 * is not part of that exchange: choosing a file with Load Icon writes it to the data object at
 * once. AddRemoveProperty holds the values, with defaults filled in when it is created.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SyteTor.GalsaVan.UI
{
    public class AddRemoveProperties : BaseControl
    {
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
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if ( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        /// <summary>
        /// Builds and places the controls; the Load Icon button's Click is the only event wired,
        /// since the text boxes are read back by SaveControlData instead.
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
            this.btnLoadIcon.TabIndex = 13;
            this.btnLoadIcon.Text = "&Load Icon...";
            this.btnLoadIcon.Click += new System.EventHandler(this.btnLoadIcon_Click);
            // 
            // iconPictureBox
            // 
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
            this.lblIcon.Size = new System.Drawing.Size(29, 16);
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
            this.txtComments.Text = "";
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.lblCopyright.Location = new System.Drawing.Point(10, 188);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(114, 16);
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
            this.txtProductUpdateLink.Text = "";
            // 
            // lblProductUpdatesLink
            // 
            this.lblProductUpdatesLink.AutoSize = true;
            this.lblProductUpdatesLink.Location = new System.Drawing.Point(10, 147);
            this.lblProductUpdatesLink.Name = "lblProductUpdatesLink";
            this.lblProductUpdatesLink.Size = new System.Drawing.Size(115, 16);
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
            this.txtHelpLink.Text = "";
            // 
            // lblHelpLink
            // 
            this.lblHelpLink.AutoSize = true;
            this.lblHelpLink.Location = new System.Drawing.Point(10, 106);
            this.lblHelpLink.Name = "lblHelpLink";
            this.lblHelpLink.Size = new System.Drawing.Size(55, 16);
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
            this.txtContactName.Text = "";
            // 
            // lblContactName
            // 
            this.lblContactName.AutoSize = true;
            this.lblContactName.Location = new System.Drawing.Point(10, 65);
            this.lblContactName.Name = "lblContactName";
            this.lblContactName.Size = new System.Drawing.Size(80, 16);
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
            this.txtPublisherName.Text = "";
            // 
            // lblPublisherName
            // 
            this.lblPublisherName.AutoSize = true;
            this.lblPublisherName.Location = new System.Drawing.Point(8, 24);
            this.lblPublisherName.Name = "lblPublisherName";
            this.lblPublisherName.Size = new System.Drawing.Size(88, 16);
            this.lblPublisherName.TabIndex = 0;
            this.lblPublisherName.Text = "&Publisher Name:";
            // 
            // AddRemoveProperties
            // 
            this.Controls.Add(this.addRemoveGroupBox);
            this.Name = "AddRemoveProperties";
            this.Size = new System.Drawing.Size(337, 300);
            this.addRemoveGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Null until AddRemoveData is set; InitControlData and SaveControlData do nothing while it
        /// is null. The Load Icon handler writes to it, so it must be set before that button is
        /// used.
        /// </summary>
        private AddRemoveProperty m_Property = null;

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
                txtPublisherName.Text = AddRemoveData.PublisherName;
                txtContactName.Text = AddRemoveData.ContactName;
                txtHelpLink.Text = AddRemoveData.HelpLink;
                txtProductUpdateLink.Text = AddRemoveData.ProductUpdateLink;
                txtComments.Text = AddRemoveData.Comments;

                // An empty or stale icon path, or a file that is not a readable image, leaves the
                // picture box blank instead of throwing.
                if (File.Exists(AddRemoveData.IconFile))
                {
                    LoadIconImage(AddRemoveData.IconFile);
                }
            }
        }

        /// <summary>
        /// Comparing before assigning keeps m_DataModified false when nothing changed; for example,
        /// retyping the same publisher name is not a change.
        /// </summary>
        public override void SaveControlData()
        {
            if (AddRemoveData != null)
            {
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

        /// <summary>
        /// RestoreDirectory puts the working directory back after the dialog closes, and
        /// CheckFileExists rejects names of files that do not exist.
        /// </summary>
        private void btnLoadIcon_Click(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Icons (*.ico)|*.ico|All files (*.*)|*.*";
            dlg.RestoreDirectory = true;
            dlg.CheckFileExists = true;

            if (DialogResult.OK == dlg.ShowDialog(this))
            {
                // The path is stored and marked modified before the image is tried, so a chosen
                // file that is not a readable image is still kept as the icon, only shown blank.
                AddRemoveData.IconFile = dlg.FileName;
                m_DataModified = true;
                LoadIconImage(dlg.FileName);
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Shows the image in the picture box, or leaves it blank when the file is not a readable
        /// image. The image shown before is disposed, which releases its file.
        /// </summary>
        private void LoadIconImage(string fileName)
        {
            if (iconPictureBox.Image != null)
                iconPictureBox.Image.Dispose();
            try
            {
                iconPictureBox.Image = Image.FromFile(fileName);
            }
            catch (Exception)
            {
                // If Image.FromFile throws, the picture box still refers to the image disposed
                // above; clearing it keeps a disposed image from being painted.
                iconPictureBox.Image = null;
            }
        }
    }

    /// <summary>
    /// Plain holder of the Add-Remove values the control edits; each starts with a default until
    /// set.
    /// </summary>
    public class AddRemoveProperty
    {
        /// <summary>
        /// Environment.UserName is read once per instance, when the object is created, so publisher
        /// and contact default to the account running the program.
        /// </summary>
        private string m_PublisherName = Environment.UserName;
        private string m_ContactName = Environment.UserName;
        private string m_HelpLink = "http://www.mywebsite.com";
        private string m_ProductUpdateLink = "http://www.mywebsite.com";
        private string m_Comments = "All Rights Reserved";
        private string m_IconFile = "";
        private SetupProperty m_Property = null;

        /// <summary>
        /// Field initializers run before this body, so the defaults are in place whatever property
        /// is passed.
        /// </summary>
        public AddRemoveProperty(SetupProperty property)
        {
            m_Property = property;
        }

        public string PublisherName
        {
            get { return m_PublisherName; }
            set { m_PublisherName = value; }
        }

        public string ContactName
        {
            get { return m_ContactName; }
            set { m_ContactName = value; }
        }

        public string HelpLink
        {
            get { return m_HelpLink; }
            set { m_HelpLink = value; }
        }

        public string ProductUpdateLink
        {
            get { return m_ProductUpdateLink; }
            set { m_ProductUpdateLink = value; }
        }

        public string Comments
        {
            get { return m_Comments; }
            set { m_Comments = value; }
        }

        public string IconFile
        {
            get { return m_IconFile; }
            set { m_IconFile = value; }
        }
    }
}
