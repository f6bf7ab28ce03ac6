/*
 * Holds the theme chosen for the setup dialogs, as a type and a name, and derives the theme's
 * folder from the dialog files location of the given SetupProperty.
 */
using System.IO;

using SyteTor.ObleLio;

namespace SyteTor.GalsaVan.UI
{
    public class ThemeProperty
    {
        #region Constructors
        /// <summary>
        /// The SetupProperty is kept as a reference and read on each access; the two location
        /// getters dereference it, so it must not be null.
        /// </summary>
        public ThemeProperty(SetupProperty property)
        {
            m_Property = property;
        }
        #endregion

        #region Properties

        public eTheme ThemeType
        {
            get
            {
                return m_DialogTheme;
            }
            set
            {
                m_DialogTheme = value;
            }
        }

        public string ThemeName
        {
            get
            {
                return m_ThemeName;
            }
            set
            {
                m_ThemeName = value;
            }
        }

        public string DialogsLocation
        {
            get
            {
                return m_Property.DialogFilesLocation;
            }
        }

        /// <summary>
        /// Recomputed on every read, so changes to ThemeName or to DialogFilesLocation show up at
        /// once. For example, "Dialogs" with the default name "Official" gives "Dialogs\Official".
        /// </summary>
        public string ThemeFilesLocation
        {
            get
            {
                string themeFilesLocation = m_Property.DialogFilesLocation;

                return Path.Combine(themeFilesLocation, ThemeName);
            }
        }
        #endregion

        #region Members
        private SetupProperty m_Property;

        /// <summary>
        /// The type and name defaults are set separately; assigning one property does not update
        /// the other.
        /// </summary>
        private eTheme m_DialogTheme = eTheme.eOfficial;

        private string m_ThemeName = "Official";

        private string m_ThemeFileLocation = string.Empty;

        #endregion
    }
}
