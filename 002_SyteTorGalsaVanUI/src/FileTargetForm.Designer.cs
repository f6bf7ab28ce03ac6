namespace SyteTor.GalsaVan.UI
{
    partial class FileTargetForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSourceAssembly = new System.Windows.Forms.Label();
            this.txtSourceAssembly = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.rbGAC = new System.Windows.Forms.RadioButton();
            this.rbCustomPath = new System.Windows.Forms.RadioButton();
            this.cbTargetDir = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lblSourceAssembly
            // 
            this.lblSourceAssembly.AutoSize = true;
            this.lblSourceAssembly.Location = new System.Drawing.Point(10, 8);
            this.lblSourceAssembly.Name = "lblSourceAssembly";
            this.lblSourceAssembly.Size = new System.Drawing.Size(88, 13);
            this.lblSourceAssembly.TabIndex = 0;
            this.lblSourceAssembly.Text = "&Source File";
            // 
            // txtSourceAssembly
            // 
            this.txtSourceAssembly.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtSourceAssembly.Enabled = false;
            this.txtSourceAssembly.Location = new System.Drawing.Point(10, 26);
            this.txtSourceAssembly.Name = "txtSourceAssembly";
            this.txtSourceAssembly.Size = new System.Drawing.Size(262, 20);
            this.txtSourceAssembly.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(116, 125);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 125);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // rbGAC
            // 
            this.rbGAC.AutoSize = true;
            this.rbGAC.Location = new System.Drawing.Point(13, 52);
            this.rbGAC.Name = "rbGAC";
            this.rbGAC.Size = new System.Drawing.Size(204, 17);
            this.rbGAC.TabIndex = 6;
            this.rbGAC.TabStop = true;
            this.rbGAC.Text = "&Install into the Global Assembly Cache";
            this.rbGAC.UseVisualStyleBackColor = true;
            this.rbGAC.CheckedChanged += new System.EventHandler(this.rbGAC_CheckedChanged);
            // 
            // rbCustomPath
            // 
            this.rbCustomPath.AutoSize = true;
            this.rbCustomPath.Location = new System.Drawing.Point(13, 73);
            this.rbCustomPath.Name = "rbCustomPath";
            this.rbCustomPath.Size = new System.Drawing.Size(138, 17);
            this.rbCustomPath.TabIndex = 7;
            this.rbCustomPath.TabStop = true;
            this.rbCustomPath.Text = "Install into &Custom Path:";
            this.rbCustomPath.UseVisualStyleBackColor = true;
            this.rbCustomPath.CheckedChanged += new System.EventHandler(this.rbCustomPath_CheckedChanged);
            // 
            // cbTargetDir
            // 
            this.cbTargetDir.FormattingEnabled = true;
            this.cbTargetDir.Location = new System.Drawing.Point(31, 96);
            this.cbTargetDir.Name = "cbTargetDir";
            this.cbTargetDir.Size = new System.Drawing.Size(241, 21);
            this.cbTargetDir.TabIndex = 8;
            // 
            // FileTargetForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(294, 160);
            this.Controls.Add(this.cbTargetDir);
            this.Controls.Add(this.rbCustomPath);
            this.Controls.Add(this.rbGAC);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtSourceAssembly);
            this.Controls.Add(this.lblSourceAssembly);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 185);
            this.Name = "FileTargetForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Install Assembly";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblSourceAssembly;
        private System.Windows.Forms.TextBox txtSourceAssembly;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.RadioButton rbGAC;
        private System.Windows.Forms.RadioButton rbCustomPath;
        private System.Windows.Forms.ComboBox cbTargetDir;
    }
}
