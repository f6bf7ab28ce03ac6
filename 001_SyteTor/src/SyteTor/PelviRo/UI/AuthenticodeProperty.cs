/*
 * Holds the Authenticode settings that AuthenticodeProperties edits: a sign flag and the
 * certificate file, key file, password and two URLs as plain strings. A new instance has
 * SignPackage false and every string null, and the setters store any value without checking it.
 */
namespace SyteTor.PelviRo.UI
{
	public class AuthenticodeProperty
	{
		private bool m_SignPackage;
		private string m_CertFile;
		private string m_KeyFile;
		private string m_TimeStampURL;
		private string m_ProductInfoURL;
		private string m_Password;

		public bool SignPackage
		{
			get { return m_SignPackage; }
			set { m_SignPackage = value; }
		}
		public string CertFile
		{
			get { return m_CertFile; }
			set { m_CertFile = value; }
		}
		public string KeyFile
		{
			get { return m_KeyFile; }
			set { m_KeyFile = value; }
		}
		public string TimeStampURL
		{
			get { return m_TimeStampURL; }
			set { m_TimeStampURL = value; }
		}
		public string ProductInfoURL
		{
			get { return m_ProductInfoURL; }
			set { m_ProductInfoURL = value; }
		}
		public string Password
		{
			get { return m_Password; }
			set { m_Password = value; }
		}
	}
}
