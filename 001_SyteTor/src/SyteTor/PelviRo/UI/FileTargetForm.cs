/*
 * A dialog for choosing where one project output file is installed: into the Global Assembly Cache
 * or a directory given as a token or path. The constructor reads the file name, output type and
 * current TargetLocation of a VSOutputFile to set the radio buttons and combo box. OK writes the
 * choice back into that same object, which the caller still holds. Executable outputs have the
 * cache option disabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EnvDTE;
using VSLangProj;
using Microsoft.VisualStudio.VCProjectEngine;
using SyteTor.ObleLio;


namespace SyteTor.PelviRo.UI
{
	public class FileTargetForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblSourceAssembly;
		private System.Windows.Forms.TextBox txtSourceAssembly;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.RadioButton rbGAC;
		private System.Windows.Forms.RadioButton rbCustomPath;
		private System.Windows.Forms.ComboBox cbTargetDir;
		private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// The object that OK edits in place; while null, the form shows no file and OK changes
    /// nothing.
    /// </summary>
    private VSOutputFile m_OutputFile = null;

    public FileTargetForm( string caption, VSOutputFile outputFile )
		{
			InitializeComponent();
      this.Text = caption;

      if( outputFile != null )
      {
        m_OutputFile = outputFile;
        // Only the file name is shown, without its directory.
        txtSourceAssembly.Text = System.IO.Path.GetFileName( m_OutputFile.OutputFile );

        // These tokens are suggestions; the combo box keeps its editable default style, so any
        // typed path is accepted too.
        cbTargetDir.Items.Add( "$TARGETDIR$" );
        cbTargetDir.Items.Add( "$PROGRAMFILES$" );
        cbTargetDir.Items.Add( "$COMMONFILES$" );
        cbTargetDir.Items.Add( "$SHORTCUTFILESALL$" );
        cbTargetDir.Items.Add( "$SHORTCUTFILES$" );
        cbTargetDir.Items.Add( "$DESKTOPDIR$" );
        cbTargetDir.Items.Add( "$WINDIR$" );
        cbTargetDir.Items.Add( "$WINSYSDIR$" );
        cbTargetDir.Items.Add( "$QUICKLAUNCHDIR$" );
        cbTargetDir.Items.Add( "$WWWROOTDIR$" );

        // Both console and windowed executables count.
        bool isExecutable = (m_OutputFile.OutputFileType == EProjectOutputType.EpotEXE ||
          m_OutputFile.OutputFileType == EProjectOutputType.EpotWINEXE );

        if( isExecutable )
        {
          rbGAC.Checked = false;
          rbGAC.Enabled = false;
        }

        // Only the literal "GAC" that OK writes counts as the cache. An executable always opens
        // in custom-path mode, even if its stored location says GAC.
        if( (m_OutputFile.TargetLocation == "GAC" ) && !isExecutable )
        {
          rbGAC.Checked = true;
          rbCustomPath.Checked = false;

          cbTargetDir.Enabled = false;
        }
        else
        {
          rbGAC.Checked = false;
          rbCustomPath.Checked = true;

          cbTargetDir.Enabled = true;
          // Any stored value, whether token or path, reappears as editable text.
          cbTargetDir.Text = m_OutputFile.TargetLocation;
        }           
      }       
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblSourceAssembly   = new System.Windows.Forms.Label();
			this.txtSourceAssembly   = new System.Windows.Forms.TextBox();
			this.btnOK               = new System.Windows.Forms.Button();
			this.btnCancel           = new System.Windows.Forms.Button();
			this.rbGAC               = new System.Windows.Forms.RadioButton();
			this.rbCustomPath        = new System.Windows.Forms.RadioButton();
			this.cbTargetDir         = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();

			// lblSourceAssembly

			this.lblSourceAssembly.AutoSize = true;
			this.lblSourceAssembly.Location = new System.Drawing.Point(10, 8);
			this.lblSourceAssembly.Name = "lblSourceAssembly";
			this.lblSourceAssembly.Size = new System.Drawing.Size(61, 16);
			this.lblSourceAssembly.TabIndex = 0;
			this.lblSourceAssembly.Text = "&Source File";

			// txtSourceAssembly

			this.txtSourceAssembly.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtSourceAssembly.Enabled = false;
			this.txtSourceAssembly.Location = new System.Drawing.Point(10, 26);
			this.txtSourceAssembly.Name = "txtSourceAssembly";
			this.txtSourceAssembly.Size = new System.Drawing.Size(262, 20);
			this.txtSourceAssembly.TabIndex = 1;
			this.txtSourceAssembly.Text = "";

			// btnOK

			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(116, 125);
			this.btnOK.Name = "btnOK";
			this.btnOK.TabIndex = 4;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

			// btnCancel

			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(197, 125);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);

			// rbGAC

			this.rbGAC.Location = new System.Drawing.Point(13, 52);
			this.rbGAC.Name = "rbGAC";
			this.rbGAC.Size = new System.Drawing.Size(243, 17);
			this.rbGAC.TabIndex = 6;
			this.rbGAC.TabStop = true;
			this.rbGAC.Text = "&Install into the Global Assembly Cache";
			this.rbGAC.CheckedChanged += new System.EventHandler(this.rbGAC_CheckedChanged);

			// rbCustomPath

			this.rbCustomPath.Location = new System.Drawing.Point(13, 73);
			this.rbCustomPath.Name = "rbCustomPath";
			this.rbCustomPath.Size = new System.Drawing.Size(227, 17);
			this.rbCustomPath.TabIndex = 7;
			this.rbCustomPath.TabStop = true;
			this.rbCustomPath.Text = "Install into &Custom Path:";
			this.rbCustomPath.CheckedChanged += new System.EventHandler(this.rbCustomPath_CheckedChanged);

			// cbTargetDir

			this.cbTargetDir.Location = new System.Drawing.Point(31, 96);
			this.cbTargetDir.Name = "cbTargetDir";
			this.cbTargetDir.Size = new System.Drawing.Size(241, 21);
			this.cbTargetDir.TabIndex = 8;

			// FileTargetForm

			this.AcceptButton = this.btnOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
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

		}
		#endregion

		#region Command Handlers

		/// <summary>
		/// The button's DialogResult closes the form, leaving m_OutputFile untouched.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// This runs before the form closes with DialogResult.OK.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if( m_OutputFile != null )
			{
        if( rbGAC.Checked )
          m_OutputFile.TargetLocation = "GAC";
        else
        {
          // A blank combo box is saved as "$TARGETDIR$", so custom-path mode never stores an empty
          // location.
          if( !SetupProject.IsNullOrEmpty( cbTargetDir.Text ) )
            m_OutputFile.TargetLocation = cbTargetDir.Text;
          else
            m_OutputFile.TargetLocation = "$TARGETDIR$";
        }
			}
		}
		#endregion

    /// <summary>
    /// This runs on every change to rbGAC, checked or unchecked, and always disables the combo box.
    /// </summary>
    private void rbGAC_CheckedChanged(object sender, System.EventArgs e)
    {
      cbTargetDir.Enabled = false;
    }

    /// <summary>
    /// This runs on every change to rbCustomPath and always enables the combo box.
    /// </summary>
    private void rbCustomPath_CheckedChanged(object sender, System.EventArgs e)
    {
      cbTargetDir.Enabled = true;
    }
  }
}
