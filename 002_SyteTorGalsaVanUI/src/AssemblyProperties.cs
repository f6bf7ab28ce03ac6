/*
 * Lists the assemblies among a set of output files and dependencies and lets the user edit each
 * one's three install options and its target location. Edits are written straight into the
 * VSOutputFile held in each row's Tag. The caller must set OutputFiles and Dependencies before
 * InitControlData reads them to fill the list. The three check boxes are shared by all rows. They
 * hold the options of the selected row: they are loaded from a row when it becomes selected, and
 * written back when it loses selection or when SaveControlData runs. Each value that actually
 * changes sets m_DataModified.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using SyteTor.ObleLio;

namespace SyteTor.GalsaVan.UI
{
    public class AssemblyProperties : BaseControl
    {
        private System.Windows.Forms.GroupBox fileGroupBox;
        private System.Windows.Forms.ListView lstFiles;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.GroupBox fileOptionsGroupBox;
        private System.Windows.Forms.CheckBox chkRegisterAssembly;
        private System.Windows.Forms.CheckBox chkGenerateNativeImages;
        private System.Windows.Forms.CheckBox chkRunInstallerClass;
        private System.Windows.Forms.Button btnProperties;
        protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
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
            this.fileGroupBox = new System.Windows.Forms.GroupBox();
            this.btnProperties = new System.Windows.Forms.Button();
            this.fileOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.chkRunInstallerClass = new System.Windows.Forms.CheckBox();
            this.chkRegisterAssembly = new System.Windows.Forms.CheckBox();
            this.chkGenerateNativeImages = new System.Windows.Forms.CheckBox();
            this.lstFiles = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.fileGroupBox.SuspendLayout();
            this.fileOptionsGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // fileGroupBox
            // 
            this.fileGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.fileGroupBox.Controls.Add(this.btnProperties);
            this.fileGroupBox.Controls.Add(this.fileOptionsGroupBox);
            this.fileGroupBox.Controls.Add(this.lstFiles);
            this.fileGroupBox.Location = new System.Drawing.Point(3, 4);
            this.fileGroupBox.Name = "fileGroupBox";
            this.fileGroupBox.Size = new System.Drawing.Size(326, 290);
            this.fileGroupBox.TabIndex = 0;
            this.fileGroupBox.TabStop = false;
            this.fileGroupBox.Text = "Assemblies";
            // 
            // btnProperties
            // 
            this.btnProperties.Location = new System.Drawing.Point(245, 199);
            this.btnProperties.Name = "btnProperties";
            this.btnProperties.TabIndex = 2;
            this.btnProperties.Text = "&Properties";
            this.btnProperties.Click += new System.EventHandler(this.btnProperties_Click);
            // 
            // fileOptionsGroupBox
            // 
            this.fileOptionsGroupBox.Controls.Add(this.chkRunInstallerClass);
            this.fileOptionsGroupBox.Controls.Add(this.chkRegisterAssembly);
            this.fileOptionsGroupBox.Controls.Add(this.chkGenerateNativeImages);
            this.fileOptionsGroupBox.Location = new System.Drawing.Point(7, 199);
            this.fileOptionsGroupBox.Name = "fileOptionsGroupBox";
            this.fileOptionsGroupBox.Size = new System.Drawing.Size(232, 85);
            this.fileOptionsGroupBox.TabIndex = 1;
            this.fileOptionsGroupBox.TabStop = false;
            this.fileOptionsGroupBox.Text = "Additional Assembly Options";
            // 
            // chkRunInstallerClass
            // 
            this.chkRunInstallerClass.Location = new System.Drawing.Point(7, 62);
            this.chkRunInstallerClass.Name = "chkRunInstallerClass";
            this.chkRunInstallerClass.Size = new System.Drawing.Size(193, 17);
            this.chkRunInstallerClass.TabIndex = 2;
            this.chkRunInstallerClass.Text = "Run Installer Class (install&util)";
            // 
            // chkRegisterAssembly
            // 
            this.chkRegisterAssembly.Location = new System.Drawing.Point(7, 41);
            this.chkRegisterAssembly.Name = "chkRegisterAssembly";
            this.chkRegisterAssembly.Size = new System.Drawing.Size(185, 17);
            this.chkRegisterAssembly.TabIndex = 1;
            this.chkRegisterAssembly.Text = "Register Assembly (&regasm)";
            // 
            // chkGenerateNativeImages
            // 
            this.chkGenerateNativeImages.Location = new System.Drawing.Point(7, 20);
            this.chkGenerateNativeImages.Name = "chkGenerateNativeImages";
            this.chkGenerateNativeImages.Size = new System.Drawing.Size(201, 17);
            this.chkGenerateNativeImages.TabIndex = 0;
            this.chkGenerateNativeImages.Text = "Generate Native Images (&ngen)";
            // 
            // lstFiles
            // 
            this.lstFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
            this.lstFiles.FullRowSelect = true;
            this.lstFiles.GridLines = true;
            this.lstFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstFiles.HideSelection = false;
            this.lstFiles.Location = new System.Drawing.Point(7, 19);
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.Size = new System.Drawing.Size(313, 174);
            this.lstFiles.TabIndex = 0;
            this.lstFiles.View = System.Windows.Forms.View.Details;
            this.lstFiles.SelectedIndexChanged += new System.EventHandler(this.lstFiles_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Filename";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Target";
            this.columnHeader2.Width = 150;
            // 
            // AssemblyProperties
            // 
            this.Controls.Add(this.fileGroupBox);
            this.Name = "AssemblyProperties";
            this.Size = new System.Drawing.Size(337, 300);
            this.fileGroupBox.ResumeLayout(false);
            this.fileOptionsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set by the caller through OutputFiles; while it is null, InitControlData adds no rows.
        /// </summary>
        private ReadOnlyCollection<VSOutputFile> m_OutputFiles = null;
        /// <summary>
        /// Listed after the output files, filtered by the same rule.
        /// </summary>
        private ReadOnlyCollection<VSOutputFile> m_Dependencies = null;
        /// <summary>
        /// Row most recently seen as selected; the selection handler falls back to it when the
        /// selection is empty.
        /// </summary>
        private ListViewItem m_lastSelectedItem = null;

        public AssemblyProperties()
        {
            InitializeComponent();
        }

        public ReadOnlyCollection<VSOutputFile> OutputFiles
        {
            get
            {
                return m_OutputFiles;
            }
            set
            {
                m_OutputFiles = value;
            }
        }

        public ReadOnlyCollection<VSOutputFile> Dependencies
        {
            get
            {
                return m_Dependencies;
            }
            set
            {
                m_Dependencies = value;
            }
        }

        /// <summary>
        /// Executables and files marked UseInstallFile are left out; only other output files and
        /// dependencies are listed.
        /// </summary>
        protected override void InitControlData()
        {
            if (m_OutputFiles != null)
            {
                foreach (VSOutputFile outputFile in m_OutputFiles)
                {
                    if (!outputFile.UseInstallFile
                        && outputFile.OutputFileType != EProjectOutputType.EpotEXE
                        && outputFile.OutputFileType != EProjectOutputType.EpotWINEXE)
                    {
                        // Only the file name is shown, so a file at C:\out\Lib.dll appears as
                        // Lib.dll; the full path stays on the VSOutputFile.
                        string filename = Path.GetFileName(outputFile.OutputFile);
                        ListViewItem item = new ListViewItem(filename);
                        item.SubItems.Add(outputFile.TargetLocation);
                        this.lstFiles.Items.Add(item);
                        // The Tag is how SaveControlData, the Properties button and the selection
                        // handler find the file behind a row.
                        item.Tag = outputFile;
                    }
                }

                foreach (VSOutputFile outputFile in m_Dependencies)
                {
                    if (!outputFile.UseInstallFile
                        && outputFile.OutputFileType != EProjectOutputType.EpotEXE
                        && outputFile.OutputFileType != EProjectOutputType.EpotWINEXE)
                    {
                        string filename = Path.GetFileName(outputFile.OutputFile);
                        ListViewItem item = new ListViewItem(filename);
                        item.SubItems.Add(outputFile.TargetLocation);
                        this.lstFiles.Items.Add(item);
                        item.Tag = outputFile;
                    }
                }

                if (this.lstFiles.Items.Count > 0)
                {
                    // Selecting the first row raises SelectedIndexChanged, which loads that file's
                    // options into the check boxes.
                    this.lstFiles.Items[0].Selected = true;
                }
            }
        }

        public override void SaveControlData()
        {
            if (this.lstFiles.Items.Count > 0 && this.lstFiles.SelectedItems.Count > 0)
            {
                // Only the selected row is written here; rows left earlier already received the
                // box values when they lost selection.
                VSOutputFile outputFile = lstFiles.SelectedItems[0].Tag as VSOutputFile;

                if (outputFile != null)
                {
                    // Each option is compared before it is set, so m_DataModified becomes true
                    // only when a value really changes.
                    if (outputFile.GenerateNativeImages != chkGenerateNativeImages.Checked)
                    {
                        outputFile.GenerateNativeImages = chkGenerateNativeImages.Checked;
                        m_DataModified = true;
                    }

                    if (outputFile.RegisterAssembly != chkRegisterAssembly.Checked)
                    {
                        outputFile.RegisterAssembly = chkRegisterAssembly.Checked;
                        m_DataModified = true;
                    }

                    if (outputFile.RunInstallerClass != chkRunInstallerClass.Checked)
                    {
                        outputFile.RunInstallerClass = chkRunInstallerClass.Checked;
                        m_DataModified = true;
                    }
                }
            }
        }

        private void btnProperties_Click(object sender, EventArgs e)
        {
            if (this.lstFiles.SelectedItems != null && this.lstFiles.SelectedItems.Count > 0)
            {
                ListViewItem lst = this.lstFiles.SelectedItems[0];

                if (lst != null)
                {
                    VSOutputFile outputFile = this.lstFiles.SelectedItems[0].Tag as VSOutputFile;
                    FileTargetForm frm = new FileTargetForm("Install Assembly", outputFile);

                    // After OK, the row's Target column is refreshed if outputFile.TargetLocation
                    // no longer matches it, and only that case marks the page modified; on Cancel
                    // nothing is compared.
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        if (lst.SubItems[1].Text != outputFile.TargetLocation)
                        {
                            lst.SubItems[1].Text = outputFile.TargetLocation;
                            m_DataModified = true;
                        }
                    }
                    // A form shown with ShowDialog is not disposed when it closes, so it is
                    // disposed here.
                    frm.Dispose();
                }
            }
        }

        //need to remember last-selected files incase a deselect
        //actually occurs first
        private void lstFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListViewItem item = null;

            // Moving from row A to row B can first raise this event with nothing selected: item
            // then falls back to A, which is no longer selected, so the boxes are saved into A;
            // the next event, with B selected, loads B's options.
            if (this.lstFiles.SelectedItems.Count > 0)
            {
                item = this.lstFiles.SelectedItems[0];
                m_lastSelectedItem = item;
            }
            else
            {
                item = m_lastSelectedItem;
            }

            if (item != null)
            {
                VSOutputFile outputFile = item.Tag as VSOutputFile;

                if (outputFile != null)
                {
                    // A selected row loads the boxes from its file; a row no longer selected is
                    // the one just left, whose options the boxes still hold, so they are saved
                    // into it.
                    if (item.Selected)
                    {
                        this.chkGenerateNativeImages.Checked = outputFile.GenerateNativeImages;
                        this.chkRegisterAssembly.Checked = outputFile.RegisterAssembly;
                        this.chkRunInstallerClass.Checked = outputFile.RunInstallerClass;
                    }
                    else
                    {
                        if (outputFile.GenerateNativeImages != chkGenerateNativeImages.Checked)
                        {
                            outputFile.GenerateNativeImages = chkGenerateNativeImages.Checked;
                            m_DataModified = true;
                        }

                        if (outputFile.RegisterAssembly != chkRegisterAssembly.Checked)
                        {
                            outputFile.RegisterAssembly = chkRegisterAssembly.Checked;
                            m_DataModified = true;
                        }

                        if (outputFile.RunInstallerClass != chkRunInstallerClass.Checked)
                        {
                            outputFile.RunInstallerClass = chkRunInstallerClass.Checked;
                            m_DataModified = true;
                        }
                    }
                }
            }
        }
    }
}
