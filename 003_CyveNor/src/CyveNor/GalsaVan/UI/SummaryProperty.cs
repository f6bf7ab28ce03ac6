/*
 * Holds summary text settings as plain read-write properties, three of which get default values
 * when an instance is created.
 */
using System;

namespace CyveNor.GalsaVan.UI
{
	public class SummaryProperty
	{
		private string m_Title;
		/// <summary>
		/// Taken from Environment.UserName when the instance is created.
		/// </summary>
		private string m_Author = Environment.UserName;
		private string m_Subject;
		private string m_Comments;
		/// <summary>
		/// Each instance gets a fresh GUID in braces, since Guid's default string form has hyphens
		/// but no braces.
		/// </summary>
		private string  m_RevisionCode = "{" + Guid.NewGuid() + "}";
		private string m_UacElevation = "highestAvailable";

		public string Title 
		{
			get{ return m_Title;}
			set{m_Title = value;}
		}

		public string Author 
		{
			get{ return m_Author;}
			set{m_Author = value;}
		}

		public string Subject 
		{
			get{ return m_Subject;}
			set{m_Subject = value;}
		}

		public string Comments 
		{
			get{ return m_Comments;}
			set{m_Comments = value;}
		}

		public string RevisionCode 
		{
			get{ return m_RevisionCode;}
			set{ m_RevisionCode = value;}
		}
		public string UacElevation 
		{
			get { return m_UacElevation; }
			set { m_UacElevation = value; }
		}
	}
}
