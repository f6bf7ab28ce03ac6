/*
 * Holds the chosen theme name and derives theme paths from the SetupProperty passed to the
 * constructor. The paths are read each time, so they follow later changes to that object.
 */
using System.IO;

namespace CyveNor.GalsaVan.UI
{
	public class ThemeProperty
	{
		private string m_ThemeName = "Official";
		private string m_ThemeFileLocation = string.Empty;
		private SetupProperty m_Property;
		public ThemeProperty(SetupProperty property)
		{
			m_Property = property;
		}

		public string ThemeName
		{
			get{return m_ThemeName;}
			set{m_ThemeName = value;}	
		}
		public string DialogsLocation
		{
			get	
			{
				return m_Property.DialogFilesLocation;
			}
		}
		public string ThemeFilesLocation
		{
			get
			{
				string DialogsLocation = m_Property.DialogFilesLocation; 
				// With the default theme, this is the dialog folder joined with a subfolder named
				// Official.
				return Path.Combine(DialogsLocation,ThemeName);
			}
		}
	}
}
