/*
 * Edits an OutputProperty through a Windows Forms user control. InitControlData copies the bound
 * object's folder choice, folder path, file name and two flags into the controls. SaveControlData
 * writes back only the values that differ and sets the inherited m_DataModified flag for each
 * change. The custom-folder text box and Browse button are enabled only while the custom-folder
 * option is chosen. Their state is set on load and again whenever the radio selection changes.
 * Browse fills the folder box from a folder dialog.
 */
namespace SyteTor.PelviRo.UI
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using SyteTor.ObleLio;

	public class OutputProperties : BaseControl
	{
		private System.Windows.Forms.GroupBox outputGroupBox;
		private System.Windows.Forms.Label lblCreateBuild;
		private System.Windows.Forms.TextBox txtCustomFolder;
		private System.Windows.Forms.TextBox txtOutputFileName;
		private System.Windows.Forms.Label lblProductUpdatesLink;
		private System.Windows.Forms.RadioButton rbProjectFolder;
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button btnBrowse;
		private System.Windows.Forms.RadioButton rbCustomFolder;
		private System.Windows.Forms.Label lblMessage1;
		private System.Windows.Forms.CheckBox chkRevisionCode;
		private System.Windows.Forms.CheckBox chkFileHash;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private OutputProperty m_Property = null;

		public OutputProperties()
		{
			// This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
		}

		public OutputProperty OutputData
		{
			get { return m_Property; }
			set { m_Property = value; }
		}
	
		/// <summary>
		/// With OutputData null, the controls keep their designer defaults: project folder chosen
		/// and revision code checked.
		/// </summary>
		protected override void InitControlData()
		{
			if ( OutputData != null )
			{
				// A FolderType matching neither value leaves the radio buttons unchanged.
				if ( OutputData.FolderType == eOutputFolder.eProjectFolder )
				{ rbProjectFolder.Checked = true; }
				else if ( OutputData.FolderType == eOutputFolder.eCustomFolder )
				{ rbCustomFolder.Checked = true; }

				txtCustomFolder.Text = OutputData.FolderLocation;
				txtOutputFileName.Text = OutputData.FileName;
				chkFileHash.Checked = OutputData.CalculateFileHash;
				chkRevisionCode.Checked = OutputData.RefreshRevisionCode;
			}

			// Enabled state is set here because CheckedChanged fires only on a real change, not
			// when the project folder stays checked.
			txtCustomFolder.Enabled = !rbProjectFolder.Checked;
			btnBrowse.Enabled = !rbProjectFolder.Checked;
		}

		/// <summary>
		/// Each value is compared before assigning, so m_DataModified becomes true only for real
		/// edits. It is never reset to false here.
		/// </summary>
		public override void SaveControlData()
		{
			if ( OutputData != null )
			{
				// A null FileName shows as empty text, so it differs from "" and the first save
				// stores "" and marks the data modified.
				if ( OutputData.FileName != txtOutputFileName.Text )
				{
					OutputData.FileName = txtOutputFileName.Text;
					m_DataModified = true;
				}

				if ( OutputData.RefreshRevisionCode != chkRevisionCode.Checked )
				{
					OutputData.RefreshRevisionCode = chkRevisionCode.Checked;
					m_DataModified = true;
				}

				if ( OutputData.CalculateFileHash != chkFileHash.Checked )
				{
					OutputData.CalculateFileHash = chkFileHash.Checked;
					m_DataModified = true;
				}

				// The folder path is saved only for a custom folder. If "C:\Out" was stored and
				// the user picks the project folder, FolderType changes but FolderLocation keeps
				// "C:\Out".
				if ( rbCustomFolder.Checked )
				{
					if ( OutputData.FolderLocation != txtCustomFolder.Text )
					{
						OutputData.FolderLocation = txtCustomFolder.Text;
						m_DataModified = true;
					}

					if ( OutputData.FolderType != eOutputFolder.eCustomFolder )
					{ 
						OutputData.FolderType = eOutputFolder.eCustomFolder;
						m_DataModified = true;
					}
				}
				else
				{
					if ( OutputData.FolderType != eOutputFolder.eProjectFolder )
					{
						OutputData.FolderType = eOutputFolder.eProjectFolder;
						m_DataModified = true;
					}
				}
			}
		}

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.outputGroupBox = new System.Windows.Forms.GroupBox();
			this.chkFileHash = new System.Windows.Forms.CheckBox();
			this.chkRevisionCode = new System.Windows.Forms.CheckBox();
			this.lblMessage1 = new System.Windows.Forms.Label();
			this.lblMessage = new System.Windows.Forms.Label();
			this.btnBrowse = new System.Windows.Forms.Button();
			this.rbCustomFolder = new System.Windows.Forms.RadioButton();
			this.rbProjectFolder = new System.Windows.Forms.RadioButton();
			this.txtOutputFileName = new System.Windows.Forms.TextBox();
			this.lblProductUpdatesLink = new System.Windows.Forms.Label();
			this.txtCustomFolder = new System.Windows.Forms.TextBox();
			this.lblCreateBuild = new System.Windows.Forms.Label();
			this.outputGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// outputGroupBox
			// 
			this.outputGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.outputGroupBox.Controls.Add(this.chkFileHash);
			this.outputGroupBox.Controls.Add(this.chkRevisionCode);
			this.outputGroupBox.Controls.Add(this.lblMessage1);
			this.outputGroupBox.Controls.Add(this.lblMessage);
			this.outputGroupBox.Controls.Add(this.btnBrowse);
			this.outputGroupBox.Controls.Add(this.rbCustomFolder);
			this.outputGroupBox.Controls.Add(this.rbProjectFolder);
			this.outputGroupBox.Controls.Add(this.txtOutputFileName);
			this.outputGroupBox.Controls.Add(this.lblProductUpdatesLink);
			this.outputGroupBox.Controls.Add(this.txtCustomFolder);
			this.outputGroupBox.Controls.Add(this.lblCreateBuild);
			this.outputGroupBox.Location = new System.Drawing.Point(3, 4);
			this.outputGroupBox.Name = "outputGroupBox";
			this.outputGroupBox.Size = new System.Drawing.Size(326, 290);
			this.outputGroupBox.TabIndex = 0;
			this.outputGroupBox.TabStop = false;
			this.outputGroupBox.Text = "Output";
			// 
			// chkFileHash
			// 
			this.chkFileHash.Location = new System.Drawing.Point(10, 251);
			this.chkFileHash.Name = "chkFileHash";
			this.chkFileHash.Size = new System.Drawing.Size(254, 17);
			this.chkFileHash.TabIndex = 10;
			this.chkFileHash.Text = "Calculate file &hashes for Windows Installer";
			// 
			// chkRevisionCode
			// 
			this.chkRevisionCode.Checked = true;
			this.chkRevisionCode.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkRevisionCode.Location = new System.Drawing.Point(10, 231);
			this.chkRevisionCode.Name = "chkRevisionCode";
			this.chkRevisionCode.Size = new System.Drawing.Size(278, 17);
			this.chkRevisionCode.TabIndex = 9;
			this.chkRevisionCode.Text = "Change revision code &automatically upon rebuild";
			// 
			// lblMessage1
			// 
			this.lblMessage1.AutoSize = true;
			this.lblMessage1.Location = new System.Drawing.Point(10, 195);
			this.lblMessage1.Name = "lblMessage1";
			this.lblMessage1.Size = new System.Drawing.Size(256, 16);
			this.lblMessage1.TabIndex = 8;
			this.lblMessage1.Text = "If specifying a filename, exclude the file extension.";
			// 
			// lblMessage
			// 
			this.lblMessage.AutoSize = true;
			this.lblMessage.Location = new System.Drawing.Point(10, 178);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(308, 16);
			this.lblMessage.TabIndex = 7;
			this.lblMessage.Text = "Leave empty for default filename, based on the project name";
			// 
			// btnBrowse
			// 
			this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnBrowse.Location = new System.Drawing.Point(243, 93);
			this.btnBrowse.Name = "btnBrowse";
			this.btnBrowse.TabIndex = 4;
			this.btnBrowse.Text = "&Browse...";
			this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
			// 
			// rbCustomFolder
			// 
			this.rbCustomFolder.Location = new System.Drawing.Point(27, 70);
			this.rbCustomFolder.Name = "rbCustomFolder";
			this.rbCustomFolder.Size = new System.Drawing.Size(125, 17);
			this.rbCustomFolder.TabIndex = 2;
			this.rbCustomFolder.Text = "&Custom Folder:";
			// 
			// rbProjectFolder
			// 
			this.rbProjectFolder.Checked = true;
			this.rbProjectFolder.Location = new System.Drawing.Point(27, 45);
			this.rbProjectFolder.Name = "rbProjectFolder";
			this.rbProjectFolder.Size = new System.Drawing.Size(117, 17);
			this.rbProjectFolder.TabIndex = 1;
			this.rbProjectFolder.TabStop = true;
			this.rbProjectFolder.Text = "&Project Folder";
			this.rbProjectFolder.CheckedChanged += new System.EventHandler(this.rbProjectFolder_CheckedChanged);
			// 
			// txtOutputFileName
			// 
			this.txtOutputFileName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtOutputFileName.Location = new System.Drawing.Point(10, 151);
			this.txtOutputFileName.Name = "txtOutputFileName";
			this.txtOutputFileName.Size = new System.Drawing.Size(302, 20);
			this.txtOutputFileName.TabIndex = 6;
			this.txtOutputFileName.Text = "";
			// 
			// lblProductUpdatesLink
			// 
			this.lblProductUpdatesLink.AutoSize = true;
			this.lblProductUpdatesLink.Location = new System.Drawing.Point(10, 134);
			this.lblProductUpdatesLink.Name = "lblProductUpdatesLink";
			this.lblProductUpdatesLink.Size = new System.Drawing.Size(87, 16);
			this.lblProductUpdatesLink.TabIndex = 5;
			this.lblProductUpdatesLink.Text = "&Output filename:";
			// 
			// txtCustomFolder
			// 
			this.txtCustomFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtCustomFolder.Location = new System.Drawing.Point(27, 93);
			this.txtCustomFolder.Name = "txtCustomFolder";
			this.txtCustomFolder.Size = new System.Drawing.Size(210, 20);
			this.txtCustomFolder.TabIndex = 3;
			this.txtCustomFolder.Text = "";
			// 
			// lblCreateBuild
			// 
			this.lblCreateBuild.AutoSize = true;
			this.lblCreateBuild.Location = new System.Drawing.Point(10, 24);
			this.lblCreateBuild.Name = "lblCreateBuild";
			this.lblCreateBuild.Size = new System.Drawing.Size(86, 16);
			this.lblCreateBuild.TabIndex = 0;
			this.lblCreateBuild.Text = "&Create builds in:";
			// 
			// OutputProperties
			// 
			this.Controls.Add(this.outputGroupBox);
			this.Name = "OutputProperties";
			this.Size = new System.Drawing.Size(337, 300);
			this.outputGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Only rbProjectFolder is wired to this handler, but the two radio buttons share a group
		/// box. Checking either one flips this button, so the handler runs on both switches.
		/// </summary>
		private void rbProjectFolder_CheckedChanged(object sender, System.EventArgs e)
		{
			txtCustomFolder.Enabled = !rbProjectFolder.Checked;
			btnBrowse.Enabled = !rbProjectFolder.Checked;
		}
		/// <summary>
		/// Only an OK result copies SelectedPath into the folder box; cancelling leaves the typed
		/// path as it was.
		/// </summary>
		private void btnBrowse_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.FolderBrowserDialog fbd = new System.Windows.Forms.FolderBrowserDialog();
			fbd.ShowNewFolderButton = true;
			if (System.Windows.Forms.DialogResult.OK == fbd.ShowDialog(this))
			{
				txtCustomFolder.Text = fbd.SelectedPath;
			}
		}
	}
}
