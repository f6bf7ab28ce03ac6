using System.Collections.Generic;

namespace SyteTor.GalsaVan.UI
{
    /// <summary>
    /// The setup's compiler variables by name.
    /// </summary>
    public class CompilerVariableProperty
    {
        private Dictionary<string, string> m_Variables = new Dictionary<string, string>();

        public Dictionary<string, string> Variables
        {
            get { return m_Variables; }
        }

        /// <summary>
        /// The form SetupProperty saves and reads back: "a=1,b=2", or "" with no variable.
        /// </summary>
        public override string ToString()
        {
            List<string> pairs = new List<string>();
            foreach (KeyValuePair<string, string> variable in m_Variables)
            {
                pairs.Add(variable.Key + "=" + variable.Value);
            }
            return string.Join(",", pairs.ToArray());
        }
    }
}
