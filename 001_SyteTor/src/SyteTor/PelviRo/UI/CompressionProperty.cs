using SyteTor.ObleLio;

namespace SyteTor.PelviRo.UI
{
    /// <summary>
    /// Holds the compression properties. A new instance defaults to EcsBest2, so a missing
    /// compressiontype element keeps this strength.
    /// </summary>
    public class CompressionProperty
    {
        private ECompressionStrength m_CompressionStrength = ECompressionStrength.EcsBest2;
        private bool m_bUseEncryption;
        private string m_Password;

        public string Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }
        public ECompressionStrength CompressionStrength
        {
            get { return m_CompressionStrength; }
            set { m_CompressionStrength = value; }
        }

        public bool UseEncryption
        {
            get { return m_bUseEncryption; }
            set { m_bUseEncryption = value; }
        }
    }
}
