/*
 * Shows the compiler variables as one name=value line each, and on save parses the lines into a
 * new CompilerVariableProperty. The stored entries are replaced only when the two differ in their
 * ToString form.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace SyteTor.PelviRo.UI
{
    /// <summary>
    /// Page for the compiler variables, edited as one "name=value" per line. Lines are split at
    /// their first '=' and lines without a name are dropped, as SetupProperty reads them; a name
    /// given twice keeps its last value.
    /// </summary>
    public class CompilerVariableProperties : BaseControl
    {
        private CompilerVariableProperty m_Property;

        public CompilerVariableProperties()
        {
            InitializeComponent();
        }

        public CompilerVariableProperty CompilerVariableData
        {
            get { return m_Property; }
            set { m_Property = value; }
        }

        protected override void InitControlData()
        {
            if (CompilerVariableData != null)
            {
                List<string> lines = new List<string>();
                foreach (KeyValuePair<string, string> variable in CompilerVariableData.Variables)
                {
                    lines.Add(variable.Key + "=" + variable.Value);
                }
                txtVariables.Lines = lines.ToArray();
            }
        }

        public override void SaveControlData()
        {
            if (CompilerVariableData != null)
            {
                CompilerVariableProperty edited = new CompilerVariableProperty();
                foreach (string line in txtVariables.Lines)
                {
                    // Splits at the first '=', so "B=x=y" gives name "B" and value "x=y". A result
                    // of -1 (no '=') or 0 (empty name, as in "=z") drops the line, and spaces are
                    // not trimmed, so "A =1" gives the name "A ".
                    int iEqualSignLoc = line.IndexOf('=');
                    if (iEqualSignLoc > 0)
                    {
                        // Unlike Add, the indexer lets a later line with the same name overwrite
                        // the earlier value.
                        edited.Variables[line.Substring(0, iEqualSignLoc)] = line.Substring(iEqualSignLoc + 1);
                    }
                }
                if (edited.ToString() != CompilerVariableData.ToString())
                {
                    // The entries are replaced in place because Variables has no setter; Add
                    // cannot meet a duplicate here, since the edited names are already unique.
                    CompilerVariableData.Variables.Clear();
                    foreach (KeyValuePair<string, string> variable in edited.Variables)
                    {
                        CompilerVariableData.Variables.Add(variable.Key, variable.Value);
                    }
                    m_DataModified = true;
                }
            }
        }

        private void InitializeComponent()
        {
            this.variablesGroupBox = new GroupBox();
            this.lblVariables = new Label();
            this.txtVariables = new TextBox();
            this.variablesGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // variablesGroupBox
            // 
            this.variablesGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.variablesGroupBox.Controls.Add(this.lblVariables);
            this.variablesGroupBox.Controls.Add(this.txtVariables);
            this.variablesGroupBox.Location = new System.Drawing.Point(3, 4);
            this.variablesGroupBox.Name = "variablesGroupBox";
            this.variablesGroupBox.Size = new System.Drawing.Size(326, 290);
            this.variablesGroupBox.TabStop = false;
            this.variablesGroupBox.Text = "Compiler Variables";
            // 
            // lblVariables
            // 
            this.lblVariables.AutoSize = true;
            this.lblVariables.Location = new System.Drawing.Point(10, 24);
            this.lblVariables.Name = "lblVariables";
            this.lblVariables.Text = "&Variables, one name=value per line:";
            // 
            // txtVariables
            // 
            this.txtVariables.AcceptsReturn = true;
            this.txtVariables.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtVariables.Location = new System.Drawing.Point(10, 41);
            this.txtVariables.Multiline = true;
            this.txtVariables.Name = "txtVariables";
            this.txtVariables.ScrollBars = ScrollBars.Vertical;
            this.txtVariables.Size = new System.Drawing.Size(302, 240);
            this.txtVariables.TabIndex = 1;
            // 
            // CompilerVariableProperties
            // 
            this.Controls.Add(this.variablesGroupBox);
            this.MinimumSize = new System.Drawing.Size(337, 300);
            this.Name = "CompilerVariableProperties";
            this.Size = new System.Drawing.Size(337, 300);
            this.variablesGroupBox.ResumeLayout(false);
            this.variablesGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private GroupBox variablesGroupBox;
        private Label lblVariables;
        private TextBox txtVariables;
    }
}
