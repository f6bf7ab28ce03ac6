/*
 * Dialog that shows a tree of option categories on the left and, for the selected category, a
 * property page in the right-hand panel. Each page is created the first time its node is selected
 * and is given one section of the shared SetupProperty object. After that it stays in the panel
 * and is only shown or hidden. On OK, every page in the panel writes its values back, and if any
 * page reports a change, SetupProperty.SaveData persists the object. Pages that were never
 * selected are never created, so they take no part in saving.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using EnvDTE;

using SyteTor.ObleLio;

namespace SyteTor.GalsaVan.UI
{
    public partial class SetupProperties : Form
    {
        #region fields
        /// <summary>
        /// There is one page per category, and each is null until its tree node is first selected.
        /// Once created, a page stays in rhsPanel for as long as the dialog exists.
        /// </summary>
        private ProjectProperties   m_ProjectProperties;
        private SummaryProperties   m_SummaryProperties;

        private AddRemoveProperties m_AddRemoveProperties;
        private BuildProperties     m_BuildProperties;
        private AuthenticodeProperties m_AuthProperties;
        private OutputProperties    m_OutputProperties;
        private CompilerVariableProperties m_CompilerVariableProperties;
        private CompressionProperties m_CompressionProperties;
        private ThemeProperties m_ThemeProperties;
        private FileProperties m_FileProperties;
        private AssemblyProperties m_AssemblyProperties;
        private CodeGenProperties m_CodeGenProperties;

        /// <summary>
        /// Shared settings object: each page receives a section of it, and the OK handler persists
        /// it.
        /// </summary>
        private SetupProperty   m_Property;
        /// <summary>
        /// Set only by btnOK_Click when some page reports a change; nothing resets it to false.
        /// </summary>
        private bool m_bDataModified;
        #endregion

        #region ctor
        /// <summary>
        /// The property is only stored here; pages read sections of m_Property later, when their
        /// node is selected.
        /// </summary>
        public SetupProperties(SetupProperty property)
        {
            m_Property = property;

            InitializeComponent();

            InitTree();
        }
        #endregion

        /// <summary>
        /// Builds three top-level nodes (Project, Code Generation, Build) and their children,
        /// twelve nodes in all. Each node's Tag holds the eOptions value that
        /// optionsTreeView_AfterSelect switches on. A node added here needs a matching case there,
        /// or selecting it leaves the panel empty.
        /// </summary>
        private void InitTree()
        {  
            TreeNode projectNode            = new TreeNode("Project");
            projectNode.Tag = eOptions.projectNode;
            optionsTreeView.Nodes.Add(projectNode);

            TreeNode summaryNode            = new TreeNode("Summary");
            summaryNode.Tag = eOptions.SummaryNode;
            projectNode.Nodes.Add(summaryNode);
            TreeNode addRemoveNode          = new TreeNode("Add-Remove");
            addRemoveNode.Tag = eOptions.AddRemoveNode;
            projectNode.Nodes.Add(addRemoveNode);
            TreeNode variableNode         = new TreeNode("Compiler Variables");
            variableNode.Tag = eOptions.CompilerVariableNode;
            projectNode.Nodes.Add(variableNode);      
            TreeNode themedNode = new TreeNode("Themes");
            themedNode.Tag = eOptions.Themes;
            projectNode.Nodes.Add(themedNode);

            TreeNode codeGenNode = new TreeNode("Code Generation");
            codeGenNode.Tag = eOptions.CodeGen;
            optionsTreeView.Nodes.Add(codeGenNode);
            TreeNode filesNode = new TreeNode("Files");
            filesNode.Tag = eOptions.Files;
            codeGenNode.Nodes.Add(filesNode);
            TreeNode assemblyNode = new TreeNode("Assemblies");
            assemblyNode.Tag = eOptions.Assemblies;
            codeGenNode.Nodes.Add(assemblyNode);

            TreeNode buildNode          = new TreeNode("Build");
            buildNode.Tag = eOptions.BuildNode;
            optionsTreeView.Nodes.Add(buildNode);
            TreeNode authenticateNode   = new TreeNode("Authenticode");
            authenticateNode.Tag = eOptions.AuthenticateNode;
            buildNode.Nodes.Add(authenticateNode);
            TreeNode compressionNode    = new TreeNode("Compression");
            compressionNode.Tag = eOptions.CompressionNode;
            buildNode.Nodes.Add(compressionNode);
            TreeNode outputNode         = new TreeNode("Output");
            outputNode.Tag = eOptions.OutputNode;
            buildNode.Nodes.Add(outputNode);

            // Expands every category so that each of the twelve pages is reachable with one click.
            optionsTreeView.ExpandAll();
        }

        /// <summary>
        /// Runs before the dialog closes with OK, because btnOK's DialogResult is OK. Only pages
        /// already created are in rhsPanel, so categories the user never opened are skipped.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //
            // flush values to object
            //
            foreach (BaseControl ctrl in rhsPanel.Controls)
            {
                // Each page compares its controls with its data section and sets its own modified
                // flag, as ThemeProperties.SaveControlData does.
                ctrl.SaveControlData();

                // A single modified page is enough to mark the whole dialog as modified.
                if (ctrl.IsDataModified)
                {
                    m_bDataModified = true;
                }

                // Changes on the Files page or the Assemblies page also raise FilesViewModified;
                // both pages are given the same m_Property.OutputFiles.
                FileProperties pFileProperties = ctrl as FileProperties;
                if (pFileProperties != null && ctrl.IsDataModified)
                {
                    m_Property.FilesViewModified = true;
                }
                AssemblyProperties pAssemblyProperties = ctrl as AssemblyProperties;
                if (pAssemblyProperties != null && ctrl.IsDataModified)
                {
                    m_Property.FilesViewModified = true;
                }
            }

            //
            // flush data object to persistent store
            //
            if (m_Property != null && m_bDataModified)
            {
                // Persists once, after all pages have flushed their values, and only when
                // something changed. Cancel has no click handler, so edits made in the pages are
                // dropped.
                m_Property.SaveData();         
            }  
        }

        /// <summary>
        /// Lets the caller see, after the dialog closes, whether OK saved any change. It stays
        /// false if the dialog was cancelled.
        /// </summary>
        public bool IsDataModified
        {
            get { return m_bDataModified;}
        }
        /// <summary>
        /// Hides every page, then either creates the selected category's page on first use or
        /// re-shows the existing one. Finally it sizes the visible page to fill the panel.
        /// </summary>
        private void optionsTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Tag must hold an eOptions value set in InitTree; a node added without one would make
            // this unboxing throw.
            eOptions nodeInfo = (eOptions)e.Node.Tag;

            // The loop variable is typed as UserControl, so every child of rhsPanel has to be a
            // UserControl.
            foreach (System.Windows.Forms.UserControl ctrl in rhsPanel.Controls)
            {
                ctrl.Visible = false;
            }
            switch (nodeInfo)
            {
                // Every case follows the same pattern. The data section is assigned before the
                // page is added to rhsPanel, so it is in place when the page's Load event runs
                // InitControlData. Later selections only toggle Visible, which keeps unsaved edits
                // in the page's controls.
                case eOptions.projectNode:
                    {
                        if (m_ProjectProperties == null)
                        {
                            m_ProjectProperties = new ProjectProperties();
                            m_ProjectProperties.ProjectData = m_Property.ProjectData;
                            rhsPanel.Controls.Add(m_ProjectProperties);
                        }
                        m_ProjectProperties.Visible = true;
                        break;
                    }
                case eOptions.SummaryNode:
                    {
                        if (m_SummaryProperties == null)
                        {
                            m_SummaryProperties = new SummaryProperties();
                            m_SummaryProperties.SummaryData = m_Property.SummaryData;
                            rhsPanel.Controls.Add(m_SummaryProperties);
                        }
                        m_SummaryProperties.Visible = true;
                        break;
                    }
                case eOptions.AddRemoveNode:
                    {
                        if (m_AddRemoveProperties == null)
                        {
                            m_AddRemoveProperties = new AddRemoveProperties();
                            m_AddRemoveProperties.AddRemoveData = m_Property.AddRemoveData;
                            rhsPanel.Controls.Add(m_AddRemoveProperties);
                        }
                        m_AddRemoveProperties.Visible = true;
                        break;
                    }
                case eOptions.Themes:
                    {
                        if (m_ThemeProperties == null)
                        {
                            m_ThemeProperties = new ThemeProperties();
                            m_ThemeProperties.ThemeData = m_Property.ThemeData;
                            rhsPanel.Controls.Add(m_ThemeProperties);
                        }
                        m_ThemeProperties.Visible = true;
                        break;
                    }
                case eOptions.Files:
                    {
                        if (m_FileProperties == null)
                        {
                            m_FileProperties = new FileProperties();
                            m_FileProperties.OutputFiles = m_Property.OutputFiles;
                            rhsPanel.Controls.Add(m_FileProperties);
                        }
                        m_FileProperties.Visible = true;
                        break;
                    }
                case eOptions.CodeGen:
                    {
                        if (m_CodeGenProperties == null)
                        {
                            m_CodeGenProperties = new CodeGenProperties();
                            m_CodeGenProperties.CodeGenData = m_Property.CodeGenData;
                            rhsPanel.Controls.Add(m_CodeGenProperties);
                        }
                        m_CodeGenProperties.Visible = true;
                        break;
                    }
                case eOptions.Assemblies:
                    {
                        if (m_AssemblyProperties == null)
                        {
                            // Assemblies is the only page that gets two sections: the same
                            // OutputFiles list the Files page uses, plus Dependencies.
                            m_AssemblyProperties = new AssemblyProperties();
                            m_AssemblyProperties.OutputFiles = m_Property.OutputFiles;
                            m_AssemblyProperties.Dependencies = m_Property.Dependencies;
                            rhsPanel.Controls.Add(m_AssemblyProperties);
                        }
                        m_AssemblyProperties.Visible = true;
                        break;
                    }
                case eOptions.BuildNode:
                    {
                        if (m_BuildProperties == null)
                        {
                            m_BuildProperties = new BuildProperties();
                            m_BuildProperties.BuildData = m_Property.BuildData;
                            rhsPanel.Controls.Add(m_BuildProperties);
                        }
                        m_BuildProperties.Visible = true;
                        break;
                    }
                case eOptions.AuthenticateNode:
                    {
                        if (m_AuthProperties == null)
                        {
                            m_AuthProperties = new AuthenticodeProperties();
                            m_AuthProperties.AuthData = m_Property.AuthData;
                            rhsPanel.Controls.Add(m_AuthProperties);
                        }
                        m_AuthProperties.Visible = true;
                        break;
                    }
                case eOptions.OutputNode:
                    {
                        if (m_OutputProperties == null)
                        {
                            m_OutputProperties = new OutputProperties();
                            m_OutputProperties.OutputData = m_Property.OutputData;
                            rhsPanel.Controls.Add(m_OutputProperties);
                        }
                        m_OutputProperties.Visible = true;
                        break;
                    }
                case eOptions.CompilerVariableNode:
                    {
                        if (m_CompilerVariableProperties == null)
                        {
                            m_CompilerVariableProperties = new CompilerVariableProperties();
                            m_CompilerVariableProperties.CompilerVariableData = m_Property.CompilerVariableData;
                            rhsPanel.Controls.Add(m_CompilerVariableProperties);
                        }
                        m_CompilerVariableProperties.Visible = true;
                        break;
                    }
                case eOptions.CompressionNode:
                    {
                        if (m_CompressionProperties == null)
                        {
                            m_CompressionProperties = new CompressionProperties();
                            m_CompressionProperties.CompressionData = m_Property.CompressionData;
                            rhsPanel.Controls.Add(m_CompressionProperties);
                        }
                        m_CompressionProperties.Visible = true;
                        break;
                    }

                // An unknown tag leaves every page hidden.
                default:
                    break;
            }

            // Pages are sized here rather than when they are created. Each visible page is
            // stretched to the panel's current size and anchored on all sides so it follows later
            // resizing. For example, with rhsPanel at its designed 343x320, the theme page becomes
            // 343x320 instead of its own 337x300.
            foreach (UserControl ctrl in rhsPanel.Controls)
            {
                if (ctrl.Visible)
                {
                    ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    ctrl.Size = rhsPanel.Size;
                }
            }
        }   
    }
}
