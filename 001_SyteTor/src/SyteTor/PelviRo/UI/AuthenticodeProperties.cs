/*
 * Shows and edits an AuthenticodeProperty on one page: InitControlData copies its sign flag and
 * five strings into a check box and text boxes, and SaveControlData copies back only the values
 * that differ, setting the inherited m_DataModified flag for each change. With AuthData null both
 * methods do nothing, so AuthData must be set before the page is filled or read.
 * InitializeComponent builds the check box and five label and text box pairs through AddField.
 */
using System.Windows.Forms;

namespace SyteTor.PelviRo.UI
{
    /// <summary>
    /// Page for Authenticode signing of the built setup.
    /// </summary>
    public class AuthenticodeProperties : BaseControl
    {
        private AuthenticodeProperty m_Property;

        public AuthenticodeProperties()
        {
            InitializeComponent();
        }

        public AuthenticodeProperty AuthData
        {
            get { return m_Property; }
            set { m_Property = value; }
        }

        protected override void InitControlData()
        {
            if (AuthData != null)
            {
                chkSign.Checked = AuthData.SignPackage;
                txtCertFile.Text = AuthData.CertFile;
                txtKeyFile.Text = AuthData.KeyFile;
                txtPassword.Text = AuthData.Password;
                txtProductInfoURL.Text = AuthData.ProductInfoURL;
                txtTimeStampURL.Text = AuthData.TimeStampURL;
            }
        }

        public override void SaveControlData()
        {
            if (AuthData != null)
            {
                if (AuthData.SignPackage != chkSign.Checked)
                {
                    AuthData.SignPackage = chkSign.Checked;
                    m_DataModified = true;
                }
                // A null stored string counts as equal to an empty box: with CertFile null and the
                // box left empty, (null ?? "") equals "", so CertFile stays null and the flag is
                // not set.
                if ((AuthData.CertFile ?? "") != txtCertFile.Text)
                {
                    AuthData.CertFile = txtCertFile.Text;
                    m_DataModified = true;
                }
                if ((AuthData.KeyFile ?? "") != txtKeyFile.Text)
                {
                    AuthData.KeyFile = txtKeyFile.Text;
                    m_DataModified = true;
                }
                if ((AuthData.Password ?? "") != txtPassword.Text)
                {
                    AuthData.Password = txtPassword.Text;
                    m_DataModified = true;
                }
                if ((AuthData.ProductInfoURL ?? "") != txtProductInfoURL.Text)
                {
                    AuthData.ProductInfoURL = txtProductInfoURL.Text;
                    m_DataModified = true;
                }
                if ((AuthData.TimeStampURL ?? "") != txtTimeStampURL.Text)
                {
                    AuthData.TimeStampURL = txtTimeStampURL.Text;
                    m_DataModified = true;
                }
            }
        }

        /// <summary>
        /// Places a label and its text box below the previous pair.
        /// </summary>
        private TextBox AddField(string name, string caption, int top)
        {
            // Each text box sits 17 pixels below its label, and callers pass tops 40 apart (48,
            // 88, 128, ...), so each pair clears the one above; both controls go into the group
            // box, not the page.
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(10, top);
            label.Text = caption;
            TextBox text = new TextBox();
            text.Location = new System.Drawing.Point(10, top + 17);
            text.Name = name;
            text.Size = new System.Drawing.Size(302, 20);
            this.authGroupBox.Controls.Add(label);
            this.authGroupBox.Controls.Add(text);
            return text;
        }

        /// <summary>
        /// Fields are added in display order after the check box, and the password box masks its
        /// text with '*'.
        /// </summary>
        private void InitializeComponent()
        {
            this.authGroupBox = new GroupBox();
            this.chkSign = new CheckBox();
            this.authGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // authGroupBox
            // 
            this.authGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.authGroupBox.Controls.Add(this.chkSign);
            this.authGroupBox.Location = new System.Drawing.Point(3, 4);
            this.authGroupBox.Name = "authGroupBox";
            this.authGroupBox.Size = new System.Drawing.Size(326, 290);
            this.authGroupBox.TabStop = false;
            this.authGroupBox.Text = "Authenticode Signature";
            // 
            // chkSign
            // 
            this.chkSign.AutoSize = true;
            this.chkSign.Location = new System.Drawing.Point(10, 22);
            this.chkSign.Name = "chkSign";
            this.chkSign.Text = "&Sign the setup";
            this.txtCertFile = AddField("txtCertFile", "&Certificate file:", 48);
            this.txtKeyFile = AddField("txtKeyFile", "Private &key file:", 88);
            this.txtPassword = AddField("txtPassword", "&Password:", 128);
            this.txtPassword.PasswordChar = '*';
            this.txtProductInfoURL = AddField("txtProductInfoURL", "Product &information URL:", 168);
            this.txtTimeStampURL = AddField("txtTimeStampURL", "&Timestamp server URL:", 208);
            // 
            // AuthenticodeProperties
            // 
            this.Controls.Add(this.authGroupBox);
            this.MinimumSize = new System.Drawing.Size(337, 300);
            this.Name = "AuthenticodeProperties";
            this.Size = new System.Drawing.Size(337, 300);
            this.authGroupBox.ResumeLayout(false);
            this.authGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private GroupBox authGroupBox;
        private CheckBox chkSign;
        private TextBox txtCertFile;
        private TextBox txtKeyFile;
        private TextBox txtPassword;
        private TextBox txtProductInfoURL;
        private TextBox txtTimeStampURL;
    }
}
