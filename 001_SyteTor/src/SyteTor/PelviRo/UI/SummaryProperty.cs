/*
 * Plain holder for a setup project's summary fields, read and written by SummaryProperties.
 */
using System;

namespace SyteTor.PelviRo.UI
{
    /// <summary>
    /// Stores the summary information of the setup project.
    /// </summary>
    public class SummaryProperty
    {
		private string m_Title;
		private string m_Subject;
		/// <summary>
		/// Defaults to the name of the user running the process.
		/// </summary>
		private string m_Author = Environment.UserName;
		private string m_Comments;
		/// <summary>
		/// Each new instance gets its own random GUID wrapped in braces.
		/// </summary>
		private string m_RevisionCode = "{" + Guid.NewGuid() + "}";
		/// <summary>
		/// Matches the entry SummaryProperties shows for any value it does not recognise.
		/// </summary>
		private string m_UacElevation = "asInvoker";
		
		public string Title
		{
			get{return m_Title;}
			set{m_Title = value;}
		}

		public string Author
		{
			get{return m_Author;}
			set{m_Author = value;}
		}

		public string Subject
		{
			get{return m_Subject;}
			set{m_Subject = value;}
        }

		public string Comments
		{
			get{return m_Comments;}
			set{m_Comments = value;}
		}

		public string RevisionCode
		{
			get{return m_RevisionCode;}
			set{m_RevisionCode = value;}
		}

		public string UacElevation
		{
			get{return m_UacElevation;}
			set{m_UacElevation = value;}
		}
    }

}
