/*
 * Holds a group of editable text settings alongside a SetupProperty supplied at construction. Each
 * setting is a plain get/set pair over a private field that starts with a default value, and
 * assignment does no validation or change notification.
 */
using System;
using CyveNor.GalsaVan.UI;

namespace CyveNor.GalsaVan.UI
{
    public class AddRemoveProperty
    {
        private SetupProperty m_Property;
        /// <summary>
        /// Field initializers run on every construction, so both name fields take the user name of
        /// the account running the process when the object is created, not when they are later
        /// read.
        /// </summary>
        private string m_PublisherName = System.Environment.UserName;
        private string m_ContactName = System.Environment.UserName;
        private string m_HelpLink = "http://www.mywebsite.com";
        private string m_ProductUpdateLink = "http://www.mywebsite.com";
        private string m_Comments = "All Rights Reserved";
        private string m_IconFile = "";
        /// <summary>
        /// The argument is stored as given, with no null check.
        /// </summary>
        public AddRemoveProperty(SetupProperty property)
        {
            this.m_Property = property;
        }
        /// <summary>
        /// Like the other setters, this accepts any value, including null, and the getter returns
        /// it unchanged.
        /// </summary>
        public string PublisherName
        {
            get { return this.m_PublisherName; }
            set { this.m_PublisherName = value; }
        }
        public string ContactName
        {
            get { return this.m_ContactName; }
            set { this.m_ContactName = value; }
        }
        public string HelpLink
        {
            get { return this.m_HelpLink; }
            set { this.m_HelpLink = value; }
        }
        public string ProductUpdateLink
        {
            get { return this.m_ProductUpdateLink; }
            set { this.m_ProductUpdateLink = value; }
        }
        public string Comments
        {
            get { return this.m_Comments; }
            set { this.m_Comments = value; }
        }
        public string IconFile
        {
            get { return this.m_IconFile; }
            set { this.m_IconFile = value; }
        }

    }
}
