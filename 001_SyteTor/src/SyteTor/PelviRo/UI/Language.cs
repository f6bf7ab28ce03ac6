/*
 * Pairs a language's display name with its eLanguage value. The only constructor sets both through
 * the properties, so the field's eLanguage.english default is always replaced, and later sets go
 * through unchecked.
 */
using SyteTor.ObleLio;

namespace SyteTor.PelviRo.UI
{
	/// <summary>
	/// Summary description for Language.
	/// </summary>
	public class Language
	{
		private string m_Language;
		private eLanguage m_eLanguageType = eLanguage.english;

		public Language(string language, eLanguage languageType)
		{
            this.Name = language;
			this.LanguageType = languageType;
		}

		public string Name
		{
			get{ return this.m_Language; }

			set{ this.m_Language = value; }
		}

		public eLanguage LanguageType
		{
			get{ return this.m_eLanguageType; }

			set{ this.m_eLanguageType = value; }
		}
	}
}
