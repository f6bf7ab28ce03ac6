namespace SyteTor.GalsaVan.UI
{
    partial class ThemeProperties
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.addRemoveGroupBox = new System.Windows.Forms.GroupBox();
            this.themePictureBox = new System.Windows.Forms.PictureBox();
            this.txtThemeTip = new System.Windows.Forms.TextBox();
            this.btnViewTheme = new System.Windows.Forms.Button();
            this.cbThemes = new System.Windows.Forms.ComboBox();
            this.lblPublisherName = new System.Windows.Forms.Label();
            this.addRemoveGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.themePictureBox)).BeginInit();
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
            // 
            // btnViewTheme
            // 
            this.btnViewTheme.Location = new System.Drawing.Point(236, 40);
            this.btnViewTheme.Name = "btnViewTheme";
            this.btnViewTheme.Size = new System.Drawing.Size(75, 23);
            this.btnViewTheme.TabIndex = 2;
            this.btnViewTheme.Text = "&View Theme";
            this.btnViewTheme.UseVisualStyleBackColor = true;
            this.btnViewTheme.Click += new System.EventHandler(this.btnViewTheme_Click);
            // 
            // cbThemes
            // 
            this.cbThemes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbThemes.FormattingEnabled = true;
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
            this.lblPublisherName.Size = new System.Drawing.Size(125, 13);
            this.lblPublisherName.TabIndex = 0;
            this.lblPublisherName.Text = "Available Setup &Themes:";
            // 
            // ThemeProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.addRemoveGroupBox);
            this.MinimumSize = new System.Drawing.Size(337, 300);
            this.Name = "ThemeProperties";
            this.Size = new System.Drawing.Size(337, 300);
            this.addRemoveGroupBox.ResumeLayout(false);
            this.addRemoveGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.themePictureBox)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox addRemoveGroupBox;
        private System.Windows.Forms.Label lblPublisherName;
        private System.Windows.Forms.Button btnViewTheme;
        private System.Windows.Forms.ComboBox cbThemes;
        private System.Windows.Forms.TextBox txtThemeTip;
        private System.Windows.Forms.PictureBox themePictureBox;
    }
}
