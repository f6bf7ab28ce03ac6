/*
 * Holds the settings of an installer project in a set of section objects, and moves them to and
 * from an XML settings file. Each constructor stores the project locations and the output and
 * dependency file lists, then calls InitData. InitData reads the file, if one is named and exists,
 * into the sections and into the matching list items. Sections are created lazily by their
 * properties, so they exist even when the file lacks them. SaveData writes all sections and both
 * lists back in one pass. UpdateElement patches one node in the file on disk without touching the
 * in-memory values. Small holder classes for languages, themes, compression and build settings
 * follow.
 */
using System;
using System.Text;
using System.IO;
using System.Xml;
using System.Collections.ObjectModel;
using SyteTor.GalsaVan.UI;
using SyteTor.ObleLio;

namespace CyveNor.GalsaVan.UI
{
    /// <summary>
    /// This will hold the contents of the settings file
    /// </summary>
    public class SetupProperty
    {
        #region Private Members

        /// <summary>
        /// InitData only reads when this is non-empty and names an existing file; otherwise every
        /// section keeps its current values.
        /// </summary>
        private string m_FileName = string.Empty;
        private string m_SyteTorProjectLocation = string.Empty;
        private string m_SyteTorLocation = string.Empty;
        private string m_DialogFilesLocation = string.Empty;

        /// <summary>
        /// Section objects, each null until its property getter first runs. Code in this class
        /// reaches them only through those getters, never through the fields, so it never sees them
        /// as null.
        /// </summary>
        private ProjectProperty m_ProjectProperty;
        private SummaryProperty m_SummaryProperty;
        private AddRemoveProperty m_AddRemoveProperty;
        private BuildProperty m_BuildProperty;
        private AuthenticodeProperty m_AuthProperty;
        private OutputProperty m_OutputProperty;
        private CompressionProperty m_CompressionProperty;
        private CompilerVariableProperty m_CompilerVariableProperty;
        private ThemeProperty m_ThemeProperty;
        private CodeGenProperty m_CodeGenProperty;

        /// <summary>
        /// The caller's lists, kept by reference. InitData updates their VSOutputFile items in
        /// place and SaveData writes them out. Either list may be null: its details are then
        /// skipped on read and written as an empty element on save.
        /// </summary>
        private ReadOnlyCollection<VSOutputFile> m_lstFiles;
        private ReadOnlyCollection<VSOutputFile> m_lstDependencies;

        /// <summary>
        /// Set by callers; SaveData reads it to decide whether the main script flag must be turned
        /// on. Nothing in this class clears it.
        /// </summary>
        private bool m_FilesViewModified;

        #endregion

        #region Constructor

        /// <summary>
        /// The lists and file name must be stored before InitData runs, because file and dependency
        /// details from the XML are applied to the list items. A missing file leaves every section
        /// at its defaults. A malformed file or a bad number makes the constructor throw.
        /// </summary>
        public SetupProperty(string syteTorProjectLocation, string syteTorLocation, string fileName, ReadOnlyCollection<VSOutputFile> outputFiles, ReadOnlyCollection<VSOutputFile> dependencies)
        {
            m_SyteTorProjectLocation = syteTorProjectLocation;
            m_SyteTorLocation = syteTorLocation;
            m_FileName = fileName;
            m_lstFiles = outputFiles;
            m_lstDependencies = dependencies;

            InitData();
        }

        /// <summary>
        /// Leaves the file name empty, so the InitData call finds nothing to read and every section
        /// starts at its defaults. Setting FileName later does not reload; InitData has to be
        /// called again for that.
        /// </summary>
        public SetupProperty(string syteTorProjectLocation, string syteTorLocation, ReadOnlyCollection<VSOutputFile> outputFiles, ReadOnlyCollection<VSOutputFile> dependencies)
        {
            m_SyteTorProjectLocation = syteTorProjectLocation;
            m_SyteTorLocation = syteTorLocation;
            m_lstFiles = outputFiles;
            m_lstDependencies = dependencies;
            
            InitData();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Changing the name neither reloads nor moves any data. It only redirects the next
        /// InitData, UpdateElement or SaveData call.
        /// </summary>
        public string FileName
        {
            set { m_FileName = value; }
            get { return (m_FileName); }
        }

        public string SyteTorProjectLocation
        {
            get { return (m_SyteTorProjectLocation); }
        }

        public string SyteTorLocation
        {
            get { return (m_SyteTorLocation); }
        }

        /// <summary>
        /// Always derived from SyteTorLocation. The m_DialogFilesLocation field is not used by
        /// this property.
        /// </summary>
        public string DialogFilesLocation
        {
            get 
            {
                // For a location of C:\Tools this gives C:\Tools\Dialogs. An empty location gives
                // just "Dialogs", and a null one makes Path.Combine throw.
                return Path.Combine(m_SyteTorLocation, "Dialogs");                
            }
        }

        /// <summary>
        /// When this is true, SaveData may turn on CodeGenData.RegenerateMainScriptFile.
        /// </summary>
        public bool FilesViewModified
        {
            get { return (m_FilesViewModified); }
            set { m_FilesViewModified = value; }
        }

        /// <summary>
        /// Returns the very collection passed to the constructor, whose items InitData may have
        /// changed.
        /// </summary>
        public ReadOnlyCollection<VSOutputFile> OutputFiles
        {
            get { return (m_lstFiles); }
        }

        public ReadOnlyCollection<VSOutputFile> Dependencies
        {
            get { return (m_lstDependencies); }
        }

        /// <summary>
        /// Each section getter creates its object on the first call and returns that same instance
        /// afterwards. Values set through it therefore persist until SaveData writes them.
        /// </summary>
        public ProjectProperty ProjectData
        {
            get { if (m_ProjectProperty == null) { m_ProjectProperty = new ProjectProperty(); } return (m_ProjectProperty); }
        }

        public SummaryProperty SummaryData
        {
            get { if (m_SummaryProperty == null) { m_SummaryProperty = new SummaryProperty(); } return (m_SummaryProperty); }
        }

        /// <summary>
        /// The add/remove section is built with a reference to this settings object, as is the
        /// theme section further down.
        /// </summary>
        public AddRemoveProperty AddRemoveData
        {
            get { if (m_AddRemoveProperty == null) { m_AddRemoveProperty = new AddRemoveProperty(this); } return (m_AddRemoveProperty); }
        }

        public CodeGenProperty CodeGenData
        {
            get { if (m_CodeGenProperty == null) { m_CodeGenProperty = new CodeGenProperty(); } return (m_CodeGenProperty); }
        }

        public BuildProperty BuildData
        {
            get { if (m_BuildProperty == null) { m_BuildProperty = new BuildProperty(); } return (m_BuildProperty); }
        }

        public AuthenticodeProperty AuthData
        {
            get { if (m_AuthProperty == null) { m_AuthProperty = new AuthenticodeProperty(); } return (m_AuthProperty); }
        }

        public OutputProperty OutputData
        {
            get { if (m_OutputProperty == null) { m_OutputProperty = new OutputProperty(); } return (m_OutputProperty); }
        }

        public CompressionProperty CompressionData
        {
            get { if (m_CompressionProperty == null) { m_CompressionProperty = new CompressionProperty(); } return (m_CompressionProperty); }
        }

        public CompilerVariableProperty CompilerVariableData
        {
            get { if (m_CompilerVariableProperty == null) { m_CompilerVariableProperty = new CompilerVariableProperty(); } return (m_CompilerVariableProperty); }
        }

        public ThemeProperty ThemeData
        {
            get { if (m_ThemeProperty == null) { m_ThemeProperty = new ThemeProperty(this); } return (m_ThemeProperty); }
        }


        #endregion

        #region Public Methods

        /// <summary>
        /// Loads the settings file into the property objects, filling the lazily created sections.
        /// If the file name is empty or the file is missing, nothing changes and all sections keep
        /// their defaults. A parse error ends the load and is passed on to the caller.
        /// </summary>
        public void InitData()
        {
            // Created only when the file exists, and closed in the finally block, so the file
            // handle is released even when parsing throws.
            XmlTextReader xmlR = null;
            try
            {
                // Calling InitData again does not reset anything. Only elements present in the
                // file overwrite values, and all other values keep what earlier calls or callers
                // set.
                if (!string.IsNullOrEmpty(m_FileName) && File.Exists(m_FileName))
                {
                    xmlR = new XmlTextReader(m_FileName);
                    // With no resolver, DTDs and external entities named in the file are not
                    // fetched.
                    xmlR.XmlResolver = null;
                    // Whitespace nodes are dropped so the loop meets only elements, text and end
                    // tags.
                    xmlR.WhitespaceHandling = WhitespaceHandling.None;
                    // The first Read lands on the first node, which is the XML declaration when
                    // SaveData wrote the file. MoveToContent then skips to the root element. The
                    // loop walks every later node in document order, so each value is found by its
                    // own element name, whatever section it sits in. Section wrapper elements
                    // match no branch and are passed over.
                    if (xmlR.Read())
                    {
                        xmlR.MoveToContent();
                        while (xmlR.Read())
                        {
                            // ReadString below consumes the text of each matched element. A name
                            // that appears twice in the file leaves the value of its last
                            // occurrence.
                            if (xmlR.IsStartElement())
                            {
                                // Names are compared with ordinal, case-sensitive equality, so an
                                // element spelled "Manufacturer" matches nothing and is ignored.
                                if (xmlR.Name == "manufacturer")
                                {
                                    this.ProjectData.Manufacturer = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "productname")
                                {
                                    this.ProjectData.ProductName = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "productversion")
                                {
                                    this.ProjectData.ProductVersion = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "productcode")
                                {
                                    this.ProjectData.ProductCode = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "upgradecode")
                                {
                                    this.ProjectData.UpgradeCode = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "language")
                                {
                                    // Enum values are stored as their integer text. Any integer is
                                    // cast, even one no enum member has. An empty element yields
                                    // an empty string, which Convert.ToInt32 rejects with a
                                    // FormatException that ends the load.
                                    this.ProjectData.Language = (eLanguage)Convert.ToInt32(xmlR.ReadString());
                                }
                                else if (xmlR.Name == "languagename")
                                {
                                    this.ProjectData.LanguageName = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "title")
                                {
                                    this.SummaryData.Title = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "subject")
                                {
                                    this.SummaryData.Subject = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "author")
                                {
                                    this.SummaryData.Author = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "summarycomments")
                                {
                                    this.SummaryData.Comments = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "revisioncode")
                                {
                                    this.SummaryData.RevisionCode = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "uacelevation")
                                {
                                    this.SummaryData.UacElevation = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "publishername")
                                {
                                    this.AddRemoveData.PublisherName = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "contactname")
                                {
                                    this.AddRemoveData.ContactName = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "helplink")
                                {
                                    this.AddRemoveData.HelpLink = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "productupdatelink")
                                {
                                    this.AddRemoveData.ProductUpdateLink = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "addremovecomments")
                                {
                                    this.AddRemoveData.Comments = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "iconfile")
                                {
                                    this.AddRemoveData.IconFile = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "buildtype")
                                {
                                    this.BuildData.BuildSetting = (eBuild)Convert.ToInt32(xmlR.ReadString());
                                }
                                else if (xmlR.Name == "sign")
                                {
                                    // Booleans are stored as integer text, and any non-zero number
                                    // reads as true: "2" gives true and "0" gives false.
                                    this.AuthData.SignPackage = Convert.ToBoolean(Convert.ToInt32(xmlR.ReadString()));
                                }
                                else if (xmlR.Name == "certificatefile")
                                {
                                    this.AuthData.CertFile = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "keyfile")
                                {
                                    this.AuthData.KeyFile = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "productinfourl")
                                {
                                    this.AuthData.ProductInfoURL = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "authpassword")
                                {
                                    this.AuthData.Password = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "timestampurl")
                                {
                                    this.AuthData.TimeStampURL = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "compressiontype")
                                {
                                    this.CompressionData.CompressionStrength = (ECompressionStrength)Convert.ToInt32(xmlR.ReadString());
                                }
                                else if (xmlR.Name == "encrypt")
                                {
                                    this.CompressionData.UseEncryption = Convert.ToBoolean(Convert.ToInt32(xmlR.ReadString()));
                                }
                                else if (xmlR.Name == "compressionpassword")
                                {
                                    this.CompressionData.Password = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "outputtype")
                                {
                                    this.OutputData.FolderType = (eOutputFolder)Convert.ToInt32(xmlR.ReadString());
                                }
                                else if (xmlR.Name == "location")
                                {
                                    this.OutputData.FolderLocation = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "filename")
                                {
                                    // This is the output file name element. The filename attribute
                                    // on file and dependency detail elements is read separately
                                    // with GetAttribute and never reaches this branch.
                                    this.OutputData.FileName = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "calculatefilehash")
                                {
                                    this.OutputData.CalculateFileHash = Convert.ToBoolean(Convert.ToInt32(xmlR.ReadString()));
                                }
                                else if (xmlR.Name == "refreshrevisioncode")
                                {
                                    this.OutputData.RefreshRevisionCode = Convert.ToBoolean(Convert.ToInt32(xmlR.ReadString()));
                                }
                                else if (xmlR.Name == "generateincludefiles")
                                {
                                    this.CodeGenData.GenerateIncludeFiles = Convert.ToBoolean(Convert.ToInt32(xmlR.ReadString()));
                                }
                                else if (xmlR.Name == "generatefeatures")
                                {
                                    this.CodeGenData.GenerateFeatures = Convert.ToBoolean(Convert.ToInt32(xmlR.ReadString()));
                                }
                                else if (xmlR.Name == "refreshscript")
                                {
                                    this.CodeGenData.RegenerateMainScriptFile = Convert.ToBoolean(Convert.ToInt32(xmlR.ReadString()));
                                }
                                
                                else if (xmlR.Name == "themename")
                                {
                                    this.ThemeData.ThemeName = xmlR.ReadString();
                                }
                                else if (xmlR.Name == "variables")
                                {
                                    // An empty element yields an empty string, so no variables are
                                    // added. Entries already in the variable collection are never
                                    // removed here, only added or overwritten.
                                    string variableString = xmlR.ReadString();
                                    if (!string.IsNullOrEmpty(variableString))
                                    {
                                        // Names and values are not trimmed, so "A = 1" is stored
                                        // under "A " with the value " 1". A value can never
                                        // contain a comma, since commas always split pairs.
                                        string[] Variables = variableString.Split(new char[] { ',' });
                                        if (Variables != null && Variables.Length > 0)
                                        {
                                            foreach (string kvPair in Variables)
                                            {
                                                int index = kvPair.IndexOf('=');
                                                // Only pairs with a non-empty name before the first
                                                // '=' are kept. For "A=1,B=x=y,=z,C", A maps to "1"
                                                // and B maps to "x=y", while "=z" and "C" are
                                                // skipped. A repeated name keeps its last value.
                                                if (index > 0)
                                                {
                                                    this.CompilerVariableData.Variables[kvPair.Substring(0, index)] = kvPair.Substring(index = index + 1);
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (xmlR.Name == "filedetails" && m_lstFiles != null)
                                {
                                    // Go through the collection of current files and see if there is a matching file
                                    string fileName = xmlR.GetAttribute("filename");
                                    // Names are compared case-insensitively with every item, and
                                    // the loop does not stop at a match, so all items with that
                                    // name get the same settings. Elements naming no item are
                                    // ignored, and items with no element keep their current
                                    // values.
                                    foreach (VSOutputFile vsOf in m_lstFiles)
                                    {
                                        if (string.Compare(vsOf.OutputFile, fileName, true) == 0)
                                        {
                                            // For EpotEXE and EpotWINEXE outputs, only the
                                            // shortcut and run-program flags come from the file;
                                            // the native image, register and installer-class flags
                                            // are forced off. For every other output type it is
                                            // the other way round. SaveData writes the same split,
                                            // so a save followed by a reload keeps them in step.
                                            bool exeOrWinexe = vsOf.OutputFileType == EProjectOutputType.EpotEXE || vsOf.OutputFileType == EProjectOutputType.EpotWINEXE; 
                                            
                                            // The match is found
                                            string targetLocation = xmlR.GetAttribute("targetlocation");
                                            // An empty or missing attribute keeps the item's
                                            // current target. A value that differs from it only in
                                            // letter case is not applied.
                                            if (!string.IsNullOrEmpty(targetLocation) && string.Compare(targetLocation, vsOf.TargetLocation, true) != 0)
                                            {
                                                vsOf.TargetLocation = targetLocation;
                                            }
                                            string value = xmlR.GetAttribute("generatenativeimage");
                                            if (exeOrWinexe)
                                            {
                                                vsOf.GenerateNativeImages = false;
                                            }
                                            else
                                            {
                                                // Convert.ToInt32 on a null string gives 0, so a
                                                // missing attribute reads as false. A value that is
                                                // not a number throws, which ends the whole read
                                                // and is passed on to the caller.
                                                vsOf.GenerateNativeImages = Convert.ToBoolean(Convert.ToInt32(value));
                                            }
                                            
                                            
                                            value = xmlR.GetAttribute("registerassembly");
                                            if (exeOrWinexe)
                                            {
                                                vsOf.RegisterAssembly = false;
                                            }
                                            else
                                            {
                                                vsOf.RegisterAssembly = Convert.ToBoolean(Convert.ToInt32(value));
                                            }
                                            
                                            value = xmlR.GetAttribute("runinstallerclass");
                                            if (exeOrWinexe)
                                            {
                                                vsOf.RunInstallerClass = false;
                                            }
                                            else
                                            {
                                                vsOf.RunInstallerClass = Convert.ToBoolean(Convert.ToInt32(value));
                                            }

                                            // The same rules as above apply: a missing attribute
                                            // reads as false and a non-number throws.
                                            value = xmlR.GetAttribute("createshortcut");
                                            if (exeOrWinexe)
                                            {
                                                vsOf.CreateShortcut = Convert.ToBoolean(Convert.ToInt32(value));
                                            }
                                            else
                                            {
                                                vsOf.CreateShortcut = false;
                                            }
                                            
                                            value = xmlR.GetAttribute("runprogram");
                                            if (exeOrWinexe)
                                            {
                                                vsOf.RunProgram = Convert.ToBoolean(Convert.ToInt32(value));
                                            }
                                            else
                                            {
                                                vsOf.RunProgram = false;
                                            }
                                                                                            

                                            // Read for every output type. SaveData always writes 1
                                            // here for exe outputs, so after a save and reload
                                            // those items have UseInstallFile set to true.
                                            value = xmlR.GetAttribute("installfilecommand");
                                            vsOf.UseInstallFile = Convert.ToBoolean(Convert.ToInt32(value));

                                        }
                                    }
                                }
                                else if (xmlR.Name == "dependencydetails" && m_lstDependencies != null)
                                {
                                    // Go through the collection of current files and see if there is a matching file
                                    string fileName = xmlR.GetAttribute("filename");
                                    // Matched case-insensitively like output files, but with no
                                    // output-type split: each flag is applied as written. The
                                    // shortcut and run-program flags are always set false,
                                    // whatever the file says.
                                    foreach (VSOutputFile vsDf in m_lstDependencies)
                                    {
                                        if (string.Compare(vsDf.OutputFile, fileName, true) == 0)
                                        {
                                            // The match is found
                                            string targetLocation = xmlR.GetAttribute("targetlocation");
                                            if (!string.IsNullOrEmpty(targetLocation) && string.Compare(targetLocation, vsDf.TargetLocation, true) != 0)
                                            {
                                                vsDf.TargetLocation = targetLocation;
                                            }
                                            string value = xmlR.GetAttribute("generatenativeimage");
                                            vsDf.GenerateNativeImages = Convert.ToBoolean(Convert.ToInt32(value));
                                            value = xmlR.GetAttribute("registerassembly");
                                            vsDf.RegisterAssembly = Convert.ToBoolean(Convert.ToInt32(value));
                                            value = xmlR.GetAttribute("runinstallerclass");
                                            vsDf.RunInstallerClass = Convert.ToBoolean(Convert.ToInt32(value));

                                            value = xmlR.GetAttribute("installfilecommand");
                                            vsDf.UseInstallFile = Convert.ToBoolean(Convert.ToInt32(value));

                                            value = xmlR.GetAttribute("createshortcut");
                                            vsDf.CreateShortcut = false;
                                            value = xmlR.GetAttribute("runprogram");
                                            vsDf.RunProgram = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            { throw; }
            finally
            {
                // Close releases the file even when a parse or conversion error is on its way to
                // the caller.
                if (xmlR != null)
                    xmlR.Close();
            }
        }

        /// <summary>
        /// Replaces the text of the first node matching elementName, an XPath taken from the
        /// document root, so a bare name only matches the root element. It then rewrites the file.
        /// The file is saved even when nothing matched, and every error, including a missing file,
        /// is passed on to the caller.
        /// </summary>
        public void UpdateElement(string elementName, string value)
        {
            // Works on the file on disk only. The in-memory sections are not updated, so callers
            // need InitData to see the change, and a later SaveData overwrites it with the
            // in-memory values.
            XmlDocument xmlD = new XmlDocument();
            // No resolver, so DTDs and external entities in the file are not fetched while
            // loading.
            xmlD.XmlResolver = null;
            try
            {
                xmlD.Load(m_FileName);

                // For example, "iasettings/summary/title" selects the title element as SaveData
                // writes it. Only the first match is changed.
                XmlNode xmlN = xmlD.SelectSingleNode(elementName);
                if (xmlN != null)
                {
                    // Setting InnerText replaces every child of the node with one text node.
                    // Special characters in the value are escaped when the document is saved.
                    xmlN.InnerText = value;
                }
                xmlD.Save(m_FileName);
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Rewrites the whole settings file from the current values, overwriting any existing file.
        /// Element names must match those InitData looks for. A failed save is passed on to the
        /// caller.
        /// </summary>
        public void SaveData()
        {
            XmlTextWriter xmlO = null;
            try
            {
                // The file is created at once. A null or empty m_FileName, as left by the
                // constructor without a file name, throws here and the error goes to the caller, so
                // nothing is saved.
                xmlO = new XmlTextWriter(m_FileName, Encoding.UTF8);
                // InitData ignores nesting and order, so sections can be reordered here without
                // breaking a reload.
                xmlO.WriteStartDocument();
                // The root element; InitData never checks its name.
                xmlO.WriteStartElement("iasettings");
                xmlO.WriteStartElement("projectproperties");
                // A null string is written as an empty element, which InitData reads back as an
                // empty string. Null values therefore come back as empty strings after a round
                // trip.
                xmlO.WriteElementString("manufacturer", this.ProjectData.Manufacturer);
                xmlO.WriteElementString("productname", this.ProjectData.ProductName);
                xmlO.WriteElementString("productversion", this.ProjectData.ProductVersion);
                xmlO.WriteElementString("productcode", this.ProjectData.ProductCode);
                xmlO.WriteElementString("upgradecode", this.ProjectData.UpgradeCode);
                // Enums are written as their integer text, the form InitData casts back with
                // Convert.ToInt32.
                xmlO.WriteElementString("language", Convert.ToString(Convert.ToInt32(this.ProjectData.Language)));
                xmlO.WriteElementString("languagename", this.ProjectData.LanguageName);                                
                xmlO.WriteEndElement();
                xmlO.WriteStartElement("summary");
                xmlO.WriteElementString("title", this.SummaryData.Title);
                xmlO.WriteElementString("subject", this.SummaryData.Subject);
                xmlO.WriteElementString("author", this.SummaryData.Author);
                xmlO.WriteElementString("summarycomments", this.SummaryData.Comments);
                xmlO.WriteElementString("revisioncode", this.SummaryData.RevisionCode);
                xmlO.WriteElementString("uacelevation", this.SummaryData.UacElevation);
                xmlO.WriteEndElement();
                xmlO.WriteStartElement("addremove");
                xmlO.WriteElementString("publishername", this.AddRemoveData.PublisherName);
                xmlO.WriteElementString("contactname", this.AddRemoveData.ContactName);
                xmlO.WriteElementString("helplink", this.AddRemoveData.HelpLink);
                xmlO.WriteElementString("productupdatelink", this.AddRemoveData.ProductUpdateLink);
                xmlO.WriteElementString("addremovecomments", this.AddRemoveData.Comments);
                xmlO.WriteElementString("iconfile", this.AddRemoveData.IconFile);
                xmlO.WriteEndElement();
                xmlO.WriteStartElement("codegen");
                // When the file view changed and neither the main script nor the include files are
                // set to be regenerated, the main script flag is turned on, in memory as well as
                // in the file. For example, RegenerateMainScriptFile false, FilesViewModified true
                // and GenerateIncludeFiles false give refreshscript 1. This has to run before
                // refreshscript is written below.
                if (!this.CodeGenData.RegenerateMainScriptFile && FilesViewModified && !this.CodeGenData.GenerateIncludeFiles)
                {
                    this.CodeGenData.RegenerateMainScriptFile = true;
                }
                // Booleans go out as 1 or 0, the integer text that InitData converts back.
                xmlO.WriteElementString("generateincludefiles", CodeGenData.GenerateIncludeFiles ? "1" : "0");
                xmlO.WriteElementString("generatefeatures", CodeGenData.GenerateFeatures ? "1" : "0");
                xmlO.WriteElementString("refreshscript", CodeGenData.RegenerateMainScriptFile ? "1" : "0");
                xmlO.WriteEndElement();
                xmlO.WriteStartElement("compilervariables");
                // InitData splits this text on commas and on the first '=' of each part. ToString
                // has to produce comma-separated name=value pairs for the variables to load again.
                xmlO.WriteElementString("variables", this.CompilerVariableData.ToString());
                xmlO.WriteEndElement();
                xmlO.WriteStartElement("build");
                xmlO.WriteElementString("buildtype", Convert.ToInt32(this.BuildData.BuildSetting).ToString());
                xmlO.WriteEndElement();
                xmlO.WriteStartElement("files");
                // A null list still writes an empty files element, and InitData then has no file
                // details to apply.
                if (m_lstFiles != null)
                {
                    foreach (VSOutputFile vsOf in m_lstFiles)
                    {
                        xmlO.WriteStartElement("filedetails");
                        xmlO.WriteAttributeString("filename", vsOf.OutputFile);
                        xmlO.WriteAttributeString("targetlocation", vsOf.TargetLocation);
                        // Exe outputs always get 0 for the native image, register and
                        // installer-class flags and 1 for installfilecommand, whatever the item
                        // holds. Other outputs always get 0 for shortcut and run-program. InitData
                        // applies the matching split on reload.
                        if (vsOf.OutputFileType == EProjectOutputType.EpotEXE || vsOf.OutputFileType == EProjectOutputType.EpotWINEXE)
                        {
                            xmlO.WriteAttributeString("generatenativeimage", "0");
                            xmlO.WriteAttributeString("registerassembly", "0");
                            xmlO.WriteAttributeString("runinstallerclass", "0");
                            xmlO.WriteAttributeString("createshortcut", vsOf.CreateShortcut ? "1" : "0");
                            xmlO.WriteAttributeString("runprogram", vsOf.RunProgram? "1" : "0");
                            xmlO.WriteAttributeString("installfilecommand", "1");
                        }
                        else
                        {
                            xmlO.WriteAttributeString("generatenativeimage", vsOf.GenerateNativeImages ? "1" : "0");
                            xmlO.WriteAttributeString("registerassembly", vsOf.RegisterAssembly ? "1" : "0");
                            xmlO.WriteAttributeString("runinstallerclass", vsOf.RunInstallerClass ? "1" : "0");
                            xmlO.WriteAttributeString("createshortcut", "0");
                            xmlO.WriteAttributeString("runprogram", "0");
                            xmlO.WriteAttributeString("installfilecommand", vsOf.UseInstallFile ? "1" : "0");
                        }

                        xmlO.WriteEndElement();
                    }
                }
                xmlO.WriteEndElement();
                xmlO.WriteStartElement("dependencies");
                if (m_lstDependencies != null)
                {
                    foreach (VSOutputFile vsDf in m_lstDependencies)
                    {
                        // Dependencies of type EpotEXE or EpotWINEXE are not written at all. On
                        // reload they keep whatever values the caller gave them.
                        if (vsDf.OutputFileType != EProjectOutputType.EpotEXE && vsDf.OutputFileType != EProjectOutputType.EpotWINEXE)
                        {
                            xmlO.WriteStartElement("dependencydetails");
                            xmlO.WriteAttributeString("filename", vsDf.OutputFile);
                            xmlO.WriteAttributeString("targetlocation", vsDf.TargetLocation);
                            xmlO.WriteAttributeString("generatenativeimage", vsDf.GenerateNativeImages ? "1" : "0");
                            xmlO.WriteAttributeString("registerassembly", vsDf.RegisterAssembly ? "1" : "0");
                            xmlO.WriteAttributeString("runinstallerclass", vsDf.RunInstallerClass ? "1" : "0");
                            xmlO.WriteAttributeString("createshortcut", "0");
                            xmlO.WriteAttributeString("runprogram", "0");
                            xmlO.WriteAttributeString("installfilecommand", vsDf.UseInstallFile ? "1" : "0");
                            xmlO.WriteEndElement();
                        }
                    }
                }
                xmlO.WriteEndElement();
                xmlO.WriteStartElement("dialogtheme");
                // The theme, signing, compression and output sections follow. Their order matters
                // only to readers of the file, not to InitData.
                xmlO.WriteElementString("themename", this.ThemeData.ThemeName);
                xmlO.WriteEndElement();
                xmlO.WriteStartElement("authenticode");
                xmlO.WriteElementString("sign", this.AuthData.SignPackage ? "1" : "0");
                xmlO.WriteElementString("certificatefile", this.AuthData.CertFile);
                xmlO.WriteElementString("keyfile", this.AuthData.KeyFile);
                xmlO.WriteElementString("productinfourl", this.AuthData.ProductInfoURL);
                xmlO.WriteElementString("authpassword", this.AuthData.Password);
                xmlO.WriteElementString("timestampurl", this.AuthData.TimeStampURL);
                xmlO.WriteEndElement();
                xmlO.WriteStartElement("compression");
                // Compression strength is written as its integer, which the compressiontype branch
                // of InitData casts back.
                xmlO.WriteElementString("compressiontype", Convert.ToInt32(this.CompressionData.CompressionStrength).ToString());
                xmlO.WriteElementString("encrypt", this.CompressionData.UseEncryption ? "1" : "0");
                xmlO.WriteElementString("compressionpassword", this.CompressionData.Password);
                xmlO.WriteEndElement();
                xmlO.WriteStartElement("output");
                xmlO.WriteElementString("outputtype", Convert.ToInt32(this.OutputData.FolderType).ToString());
                xmlO.WriteElementString("location", this.OutputData.FolderLocation);
                xmlO.WriteElementString("filename", this.OutputData.FileName);
                xmlO.WriteElementString("calculatefilehash", this.OutputData.CalculateFileHash ? "1" : "0");
                xmlO.WriteElementString("refreshrevisioncode", this.OutputData.RefreshRevisionCode ? "1" : "0");
                xmlO.WriteEndElement();
                // Closes the root element; WriteEndDocument then closes anything still open.
                xmlO.WriteEndElement();
                xmlO.WriteEndDocument();
            }
            catch
            { throw; }
            finally
            {
                // Close flushes the buffered text to the file and releases it, also when an error
                // is on its way to the caller.
                if (xmlO != null)
                {
                    xmlO.Close();
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Friendly class for languages
    /// </summary>
    public class Language
    {
        #region Private members

        /// <summary>
        /// Pairs a display name with its eLanguage value. Both are plain settable properties with
        /// no checks, so a null name is stored as given.
        /// </summary>
        private string m_Language;
        private eLanguage m_eLanguageType;

        #endregion

        #region Construtor

        public Language(string language, eLanguage languageType)
        {
            Name = language;
            LanguageType = languageType;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the language
        /// </summary>
        public string Name
        {
            get { return m_Language; }
            set { m_Language = value; }
        }

        /// <summary>
        /// Gets or sets the language type
        /// </summary>
        public eLanguage LanguageType
        {
            get { return m_eLanguageType; }
            set { m_eLanguageType = value; }
        }

        #endregion
    }

    /// <summary>
    /// Friendly class for themes
    /// </summary>
    public class Theme
    {
        #region Private Members

        /// <summary>
        /// The only backing field of Theme; ThemeName and ThemeType both read and write it.
        /// </summary>
        private string m_Theme;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public Theme(string themeName)
        {
            ThemeName = themeName;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the theme name
        /// </summary>
        public string ThemeName
        {
            set { m_Theme = value; }
            get { return (m_Theme); }
        }

        /// <summary>
        /// Gets or sets the theme type
        /// </summary>
        public string ThemeType
        {
            // Writes the same field as ThemeName, so setting either one changes what both return.
            set { m_Theme = value; }
            get { return (m_Theme); }
        }
        #endregion
    }

    /// <summary>
    /// This is a friendly class that holds the compression properties
    /// </summary>
    public class CompressionProperty
    {
        #region Private members

        /// <summary>
        /// EcsBest2 applies when a fresh section is loaded from a file with no compressiontype
        /// element. Encryption starts off, and the password starts null until set.
        /// </summary>
        private ECompressionStrength m_CompressionStrength = ECompressionStrength.EcsBest2;
        private bool m_bUseEncryption;
        private string m_Password;

        #endregion

        #region Public methods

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

        #endregion

    }
    /// <summary>
    /// This is a friendly class that holds the build properties
    /// </summary>
    public class BuildProperty
    {
        #region Private members

        /// <summary>
        /// Starts at the eBuild value whose integer is 0, until InitData or a caller sets it.
        /// </summary>
        private eBuild m_eBuild;

        #endregion

        public eBuild BuildSetting
        {
            get { return m_eBuild; }
            set { m_eBuild = value; }
        }
    }
}
