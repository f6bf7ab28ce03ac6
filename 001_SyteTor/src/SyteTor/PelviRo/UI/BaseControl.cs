/*
 * Base for the property pages. Its Load handler calls the overridable InitControlData to fill the
 * page, and SaveControlData is the hook for writing edits back. Subclasses set m_DataModified when
 * they change data, and IsDataModified reports it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace SyteTor.PelviRo.UI
{
	public class BaseControl : UserControl
	{
        protected bool m_DataModified = false;

		public BaseControl()
		{
			InitializeComponent();
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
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
		#endregion

		private void BaseControl_Load(object sender, System.EventArgs e)
		{
			InitControlData();
		}

        protected virtual void InitControlData()
        {
        }

        public virtual void SaveControlData()
        {
        }

        public bool IsDataModified
        {
            get
            {
                return m_DataModified;
            }
        }

        /// <summary>
        /// Wraps a fresh GUID in braces: the 36-character hyphenated form plus braces gives 38
        /// characters.
        /// </summary>
        protected string GetNewGuid()
        {
            return "{" + Guid.NewGuid().ToString() + "}";
        }
	}
}
