/*
 * Holds output settings: folder type and location, output file name, and two flags, one for
 * refreshing the revision code and one for calculating file hashes. Each property stores and
 * returns its value unchanged.
 */
using EnvDTE;
using SyteTor.ObleLio;

namespace CyveNor.GalsaVan.UI
{
	public class OutputProperty
	{
		private eOutputFolder	m_OutputFolderType;
		private string m_OutputFolderLocation;
		private string m_OutputFileName;
        private bool m_bFileHashes;

        /// <summary>
        /// Starts true, so a refresh is requested unless a caller clears it; the hash flag starts
        /// false and the folder type starts at the enum's zero value.
        /// </summary>
        private bool m_bRefreshRevisionCode = true;

		public string FileName
		{
			get{return m_OutputFileName;}
			set{m_OutputFileName = value;}
		}
		public string FolderLocation
		{
			get{return m_OutputFolderLocation;}
			set{m_OutputFolderLocation = value;}
		}
		public eOutputFolder FolderType
		{
			get{return m_OutputFolderType;}
			set{m_OutputFolderType = value;}
		}
		public bool RefreshRevisionCode 
		{
			get	{return m_bRefreshRevisionCode;	}
			set	{m_bRefreshRevisionCode = value;}
		}
        public bool CalculateFileHash
        {
            get { return m_bFileHashes; }
            set { m_bFileHashes = value; }
        }

	}
}
