/*
 * Base user control for property pages: the Load event calls the overridable InitControlData,
 * derived pages override SaveControlData to write edits back, and the m_DataModified flag they set
 * is exposed through IsDataModified.
 */
using System;

using System.Windows.Forms;

namespace SyteTor.GalsaVan.UI
{
    public class BaseControl : UserControl
    {
        protected bool    m_DataModified;

        public BaseControl()
        {
            InitializeComponent();
        }

        #region Initialization
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BaseControl
            // 
            this.Name = "BaseControl";
            this.Load += new System.EventHandler(this.BaseControl_Load);
            this.ResumeLayout(false);
        }
        private void BaseControl_Load(object sender, EventArgs e)
        {
            InitControlData();
        }

        protected virtual void InitControlData()
        {

        }
        #endregion

        public virtual void SaveControlData()
        {

        }

        public bool IsDataModified
        {
            get { return m_DataModified; }
        }

        /// <summary>
        /// Wraps the default 36-character GUID text in braces, giving a 38-character string.
        /// </summary>
        protected string GetNewGuid()
        {
            return "{" + System.Guid.NewGuid().ToString() + "}";
        }
    }
}
