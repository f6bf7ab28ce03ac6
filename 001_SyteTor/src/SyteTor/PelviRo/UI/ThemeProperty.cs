using System.IO;

using SyteTor.ObleLio;

namespace SyteTor.PelviRo.UI
{
	/// <summary>
	/// Stores the theme information to be entered in the setup
	/// project. The only information being the name of the dialog
	/// files to use.
	/// </summary>
	public class ThemeProperty
	{
		/// <summary>
		/// Both locations are read through property on every access, so they follow later changes
		/// to DialogFilesLocation. property must be non-null before they are read.
		/// </summary>
		public ThemeProperty(SetupProperty property)
		{
			m_Property = property;
		}

		public eTheme ThemeType
		{
			get{return m_DialogTheme;}
			set{m_DialogTheme = value;}
		}

		public string ThemeName
		{
			get{return m_ThemeName;}
			set{m_ThemeName = value;}
		}

		/// <summary>
		/// Starting path of where the theme files are installed, that
		/// is the Dialogs directory.
		/// </summary>
		public string DialogsLocation
		{
			get{return m_Property.DialogFilesLocation;}
		}

		/// <summary>
		/// The full path of where the theme files are installed.
		/// </summary>
		public string ThemeFilesLocation
		{
			get
			{
				string dialogsLocation = m_Property.DialogFilesLocation;
				// For example, <dialogs> and "Official" give <dialogs>\Official.
				return Path.Combine(dialogsLocation, this.ThemeName);
			}
		}

		private SetupProperty	m_Property = null;
		/// <summary>
		/// The defaults must name the same theme, since the panel compares by type but builds paths
		/// from the name.
		/// </summary>
		private eTheme			m_DialogTheme = eTheme.eOfficial;
		private string			m_ThemeName = "Official";
		private string			m_ThemeFileLocation = string.Empty;
	}
}
