/*
 * Holds the code generation choices, with include files on, features off and no regeneration by
 * default, matching the page's designer defaults for the two check boxes. CodeGenProperties sets
 * RegenerateMainScriptFile when it saves.
 */
namespace SyteTor.PelviRo.UI
{
    public class CodeGenProperty
    {
        private bool m_bGenerateIncludeFiles = true;
        private bool m_bRegenerateScriptFile = false;
        private bool m_bGenerateFeatures = false;

        public bool GenerateIncludeFiles
        {
            set { m_bGenerateIncludeFiles = value; }
            get { return m_bGenerateIncludeFiles; }
        }

        public bool RegenerateMainScriptFile
        {
            set { m_bRegenerateScriptFile = value; }
            get { return m_bRegenerateScriptFile; }
        }

        public bool GenerateFeatures
        {
            set { m_bGenerateFeatures = value; }
            get { return m_bGenerateFeatures; }
        }
    }
}
