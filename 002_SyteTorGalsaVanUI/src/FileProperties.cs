/*
 * Lists the executable outputs of a project (EXE and WINEXE) in a two-column list of file name and
 * target location, and lets the user set run-after-install and create-shortcut flags for each
 * file. Each row's Tag holds its VSOutputFile, and all edits are written straight into those
 * objects. The checkboxes show the flags of the selected row; when a row is deselected, and again
 * in SaveControlData for the row still selected, the checkbox state is copied back into its file.
 * The Properties button opens FileTargetForm for the selected file and refreshes the Target
 * column. Any real change sets m_DataModified.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using SyteTor.ObleLio;

#endregion

namespace SyteTor.GalsaVan.UI
{
    public class FileProperties : BaseControl
    {
        public FileProperties()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Plain get/set of the shared collection. The list view is filled from it only in
        /// InitControlData, so it must be assigned before that runs; assigning it later does not
        /// refresh the rows.
        /// </summary>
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

        protected override void InitControlData()
        {
            if (m_OutputFiles != null)
            {
                string fileName;
                foreach (VSOutputFile file in m_OutputFiles)
                {
                    // Only EXE and WINEXE outputs get a row. DLLs and any other output type are
                    // skipped, so they can never be selected here.
                    if (file.OutputFileType == EProjectOutputType.EpotEXE 
                        || file.OutputFileType == EProjectOutputType.EpotWINEXE)
                    {
                        fileName = Path.GetFileName(file.OutputFile);
                        ListViewItem item = new ListViewItem(fileName);
                        item.SubItems.Add(file.TargetLocation);
                        lstFiles.Items.Add(item);
                        // The row keeps a reference to the VSOutputFile itself, so flag and target
                        // changes made through this row land in the same objects that OutputFiles
                        // holds.
                        item.Tag = file;
                    }
                }

                if (lstFiles.Items.Count > 0)
                {
                    // Selects the first executable so that a file is already chosen when the page
                    // opens. If no executable was found, the list stays empty.
                    lstFiles.Items[0].Selected = true;
                }
            }
        }

        public override void SaveControlData()
        {
            // Only the first selected row is saved. Rows the user left earlier were already
            // written back in the deselect branch of lstFiles_ItemSelectionChanged.
            if (lstFiles.Items.Count > 0 && lstFiles.SelectedItems.Count > 0)
            {
                VSOutputFile file = lstFiles.SelectedItems[0].Tag as VSOutputFile;
                if (file != null)
                {
                    // RunProgram
                    if (file.RunProgram != chkRunProgram.Checked)
                    {
                        // Each flag is assigned only when it differs, so m_DataModified stays
                        // unchanged when the user toggled nothing.
                        file.RunProgram = chkRunProgram.Checked;

                        m_DataModified = true;
                    }

                    // CreateShortcut
                    if (file.CreateShortcut != chkCreateShortcut.Checked)
                    {
                        file.CreateShortcut = chkCreateShortcut.Checked;

                        m_DataModified = true;
                    }
                }
            }
        }

        private void lstFiles_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            VSOutputFile outputFile = e.Item.Tag as VSOutputFile;
            if (outputFile != null)
            {
                // On selection, the checkboxes are loaded from the file. On deselection, they
                // still show the edits made for the row being left, so those edits are saved into
                // that row's file first. The old row's deselect must be handled before the new
                // row's select, or the new flags would overwrite the unsaved edits.
                if (e.IsSelected)
                {
                    chkRunProgram.Checked =  outputFile.RunProgram;
                    chkCreateShortcut.Checked = outputFile.CreateShortcut;
                }
                else
                {
                    // RunProgram
                    if (outputFile.RunProgram != chkRunProgram.Checked)
                    {
                        outputFile.RunProgram = chkRunProgram.Checked;

                        m_DataModified = true;
                    }

                    // CreateShortcut
                    if (outputFile.CreateShortcut != chkCreateShortcut.Checked)
                    {
                        outputFile.CreateShortcut = chkCreateShortcut.Checked;

                        m_DataModified = true;
                    }
                }
            }

            // disable if files and dependecies are not selected
            bool exeFileSelected = false;
            // The checkboxes are enabled when any selected row holds a non-DLL file. With nothing
            // selected, both are disabled, which also keeps stray toggles from reaching
            // SaveControlData.
            foreach (ListViewItem item in lstFiles.SelectedItems)
            {
                VSOutputFile file = item.Tag as VSOutputFile;
                if (file != null
                    && file.OutputFileType != EProjectOutputType.EpotDLL)
                {
                    exeFileSelected = true;
                    break;
                }
            }

            chkRunProgram.Enabled = chkCreateShortcut.Enabled = exeFileSelected;
        }

        private void btnProperties_Click(object sender, EventArgs e)
        {
            // Acts only on the first selected row; with no selection the button does nothing.
            if (lstFiles.SelectedItems != null && lstFiles.SelectedItems.Count > 0)
            {
                ListViewItem listItem = lstFiles.SelectedItems[0];
                if (listItem != null)
                {
                    VSOutputFile outputFile = lstFiles.SelectedItems[0].Tag as VSOutputFile;

                    // The dialog gets the same VSOutputFile object. After OK, the Target cell is
                    // compared with outputFile.TargetLocation, so a location changed through the
                    // dialog is shown and marks the data modified.
                    FileTargetForm targetForm = new FileTargetForm("Install File", outputFile);

                    // set the property on the list control
                    if (DialogResult.OK == targetForm.ShowDialog())
                    {
                        if (listItem.SubItems[1].Text != outputFile.TargetLocation)
                        {
                            listItem.SubItems[1].Text = outputFile.TargetLocation;

                            m_DataModified = true;
                        }
                    }
                    // A form shown with ShowDialog is not disposed when it closes, so it is
                    // released here whether the user pressed OK or cancelled.
                    targetForm.Dispose();
                }
            }
        }


        #region Protected Methods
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
        /// Designer layout. The file group and the list stretch with the control, while the options
        /// group and the Properties button keep fixed positions below the list.
        /// </summary>
        private void InitializeComponent()
        {
            this.fileGroupBox = new System.Windows.Forms.GroupBox();
            this.btnProperties = new System.Windows.Forms.Button();
            this.fileOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.chkCreateShortcut = new System.Windows.Forms.CheckBox();
            this.chkRunProgram = new System.Windows.Forms.CheckBox();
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
            this.fileGroupBox.Text = "Files";
            // 
            // btnProperties
            // 
            this.btnProperties.Location = new System.Drawing.Point(245, 224);
            this.btnProperties.Name = "btnProperties";
            this.btnProperties.Size = new System.Drawing.Size(75, 23);
            this.btnProperties.TabIndex = 2;
            this.btnProperties.Text = "&Properties";
            this.btnProperties.UseVisualStyleBackColor = true;
            this.btnProperties.Click += new System.EventHandler(this.btnProperties_Click);
            // 
            // fileOptionsGroupBox
            // 
            this.fileOptionsGroupBox.Controls.Add(this.chkCreateShortcut);
            this.fileOptionsGroupBox.Controls.Add(this.chkRunProgram);
            this.fileOptionsGroupBox.Location = new System.Drawing.Point(7, 224);
            this.fileOptionsGroupBox.Name = "fileOptionsGroupBox";
            this.fileOptionsGroupBox.Size = new System.Drawing.Size(232, 60);
            this.fileOptionsGroupBox.TabIndex = 1;
            this.fileOptionsGroupBox.TabStop = false;
            this.fileOptionsGroupBox.Text = "Additional File Options";
            // 
            // chkCreateShortcut
            // 
            this.chkCreateShortcut.AutoSize = true;
            this.chkCreateShortcut.Location = new System.Drawing.Point(7, 38);
            this.chkCreateShortcut.Name = "chkCreateShortcut";
            this.chkCreateShortcut.Size = new System.Drawing.Size(154, 17);
            this.chkCreateShortcut.TabIndex = 4;
            this.chkCreateShortcut.Text = "&Create shortcut for program";
            this.chkCreateShortcut.UseVisualStyleBackColor = true;
            // 
            // chkRunProgram
            // 
            this.chkRunProgram.AutoSize = true;
            this.chkRunProgram.Location = new System.Drawing.Point(7, 17);
            this.chkRunProgram.Name = "chkRunProgram";
            this.chkRunProgram.Size = new System.Drawing.Size(165, 17);
            this.chkRunProgram.TabIndex = 3;
            this.chkRunProgram.Text = "&Run Program after Installation";
            this.chkRunProgram.UseVisualStyleBackColor = true;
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
            this.lstFiles.Size = new System.Drawing.Size(313, 199);
            this.lstFiles.TabIndex = 0;
            this.lstFiles.UseCompatibleStateImageBehavior = false;
            this.lstFiles.View = System.Windows.Forms.View.Details;
            this.lstFiles.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lstFiles_ItemSelectionChanged);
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
            // FileProperties
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.fileGroupBox);
            this.MinimumSize = new System.Drawing.Size(337, 300);
            this.Name = "FileProperties";
            this.Size = new System.Drawing.Size(337, 300);
            this.fileGroupBox.ResumeLayout(false);
            this.fileOptionsGroupBox.ResumeLayout(false);
            this.fileOptionsGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Source collection for the rows; InitControlData treats null as "show nothing".
        /// </summary>
        private ReadOnlyCollection<VSOutputFile> m_OutputFiles;
        private IContainer components;
        private GroupBox fileGroupBox;
        private ListView lstFiles;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private GroupBox fileOptionsGroupBox;
        private Button btnProperties;
        private CheckBox chkRunProgram;
        private CheckBox chkCreateShortcut;
        #endregion
    }
        #endregion
}
