/*
 * Pairs a theme name with its eTheme value. The only constructor sets both through the properties,
 * so the eTheme.eOfficial field default is always replaced.
 */
using SyteTor.ObleLio;

namespace SyteTor.PelviRo.UI
{
	/// <summary>
	/// Summary description for Theme.
	/// </summary>
	public class Theme
	{
		private string m_Theme;
		private eTheme m_eThemeType = eTheme.eOfficial;

		public Theme(string themeName, eTheme themeType)
		{
            this.ThemeName = themeName;
			this.ThemeType = themeType;
		}

		public string ThemeName
		{
			get{ return this.m_Theme; }

			set{ this.m_Theme = value; }
		}

		public eTheme ThemeType
		{
			get{ return this.m_eThemeType; }

			set{ this.m_eThemeType = value; }
		}
	}
}
