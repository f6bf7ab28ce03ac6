/*
 * Plain holders that pair a display name with an ObleLio enum value: Language holds an eLanguage
 * and Theme holds an eTheme. BuildProperty holds a single eBuild setting, which SetupProperty
 * creates on first use of BuildData, fills from the buildtype element and writes back as a number.
 */
using System.Windows.Forms;
namespace SyteTor.GalsaVan.UI
{
  public class Language
  {
    private string m_Language;
    private ObleLio.eLanguage m_eLanguageType;
    /// <summary>
    /// Both values go through the public setters, so the same instance can be renamed or retyped
    /// later.
    /// </summary>
    public Language(string language, ObleLio.eLanguage languageType)
    {
      this.Name = language;
      this.LanguageType = languageType;
    }
    public string Name
    {
      get { return m_Language; }
      set { m_Language = value; }

    }
    public ObleLio.eLanguage LanguageType
    {
      get { return m_eLanguageType; }
      set { m_eLanguageType = value; }
    }
  }

  public class Theme
  {
    private string m_Theme;
    private ObleLio.eTheme m_eThemeType;

    public Theme(string themeName, ObleLio.eTheme themeType)
    {
      this.ThemeName = themeName;
      this.ThemeType = themeType;
    }

    public string ThemeName
    {
      get { return this.m_Theme; }
      set { this.m_Theme = value; }
    }

    public ObleLio.eTheme ThemeType 
    {
      get { return this.m_eThemeType; }
      set { this.m_eThemeType = value; }
    }

    }

  public class BuildProperty
  {
    private ObleLio.eBuild m_eBuild;
    public ObleLio.eBuild BuildSetting
    {
      get { return m_eBuild; }
      set { m_eBuild = value; }
    }
  }
}
