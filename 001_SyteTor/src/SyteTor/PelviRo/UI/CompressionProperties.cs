/*
 * Shows and edits a CompressionProperty through three controls: a drop-down list whose index is
 * the ECompressionStrength value cast to and from int, an encryption check box and a masked
 * password box. SaveControlData writes back only the values that changed and sets the inherited
 * m_DataModified flag for each.
 */
using System.Windows.Forms;

using SyteTor.ObleLio;

namespace SyteTor.PelviRo.UI
{
    /// <summary>
    /// Page for compression and encryption. The strength list's item order is
    /// ECompressionStrength's order.
    /// </summary>
    public class CompressionProperties : BaseControl
    {
        private CompressionProperty m_Property;

        public CompressionProperties()
        {
            InitializeComponent();
        }

        public CompressionProperty CompressionData
        {
            get { return m_Property; }
            set { m_Property = value; }
        }

        protected override void InitControlData()
        {
            if (CompressionData != null)
            {
                // The stored strength must fall within the five list positions, 0 to 4, or the
                // combo box rejects it.
                cbStrength.SelectedIndex = (int)CompressionData.CompressionStrength;
                chkEncrypt.Checked = CompressionData.UseEncryption;
                txtPassword.Text = CompressionData.Password;
            }
        }

        public override void SaveControlData()
        {
            if (CompressionData != null)
            {
                // With no item selected the index is -1, and the strength is left unchanged.
                if (cbStrength.SelectedIndex >= 0 && CompressionData.CompressionStrength != (ECompressionStrength)cbStrength.SelectedIndex)
                {
                    CompressionData.CompressionStrength = (ECompressionStrength)cbStrength.SelectedIndex;
                    m_DataModified = true;
                }
                if (CompressionData.UseEncryption != chkEncrypt.Checked)
                {
                    CompressionData.UseEncryption = chkEncrypt.Checked;
                    m_DataModified = true;
                }
                // The password is compared and saved whether or not encryption is checked; a null
                // password with an empty box counts as unchanged and stays null.
                if ((CompressionData.Password ?? "") != txtPassword.Text)
                {
                    CompressionData.Password = txtPassword.Text;
                    m_DataModified = true;
                }
            }
        }

        private void InitializeComponent()
        {
            this.compressionGroupBox = new GroupBox();
            this.lblStrength = new Label();
            this.cbStrength = new ComboBox();
            this.chkEncrypt = new CheckBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.compressionGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // compressionGroupBox
            // 
            this.compressionGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.compressionGroupBox.Controls.Add(this.lblStrength);
            this.compressionGroupBox.Controls.Add(this.cbStrength);
            this.compressionGroupBox.Controls.Add(this.chkEncrypt);
            this.compressionGroupBox.Controls.Add(this.lblPassword);
            this.compressionGroupBox.Controls.Add(this.txtPassword);
            this.compressionGroupBox.Location = new System.Drawing.Point(3, 4);
            this.compressionGroupBox.Name = "compressionGroupBox";
            this.compressionGroupBox.Size = new System.Drawing.Size(326, 290);
            this.compressionGroupBox.TabStop = false;
            this.compressionGroupBox.Text = "Compression";
            // 
            // lblStrength
            // 
            this.lblStrength.AutoSize = true;
            this.lblStrength.Location = new System.Drawing.Point(10, 24);
            this.lblStrength.Name = "lblStrength";
            this.lblStrength.Text = "Compression &strength:";
            // 
            // cbStrength
            // 
            this.cbStrength.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbStrength.Items.AddRange(new object[] {
            "Normal",
            "None",
            "Fast",
            "Best",
            "Best, two passes"});
            this.cbStrength.Location = new System.Drawing.Point(10, 41);
            this.cbStrength.Name = "cbStrength";
            this.cbStrength.Size = new System.Drawing.Size(302, 21);
            this.cbStrength.TabIndex = 1;
            // 
            // chkEncrypt
            // 
            this.chkEncrypt.AutoSize = true;
            this.chkEncrypt.Location = new System.Drawing.Point(10, 75);
            this.chkEncrypt.Name = "chkEncrypt";
            this.chkEncrypt.TabIndex = 2;
            this.chkEncrypt.Text = "&Encrypt the setup's files";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(10, 102);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Text = "&Password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(10, 119);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(302, 20);
            this.txtPassword.TabIndex = 4;
            // 
            // CompressionProperties
            // 
            this.Controls.Add(this.compressionGroupBox);
            this.MinimumSize = new System.Drawing.Size(337, 300);
            this.Name = "CompressionProperties";
            this.Size = new System.Drawing.Size(337, 300);
            this.compressionGroupBox.ResumeLayout(false);
            this.compressionGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private GroupBox compressionGroupBox;
        private Label lblStrength;
        private ComboBox cbStrength;
        private CheckBox chkEncrypt;
        private Label lblPassword;
        private TextBox txtPassword;
    }
}
