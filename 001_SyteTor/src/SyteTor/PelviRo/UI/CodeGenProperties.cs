/*
 * Shows and edits a CodeGenProperty through two check boxes, and on save records whether the main
 * script file must be regenerated.
 */
using System.Windows.Forms;

namespace SyteTor.PelviRo.UI
{
    public partial class CodeGenProperties : BaseControl
    {
        /************************************/
        public CodeGenProperties()
        {
            InitializeComponent();
        }

        /************************************/
        CodeGenProperty m_Property = null;
        public CodeGenProperty CodeGenData
        {
            get { return m_Property; }
            set { m_Property = value; }
        }

        /************************************/
        protected override void InitControlData()
        {
            if ( CodeGenData != null )
            {
                // Replaces the designer's default, where include files start checked, with the
                // stored values.
                chkGenIncludeFiles.Checked = CodeGenData.GenerateIncludeFiles;
                chkGenFeatures.Checked = CodeGenData.GenerateFeatures;
            }
        }

        /************************************/
        public override void SaveControlData()
        {
            if ( CodeGenData != null )
            {
                if ( CodeGenData.GenerateFeatures != chkGenFeatures.Checked )
                {
                    CodeGenData.GenerateFeatures = chkGenFeatures.Checked;
                    m_DataModified = true;
                }

                if ( CodeGenData.GenerateIncludeFiles != chkGenIncludeFiles.Checked )
                {
                    CodeGenData.GenerateIncludeFiles = chkGenIncludeFiles.Checked;
                    m_DataModified = true;
                }

                // Runs after both checks, so it is true when either box changed in this call or
                // the inherited flag was already set, and false otherwise; it is written on every
                // save while data is present.
                CodeGenData.RegenerateMainScriptFile = m_DataModified;
            }
        }
    }
}
