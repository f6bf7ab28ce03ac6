namespace SyteTor.PelviRo.UI
{
    partial class CodeGenProperties
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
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
            this.outputGroupBox = new System.Windows.Forms.GroupBox();
            this.chkGenFeatures = new System.Windows.Forms.CheckBox();
            this.chkGenIncludeFiles = new System.Windows.Forms.CheckBox();
            this.outputGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // outputGroupBox
            // 
            this.outputGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.outputGroupBox.Controls.Add(this.chkGenFeatures);
            this.outputGroupBox.Controls.Add(this.chkGenIncludeFiles);
            this.outputGroupBox.Location = new System.Drawing.Point(3, 4);
            this.outputGroupBox.Name = "outputGroupBox";
            this.outputGroupBox.Size = new System.Drawing.Size(331, 290);
            this.outputGroupBox.TabIndex = 0;
            this.outputGroupBox.TabStop = false;
            this.outputGroupBox.Text = "Code Generation";
            // 
            // chkGenFeatures
            // 
            this.chkGenFeatures.AutoSize = true;
            this.chkGenFeatures.Location = new System.Drawing.Point(10, 45);
            this.chkGenFeatures.Name = "chkGenFeatures";
            this.chkGenFeatures.Size = new System.Drawing.Size(240, 17);
            this.chkGenFeatures.TabIndex = 10;
            this.chkGenFeatures.Text = "Emit new &Features for each project in solution";
            this.chkGenFeatures.UseVisualStyleBackColor = true;
            // 
            // chkGenIncludeFiles
            // 
            this.chkGenIncludeFiles.AutoSize = true;
            this.chkGenIncludeFiles.Checked = true;
            this.chkGenIncludeFiles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkGenIncludeFiles.Location = new System.Drawing.Point(10, 25);
            this.chkGenIncludeFiles.Name = "chkGenIncludeFiles";
            this.chkGenIncludeFiles.Size = new System.Drawing.Size(319, 17);
            this.chkGenIncludeFiles.TabIndex = 9;
            this.chkGenIncludeFiles.Text = "&Emit Include Files to preserve custom setup logic in main script";
            this.chkGenIncludeFiles.UseVisualStyleBackColor = true;
            // 
            // CodeGenProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.outputGroupBox);
            this.MinimumSize = new System.Drawing.Size(337, 300);
            this.Name = "CodeGenProperties";
            this.Size = new System.Drawing.Size(337, 300);
            this.outputGroupBox.ResumeLayout( false );
            this.outputGroupBox.PerformLayout();
            this.ResumeLayout( false );
        }

        #endregion

        private System.Windows.Forms.GroupBox outputGroupBox;
        private System.Windows.Forms.CheckBox chkGenIncludeFiles;
        private System.Windows.Forms.CheckBox chkGenFeatures;
    }
}
