/*
 * Holds the summary settings as plain read-write strings with defaults. Author starts as the
 * current user's name, RevisionCode as a newly generated braced GUID, and UacElevation as
 * asInvoker; Title, Subject and Comments start as null.
 */
using System;

namespace SyteTor.GalsaVan.UI
{
    public class SummaryProperty
    {
        private string m_Title;
        private string m_Author = Environment.UserName;
        private string m_Subject;
        private string m_Comments;
        /// <summary>
        /// Each new instance gets a different revision code, so even untouched defaults differ
        /// between two objects.
        /// </summary>
        private string m_RevisionCode = "{" + System.Guid.NewGuid() + "}";
	    private string m_UacElevation = "asInvoker";

        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }
        public string Author
        {
            get { return m_Author; }
            set { m_Author = value; }
        }
        public string Subject
        {
            get { return m_Subject; }
            set { m_Subject = value; }
        }
        public string Comments
        {
            get { return m_Comments; }
            set { m_Comments = value; }
        }
        public string RevisionCode
        {
            get { return m_RevisionCode; }
            set { m_RevisionCode = value; }
        }
        public string UacElevation
        {
            get { return m_UacElevation; }
            set { m_UacElevation = value; }
        }
    }

}
