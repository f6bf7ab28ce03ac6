/*
 * Dialog that chooses where one project output file is installed: either the Global Assembly Cache
 * or a directory path, typed or picked from ten installer folder tokens. The constructor fills the
 * list and selects the option that matches the file's stored TargetLocation. The OK handler writes
 * the choice back into the same VSOutputFile object the caller passed in. The two radio handlers
 * only change whether the path list can be edited.
 */
using System;
using System.Windows.Forms;
using System.IO;
using SyteTor.ObleLio;

namespace SyteTor.GalsaVan.UI
{
    public partial class FileTargetForm : Form
    {
        /****************************************************************************/
        VSOutputFile m_OutputFile = null;

        /****************************************************************************/
        public FileTargetForm( string caption, VSOutputFile outputFile )
        {
            InitializeComponent();

            Text = caption;

            // With no output file, the list stays empty, neither option is selected, and OK
            // changes nothing.
            if ( outputFile != null )
            {
                m_OutputFile = outputFile;

                txtSourceAssembly.Text = Path.GetFileName( m_OutputFile.OutputFile );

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

                // For EXE and WINEXE outputs the GAC option is unchecked and disabled, which
                // leaves only the custom path.
                bool bExeOutput = m_OutputFile.OutputFileType == EProjectOutputType.EpotEXE ||
                                  m_OutputFile.OutputFileType == EProjectOutputType.EpotWINEXE;

                if ( bExeOutput )
                {
                    rbGAC.Checked = false;
                    rbGAC.Enabled = false;
                }

                // Matches only the exact value OK writes.
                // Executables never open in GAC mode; their stored location is shown as a custom
                // path instead.
                if ( m_OutputFile.TargetLocation == "GAC" && !bExeOutput )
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
                    // Any stored text shows here, including values that are not among the listed
                    // tokens, because the list's default style accepts free text.
                    cbTargetDir.Text = m_OutputFile.TargetLocation;
                }
            }
        }

        /****************************************************************************/
        private void btnCancel_Click( object sender, EventArgs e )
        {

        }

        /****************************************************************************/
        private void btnOK_Click( object sender, EventArgs e )
        {
            // The stored location becomes "GAC", the typed or picked text, or "$TARGETDIR$" when
            // the box is empty; for example, clearing the box and pressing OK stores
            // "$TARGETDIR$".
            if ( m_OutputFile != null )
            {
                if ( rbGAC.Checked )
                {
                    m_OutputFile.TargetLocation = "GAC";
                }
                else
                if ( string.IsNullOrEmpty( cbTargetDir.Text ) == false )
                {
                    m_OutputFile.TargetLocation = cbTargetDir.Text;
                }
                else
                {
                    m_OutputFile.TargetLocation = "$TARGETDIR$";
                }
            }
        }

        /****************************************************************************/
        private void rbGAC_CheckedChanged( object sender, EventArgs e )
        {
            cbTargetDir.Enabled = false;
        }

        /****************************************************************************/
        private void rbCustomPath_CheckedChanged( object sender, EventArgs e )
        {
            // Enables the path list whenever the custom-path option's checked state changes.
            cbTargetDir.Enabled = true;
        }
    }
}
