/*
 * Shows and edits a BuildProperty through a drop-down list whose selected index is the eBuild
 * value cast to and from int.
 */
using System.Windows.Forms;

using SyteTor.ObleLio;

namespace SyteTor.PelviRo.UI
{
    /// <summary>
    /// Page for the build type. The list's item order is eBuild's order.
    /// </summary>
    public class BuildProperties : BaseControl
    {
        private BuildProperty m_Property;

        public BuildProperties()
        {
            InitializeComponent();
        }

        public BuildProperty BuildData
        {
            get { return m_Property; }
            set { m_Property = value; }
        }

        protected override void InitControlData()
        {
            if (BuildData != null)
            {
                // BuildSetting must be 0, 1 or 2, one of the three list positions, or the combo
                // box rejects the index.
                cbBuildType.SelectedIndex = (int)BuildData.BuildSetting;
            }
        }

        public override void SaveControlData()
        {
            // An index of -1, with nothing selected, leaves the stored setting as it is and the
            // flag unset.
            if (BuildData != null && cbBuildType.SelectedIndex >= 0
                && BuildData.BuildSetting != (eBuild)cbBuildType.SelectedIndex)
            {
                BuildData.BuildSetting = (eBuild)cbBuildType.SelectedIndex;
                m_DataModified = true;
            }
        }

        private void InitializeComponent()
        {
            this.buildGroupBox = new GroupBox();
            this.lblBuildType = new Label();
            this.cbBuildType = new ComboBox();
            this.buildGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // buildGroupBox
            // 
            this.buildGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.buildGroupBox.Controls.Add(this.lblBuildType);
            this.buildGroupBox.Controls.Add(this.cbBuildType);
            this.buildGroupBox.Location = new System.Drawing.Point(3, 4);
            this.buildGroupBox.Name = "buildGroupBox";
            this.buildGroupBox.Size = new System.Drawing.Size(326, 290);
            this.buildGroupBox.TabStop = false;
            this.buildGroupBox.Text = "Build";
            // 
            // lblBuildType
            // 
            this.lblBuildType.AutoSize = true;
            this.lblBuildType.Location = new System.Drawing.Point(10, 24);
            this.lblBuildType.Name = "lblBuildType";
            this.lblBuildType.Text = "Build &type:";
            // 
            // cbBuildType
            // 
            this.cbBuildType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbBuildType.Items.AddRange(new object[] {
            "Single setup executable (setup.exe)",
            "Web deployment",
            "Windows Installer package (.msi)"});
            this.cbBuildType.Location = new System.Drawing.Point(10, 41);
            this.cbBuildType.Name = "cbBuildType";
            this.cbBuildType.Size = new System.Drawing.Size(302, 21);
            this.cbBuildType.TabIndex = 1;
            // 
            // BuildProperties
            // 
            this.Controls.Add(this.buildGroupBox);
            this.MinimumSize = new System.Drawing.Size(337, 300);
            this.Name = "BuildProperties";
            this.Size = new System.Drawing.Size(337, 300);
            this.buildGroupBox.ResumeLayout(false);
            this.buildGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private GroupBox buildGroupBox;
        private Label lblBuildType;
        private ComboBox cbBuildType;
    }
}
