/*
 * A settings dialog where a tree on the left lists option pages under Project, Code Generation and
 * Build, and the panel on the right shows the page for the selected node. Selecting a node creates
 * its page control the first time, hands it the matching data object from the shared
 * SetupProperty, and keeps it in the panel for the rest of the dialog's life. Because pages are
 * hidden rather than removed, edits survive switching between nodes. On OK, every page that was
 * opened saves its data, the change flags are collected, and the SetupProperty is asked to save
 * only if something changed.
 */
namespace SyteTor.PelviRo.UI
{
    using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using SyteTor.ObleLio;

    // Summary description for SetupProperties.
    public class SetupProperties : System.Windows.Forms.Form
    {
        #region Private Fields
        private System.Windows.Forms.TreeView optionsTreeView;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel rhsPanel;

        /// <summary>
        /// Each page field stays null until its node is first selected; after that the same
        /// instance is shown again, so its data is assigned only once.
        /// </summary>
        private ProjectProperties m_ProjectProperties = null;
        private SummaryProperties m_SummaryProperties = null;
        private AddRemoveProperties m_AddRemoveProperties = null;
        private BuildProperties m_BuildProperties = null;
        private AuthenticodeProperties m_AuthProperties = null;
        private OutputProperties m_OutputProperties = null;
        private CompilerVariableProperties m_CompilerVariableProperties = null;
        private CompressionProperties m_CompressionProperties = null;
        private ThemeProperties m_ThemeProperties = null;
        private FileProperties m_FileProperties = null;
        private AssemblyProperties m_AssemblyProperties = null;
        private CodeGenProperties m_CodeGenProperties = null;
        /// <summary>
        /// The shared data source. Every page reads its data object from here when it is created,
        /// and OK writes the file-view flag and the final save back through it.
        /// </summary>
        private SetupProperty m_Property = null;

        /// <summary>
        /// Set by OK when any opened page reports a change, and read by the caller through
        /// IsDataModified; nothing sets it back to false.
        /// </summary>
        private bool m_bDataModified = false;

        private System.ComponentModel.IContainer components = null;
        #endregion //Private Fields

        #region Contructor/Destructor
        public SetupProperties(SetupProperty property)
        {
            m_Property = property;
            // Must run before InitTree, because InitializeComponent creates the optionsTreeView
            // that InitTree fills.
            InitializeComponent();

            InitTree();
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
        #endregion //Contructor/Destructor

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.optionsTreeView = new System.Windows.Forms.TreeView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.rhsPanel = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // optionsTreeView
            // 
            this.optionsTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.optionsTreeView.HideSelection = false;
            this.optionsTreeView.ImageIndex = -1;
            this.optionsTreeView.Location = new System.Drawing.Point(16, 14);
            this.optionsTreeView.Name = "optionsTreeView";
            this.optionsTreeView.SelectedImageIndex = -1;
            this.optionsTreeView.Size = new System.Drawing.Size(149, 320);
            this.optionsTreeView.TabIndex = 0;
            this.optionsTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.optionsTreeView_AfterSelect);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(386, 344);
            this.btnOK.Name = "btnOK";
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(467, 344);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // rhsPanel
            // 
            this.rhsPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.rhsPanel.Location = new System.Drawing.Point(172, 14);
            this.rhsPanel.Name = "rhsPanel";
            this.rhsPanel.Size = new System.Drawing.Size(375, 320);
            this.rhsPanel.TabIndex = 3;
            // 
            // SetupProperties
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(554, 381);
            this.Controls.Add(this.rhsPanel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.optionsTreeView);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(533, 413);
            this.Name = "SetupProperties";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setup Properties";
            this.ResumeLayout(false);

        }
		#endregion
		#region Event Handlers
		/// <summary>
		/// Each node's Tag holds an eOptions value that optionsTreeView_AfterSelect unboxes to
		/// choose a page. A node added here without such a Tag would make that cast throw.
		/// </summary>
		private void InitTree()
		{
			TreeNode rootNode;
			//Project Node
			rootNode = new TreeNode("Project");
            rootNode.Tag = eOptions.projectNode;
			optionsTreeView.Nodes.Add(rootNode);
			TreeNode subNode = new TreeNode("Summary");
            subNode.Tag = eOptions.SummaryNode;
			rootNode.Nodes.Add(subNode);
			subNode = new TreeNode("Add-Remove");
            subNode.Tag = eOptions.AddRemoveNode;
			rootNode.Nodes.Add(subNode);
			subNode = new TreeNode("Compiler Variables");
            subNode.Tag = eOptions.CompilerVariableNode;
			rootNode.Nodes.Add(subNode);
			subNode = new TreeNode("Themes");
            subNode.Tag = eOptions.Themes;
			rootNode.Nodes.Add(subNode);

			//Code Generation Node
			rootNode = new TreeNode("Code Generation");
            rootNode.Tag = eOptions.CodeGen;
			optionsTreeView.Nodes.Add(rootNode);
			subNode = new TreeNode("Files");
            subNode.Tag = eOptions.Files;
			rootNode.Nodes.Add(subNode);
			subNode = new TreeNode("Assemblies");
            subNode.Tag = eOptions.Assemblies;
			rootNode.Nodes.Add(subNode);

			//Build Node
			rootNode = new TreeNode("Build");
            rootNode.Tag = eOptions.BuildNode;
			optionsTreeView.Nodes.Add(rootNode);
			subNode = new TreeNode("Authenticode");
            subNode.Tag = eOptions.AuthenticateNode;
			rootNode.Nodes.Add(subNode);
			subNode = new TreeNode("Compression");
            subNode.Tag = eOptions.CompressionNode;
			rootNode.Nodes.Add(subNode);
			subNode = new TreeNode("Output");
            subNode.Tag = eOptions.OutputNode;
			rootNode.Nodes.Add(subNode);

			// Expands every root so all child pages are visible without clicking.
			optionsTreeView.ExpandAll();
		}
		/// <summary>
		/// Only pages that were opened were added to rhsPanel, so pages the user never visited are
		/// neither saved nor checked. The loop casts each panel control to BaseControl, which holds
		/// because only page controls are added to the panel. btnOK has DialogResult OK, so the
		/// form closes after this handler returns.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			foreach (BaseControl control in rhsPanel.Controls)
			{
				// Saving comes first, so the IsDataModified flag read next reflects the edits the
				// page has just written back.
				control.SaveControlData();
				if (control.IsDataModified)
				{
					m_bDataModified = true;
				}

				// The Files and Assemblies pages are both given the same OutputFiles object, so a
				// change on either one marks the files view as modified.
				FileProperties fileControl = control as FileProperties;
				if (fileControl != null && control.IsDataModified)
				{
					m_Property.FilesViewModified = true;
				}
                  
				AssemblyProperties assemblyControl = control as AssemblyProperties;
				if (assemblyControl != null && control.IsDataModified)
				{
					m_Property.FilesViewModified = true;
				}
			}
			// SaveData runs once, after every opened page has saved, and only when at least one of
			// them reported a change.
			if (m_Property != null && m_bDataModified)
			{
				m_Property.SaveData();
			}
		}
		#endregion //Event Handlers
		#region Properties
		public bool IsDataModified
		{
			get
			{
				return m_bDataModified;
			}
		}
		#endregion //Properties

		/// <summary>
		/// For example, selecting "Files" the first time creates a FileProperties, gives it
		/// OutputFiles and adds it to the panel. Selecting "Summary" then hides that page, and
		/// returning to "Files" just shows the existing instance again.
		/// </summary>
		private void optionsTreeView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			eOptions option = (eOptions) e.Node.Tag;
			// All pages are hidden first, so after the switch only the page for the new node is
			// visible.
			foreach (UserControl control in rhsPanel.Controls)
			{
				control.Visible = false;
			}

			switch (option)
			{
				case eOptions.projectNode:
					if (m_ProjectProperties == null)
					{
						m_ProjectProperties = new ProjectProperties();
						m_ProjectProperties.ProjectData = m_Property.ProjectData;
						rhsPanel.Controls.Add(m_ProjectProperties);
					}
					m_ProjectProperties.Visible = true;
					break;
				case eOptions.SummaryNode:
					if (m_SummaryProperties == null)
					{
						m_SummaryProperties = new SummaryProperties();
						m_SummaryProperties.SummaryData = m_Property.SummaryData;
						rhsPanel.Controls.Add(m_SummaryProperties);
					}
					m_SummaryProperties.Visible = true;
					break;
				case eOptions.AddRemoveNode:
					if (m_AddRemoveProperties == null)
					{
						m_AddRemoveProperties = new AddRemoveProperties();
						m_AddRemoveProperties.AddRemoveData = m_Property.AddRemoveData;
						rhsPanel.Controls.Add(m_AddRemoveProperties);
					}
					m_AddRemoveProperties.Visible = true;
					break;
				case eOptions.Themes:
					if (m_ThemeProperties == null)
					{
						m_ThemeProperties = new ThemeProperties();
						m_ThemeProperties.ThemeData = m_Property.ThemeData;
						rhsPanel.Controls.Add(m_ThemeProperties);
					}
					m_ThemeProperties.Visible = true;
					break;
				case eOptions.Files:
					if (m_FileProperties == null)
					{
						m_FileProperties = new FileProperties();
						m_FileProperties.OutputFiles = m_Property.OutputFiles;
						rhsPanel.Controls.Add(m_FileProperties);
					}
					m_FileProperties.Visible = true;
					break;
				case eOptions.CodeGen:
					if (m_CodeGenProperties == null)
					{
						m_CodeGenProperties = new CodeGenProperties();
						m_CodeGenProperties.CodeGenData = m_Property.CodeGenData;
						rhsPanel.Controls.Add(m_CodeGenProperties);
					}
					m_CodeGenProperties.Visible = true;
					break;
				// This page gets the same OutputFiles object as the Files page, plus the
				// Dependencies data.
				case eOptions.Assemblies:
					if (m_AssemblyProperties == null)
					{
						m_AssemblyProperties = new AssemblyProperties();
						m_AssemblyProperties.OutputFiles = m_Property.OutputFiles;
						m_AssemblyProperties.Dependencies = m_Property.Dependencies;
						rhsPanel.Controls.Add(m_AssemblyProperties);
					}
					m_AssemblyProperties.Visible = true;
					break;
				case eOptions.BuildNode:
					if (m_BuildProperties == null)
					{
						m_BuildProperties = new BuildProperties();
						m_BuildProperties.BuildData = m_Property.BuildData;
						rhsPanel.Controls.Add(m_BuildProperties);
					}
					m_BuildProperties.Visible = true;
					break;
				case eOptions.AuthenticateNode:
					if (m_AuthProperties == null)
					{
						m_AuthProperties = new AuthenticodeProperties();
						m_AuthProperties.AuthData = m_Property.AuthData;
						rhsPanel.Controls.Add(m_AuthProperties);
					}
					m_AuthProperties.Visible = true;
					break;
				case eOptions.OutputNode:
					if (m_OutputProperties == null)
					{
						m_OutputProperties = new OutputProperties();
						m_OutputProperties.OutputData = m_Property.OutputData;
						rhsPanel.Controls.Add(m_OutputProperties);
					}
					m_OutputProperties.Visible = true;
					break;
				case eOptions.CompilerVariableNode:
					if (m_CompilerVariableProperties == null)
					{
						m_CompilerVariableProperties = new CompilerVariableProperties();
						m_CompilerVariableProperties.CompilerVariableData = m_Property.CompilerVariableData;
						rhsPanel.Controls.Add(m_CompilerVariableProperties);
					}
					m_CompilerVariableProperties.Visible = true;
					break;
				case eOptions.CompressionNode:
					if (m_CompressionProperties == null)
					{
						m_CompressionProperties = new CompressionProperties();
						m_CompressionProperties.CompressionData = m_Property.CompressionData;
						rhsPanel.Controls.Add(m_CompressionProperties);
					}
					m_CompressionProperties.Visible = true;
					break;

				// A tag with no matching case leaves every page hidden, so the panel shows
				// nothing.
				default:
					break;
			}

			// Pages are sized to the panel when they become visible, not when they are created.
			// Anchoring on all four edges then keeps the visible page filling the panel as the
			// panel resizes.
			foreach (UserControl control in rhsPanel.Controls)
			{
				if (control.Visible)
				{
					control.Anchor = ((AnchorStyles)((((AnchorStyles.Top 
						| AnchorStyles.Bottom)
						| AnchorStyles.Left)
						| AnchorStyles.Right)));
					control.Size = rhsPanel.Size;
				}
			}

		}
	}
}
