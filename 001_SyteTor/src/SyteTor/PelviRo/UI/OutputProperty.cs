/*
 * Holds the build output settings that the OutputProperties control loads and saves. New objects
 * default to the project folder with revision-code refresh on and file hashes off. The folder
 * location and file name start null, and the control shows null as empty text.
 */
using SyteTor.ObleLio;

namespace SyteTor.PelviRo.UI
{
	public class OutputProperty
	{
		private eOutputFolder m_OutputFolderType = eOutputFolder.eProjectFolder;
		private	string	m_OutputFolderLocation;
		private string	m_OutputFileName;
		private bool m_bRefreshRevisionCode = true;
		private bool m_bFileHashes = false;

		public string FileName
		{
			get { return m_OutputFileName; }
			set { m_OutputFileName = value; }
		}
		
		public string FolderLocation
		{
			get { return m_OutputFolderLocation; }
			set { m_OutputFolderLocation = value; }
		}

		public eOutputFolder FolderType
		{
			get { return m_OutputFolderType; }
			set { m_OutputFolderType = value; }
		}

		public bool RefreshRevisionCode
		{
			get { return m_bRefreshRevisionCode; }
			set { m_bRefreshRevisionCode = value; }
		}

		public bool CalculateFileHash
		{
			get { return m_bFileHashes; }
			set { m_bFileHashes = value; }
		}
		public OutputProperty()
		{
		}

	}
}
