/*
 * Holds the build type as an eBuild value, which defaults to eBuild's zero value.
 */
using SyteTor.ObleLio;

namespace SyteTor.PelviRo.UI
{
    public class BuildProperty
    {
        private eBuild m_eBuild;

        public eBuild BuildSetting
        {
            get { return this.m_eBuild; }
            set { this.m_eBuild = value; }
        }
    }
}
