/*
 * Holds the settings of one setup project and moves them between memory and an XML project file.
 * Both constructors store the folders and the output and dependency lists, then run InitData. When
 * a file is named and exists, InitData reads it into section objects and updates matching list
 * entries in place. Section objects are created on first access through their getters, so reads
 * and writes never meet a null section. SaveData rewrites the whole file from memory, while
 * UpdateElement patches one node on disk without touching the in-memory sections. Flags are stored
 * as "1" or "0" and enums as numbers.
 */
using System;
using System.Collections.ObjectModel;
using System.Text;
using System.Xml;
using System.IO;
using System.Windows.Forms;
namespace SyteTor.GalsaVan.UI
{
  public class SetupProperty
  {
    private string m_FileName = string.Empty; // name of whole setup project file, e.g. c:\TestProject\TestProject.iap_xml
    private string m_SyteTorProjectLocation = string.Empty; // actual setup project folder, e.g. c:\TestProject
    private string m_SyteTorLocation = string.Empty; // SyteTor installation folder, e.g. %LocalAppData%\Local\Apps\2.0\S8Z0UF0R.IYK\8J15JLMW.VY8
    private string m_DialogFilesLocation = string.Empty; // location for SyteTor dialog files

    private ProjectProperty m_ProjectProperty = null;
    private SummaryProperty m_SummaryProperty = null;
    private AddRemoveProperty m_AddRemoveProperty = null;
    private BuildProperty m_BuildProperty = null;
    private AuthenticodeProperty m_AuthProperty = null;
    private OutputProperty m_OutputProperty = null;
    private CompressionProperty m_CompressionProperty = null;
    private CompilerVariableProperty m_CompilerVariableProperty = null;
    private ThemeProperty m_ThemeProperty = null;
    private CodeGenProperty m_CodeGenProperty = null;
    private ReadOnlyCollection<ObleLio.VSOutputFile> m_lstFiles = null;
    private ReadOnlyCollection<ObleLio.VSOutputFile> m_lstDependencies = null;
    private bool m_FilesViewModified = false;

    /// <summary>
    /// Constructor for a setup project that will be created (settings won't be initialized with settings from a project file)
    /// </summary>
    /// <param name="syteTorProjectLocation"></param>
    /// <param name="syteTorLocation"></param>
    /// <param name="outputFiles"></param>
    /// <param name="dependencies"></param>
    public SetupProperty(string syteTorProjectLocation, string syteTorLocation, ReadOnlyCollection<ObleLio.VSOutputFile> outputFiles, ReadOnlyCollection<ObleLio.VSOutputFile> dependencies)
    { 
      // FileName stays empty here, so InitData finds nothing to read and each section keeps the
      // defaults of its own class until a caller fills it.
      m_SyteTorProjectLocation = syteTorProjectLocation; 
      m_SyteTorLocation = syteTorLocation;
      m_lstFiles = outputFiles;
      m_lstDependencies = dependencies;
      InitData();
    }

    /// <summary>
    /// Constructor for an existing project file (settings will be based, as default, on the settings in the file
    /// </summary>
    /// <param name="syteTorProjectLocation"></param>
    /// <param name="syteTorLocation"></param>
    /// <param name="fileName"></param>
    /// <param name="outputFiles"></param>
    /// <param name="dependencies"></param>
    public SetupProperty(string syteTorProjectLocation, string syteTorLocation, string fileName, ReadOnlyCollection<ObleLio.VSOutputFile> outputFiles, ReadOnlyCollection<ObleLio.VSOutputFile> dependencies)
    {
      // If fileName does not exist yet, InitData skips reading, so this behaves like the other
      // constructor but with SaveData already pointed at that path.
      m_SyteTorProjectLocation = syteTorProjectLocation;
      m_SyteTorLocation = syteTorLocation;
      m_FileName = fileName;
      m_lstFiles = outputFiles;
      m_lstDependencies = dependencies;
      InitData();

    }

    // file name that contains setup properties related to current project
    public string FileName
    {
      // Setting a new name reloads nothing; later SaveData and UpdateElement calls simply target
      // the new path.
      get { return this.m_FileName; }
      set { this.m_FileName = value; }
    }

    // folder of project being created
    public string SyteTorProjectLocation
    {
      get { return m_SyteTorProjectLocation; }
    }

    // folder where staging files are located
    public string SyteTorLocation
    {
      get { return m_SyteTorLocation; }
    }

    // folder where dialog files are located
    public string DialogFilesLocation
    {
        // Built on every call from the install folder, so it follows m_SyteTorLocation. For
        // example, C:\Zv gives C:\Zv\Dialogs.
        get { return Path.Combine( m_SyteTorLocation, "Dialogs" ); }
    }

    /// <summary>
    /// SaveData is the only reader of this flag in this class, where it can switch
    /// RegenerateMainScriptFile on; nothing here resets it.
    /// </summary>
    public bool FilesViewModified
    {
      get { return this.m_FilesViewModified; }
      set { this.m_FilesViewModified = value; }
    }

    /// <summary>
    /// Returns the collection given to the constructor, which may be null; InitData changes its
    /// entries' properties in place and SaveData writes one filedetails element per entry.
    /// </summary>
    public ReadOnlyCollection<ObleLio.VSOutputFile> OutputFiles
    {
      get { return this.m_lstFiles; }
    }

    /// <summary>
    /// The collection passed in; SaveData writes only its non-executable entries, as
    /// dependencydetails elements.
    /// </summary>
    public ReadOnlyCollection<ObleLio.VSOutputFile> Dependencies
    {
      get { return this.m_lstDependencies; }
    }

    public ProjectProperty ProjectData
    {
      get
      {
        // Created on first use, so InitData and SaveData can touch any section without null
        // checks; once created, the same instance is returned for the life of this object.
        if (m_ProjectProperty == null)
        {
          m_ProjectProperty = new ProjectProperty();
        }
        return m_ProjectProperty; ;
      }
    }

    public SummaryProperty SummaryData
    {
      get
      {
        if (m_SummaryProperty == null)
        {
          m_SummaryProperty = new SummaryProperty();
        }
        return m_SummaryProperty; ;
      }
    }

    public AddRemoveProperty AddRemoveData
    {
      get
      {
        if (m_AddRemoveProperty == null)
        {
          // AddRemoveProperty and ThemeProperty differ from the other sections in being
          // constructed with this owner object passed in.
          m_AddRemoveProperty = new AddRemoveProperty(this);
        }
        return m_AddRemoveProperty; ;
      }
    }

    public CodeGenProperty CodeGenData
    {
      get
      {
        if (m_CodeGenProperty == null)
        {
          m_CodeGenProperty = new CodeGenProperty();
        }
        return m_CodeGenProperty;
      }
    }

    public BuildProperty BuildData
    {
      get
      {
        if (m_BuildProperty == null)
        {
          m_BuildProperty = new BuildProperty();
        }
        return m_BuildProperty; ;
      }
    }
   
    public AuthenticodeProperty AuthData
    {
      get
      {
        if (m_AuthProperty == null)
        {
          m_AuthProperty = new AuthenticodeProperty();
        }
        return m_AuthProperty; ;
      }
    }

    public OutputProperty OutputData
    {
      get
      {
        if (m_OutputProperty == null)
        {
          m_OutputProperty = new OutputProperty();
        }
        return m_OutputProperty; ;
      }
    }

    public CompressionProperty CompressionData
    {
      get
      {
        if (m_CompressionProperty == null)
        {
          m_CompressionProperty = new CompressionProperty();
        }
        return m_CompressionProperty; ;
      }
    }

    public CompilerVariableProperty CompilerVariableData
    {
      get
      {
        if (m_CompilerVariableProperty == null)
        {
          m_CompilerVariableProperty = new CompilerVariableProperty();
        }
        return m_CompilerVariableProperty; ;
      }
    }

    public ThemeProperty ThemeData
    {
      get
      {
        if (m_ThemeProperty == null)
        {
          m_ThemeProperty = new ThemeProperty(this);
        }
        return m_ThemeProperty; ;
      }
    }

    /// <summary>
    /// Reads the project file with a forward-only reader and copies each recognised element into
    /// its section. Matching is by leaf element name only, so the section wrappers that SaveData
    /// writes are walked through without effect, and unknown names are skipped, leaving those
    /// settings untouched. Any exception, such as malformed XML or a non-numeric flag, is rethrown
    /// after the reader is closed, and sections read before the failure keep their new values.
    /// Being public, it can be called again to reload from FileName.
    /// </summary>
    public void InitData()
    {
      XmlTextReader xr = null;
      try
      {
        // With no name, or no file on disk, nothing is read and the method returns without error.
        if (!string.IsNullOrEmpty(m_FileName) && File.Exists(m_FileName))
        {
            xr = new XmlTextReader(m_FileName);
            // A null resolver keeps the reader from fetching any external DTD or entity the file
            // refers to.
            xr.XmlResolver = null;
            // Dropping whitespace nodes means indentation in a hand-edited file never reaches the
            // name checks below.
            xr.WhitespaceHandling = WhitespaceHandling.None;
            if (xr.Read())
          {
            // MoveToContent moves past any declaration or comment onto the root element; the
            // loop's Read calls then visit every node after it in document order.
            xr.MoveToContent();
            while (xr.Read())
            {
              // IsStartElement is also true for section wrappers such as projectproperties; they
              // match no branch and the next Read steps into their children. Each ReadString
              // consumes the element's text, leaving the reader on its end tag.
              if (xr.IsStartElement())
              {
                // ProjectPanel
                if (xr.Name == "manufacturer") { ProjectData.Manufacturer = xr.ReadString(); }
                else if (xr.Name == "productname") { ProjectData.ProductName = xr.ReadString(); }
                else if (xr.Name == "productversion") { ProjectData.ProductVersion = xr.ReadString(); }
                else if (xr.Name == "productcode") { ProjectData.ProductCode = xr.ReadString(); }
                else if (xr.Name == "upgradecode") { ProjectData.UpgradeCode = xr.ReadString(); }
                else if (xr.Name == "language") { ProjectData.Language = (ObleLio.eLanguage)Convert.ToInt32(xr.ReadString()); }
                else if (xr.Name == "languagename") { ProjectData.LanguageName = xr.ReadString(); }

                // SummaryPanel
                else if (xr.Name == "title") { SummaryData.Title = xr.ReadString(); }
                else if (xr.Name == "subject") { SummaryData.Subject = xr.ReadString(); }
                else if (xr.Name == "author") { SummaryData.Author = xr.ReadString(); }
                else if (xr.Name == "summarycomments") { SummaryData.Comments = xr.ReadString(); }
                else if (xr.Name == "revisioncode") { SummaryData.RevisionCode = xr.ReadString(); }
                else if (xr.Name == "uacelevation") { SummaryData.UacElevation = xr.ReadString(); }

                // AddRemovePanel
                else if (xr.Name == "publishername") { AddRemoveData.PublisherName = xr.ReadString(); }
                else if (xr.Name == "contactname") { AddRemoveData.ContactName = xr.ReadString(); }
                else if (xr.Name == "helplink") { AddRemoveData.HelpLink = xr.ReadString(); }
                else if (xr.Name == "productupdatelink") { AddRemoveData.ProductUpdateLink = xr.ReadString(); }
                else if (xr.Name == "addremovecomments") { AddRemoveData.Comments = xr.ReadString(); }
                else if (xr.Name == "iconfile") { AddRemoveData.IconFile = xr.ReadString(); }

                // BuildPanel
                else if (xr.Name == "buildtype")
                {
                  // Numeric elements must hold an integer string: "2" becomes enum value 2 with no
                  // check against the named members, while empty or non-numeric text makes
                  // Convert.ToInt32 throw a FormatException that ends the whole load. The same
                  // applies to language, theme, compression and output types.
                  int IAEValue = Convert.ToInt32(xr.ReadString());
                  BuildData.BuildSetting = (ObleLio.eBuild)IAEValue;
                }

                // AuthenticodePanel
                else if (xr.Name == "sign")
                {
                  Int32 iSign = Convert.ToInt32(xr.ReadString());
                  // Convert.ToBoolean on an int is true for any non-zero value, so "1" and "2"
                  // both give true and "0" gives false; every flag below follows this.
                  AuthData.SignPackage = Convert.ToBoolean(iSign);
                }
                else if (xr.Name == "certificatefile") { AuthData.CertFile = xr.ReadString(); }
                else if (xr.Name == "keyfile") { AuthData.KeyFile = xr.ReadString(); }
                else if (xr.Name == "productinfourl") { AuthData.ProductInfoURL = xr.ReadString(); }
                else if (xr.Name == "authpassword") { AuthData.Password = xr.ReadString(); }
                else if (xr.Name == "timestampurl") { AuthData.TimeStampURL = xr.ReadString(); }

                // CompressPanel
                else if (xr.Name == "compressiontype")
                {
                  int something = Convert.ToInt32(xr.ReadString());
                  CompressionData.CompressionStrength = (ObleLio.ECompressionStrength)something;
                }
                else if (xr.Name == "encrypt")
                {
                  Int32 something = Convert.ToInt32(xr.ReadString());
                  CompressionData.UseEncryption = Convert.ToBoolean(something);
                }
                else if (xr.Name == "compressionpassword") { CompressionData.Password = xr.ReadString(); }

                // OutputPanel
                else if (xr.Name == "outputtype")
                {
                  int something = Convert.ToInt32(xr.ReadString());
                  OutputData.FolderType = (ObleLio.eOutputFolder)something;
                }
                else if (xr.Name == "location") { OutputData.FolderLocation = xr.ReadString(); }
                else if (xr.Name == "filename") { OutputData.FileName = xr.ReadString(); }
                else if (xr.Name == "calculatefilehash")
                {
                  Int32 something = Convert.ToInt32(xr.ReadString());
                  OutputData.CalculateFileHash = Convert.ToBoolean(something);
                }
                else if (xr.Name == "refreshrevisioncode")
                {
                  Int32 something = Convert.ToInt32(xr.ReadString());
                  OutputData.RefreshRevisionCode = Convert.ToBoolean(something);
                }

                // CodeGenerationPanel
                else if (xr.Name == "generateincludefiles") { CodeGenData.GenerateIncludeFiles = Convert.ToBoolean(Convert.ToInt32(xr.ReadString())); }
                else if (xr.Name == "generatefeatures") { CodeGenData.GenerateFeatures = Convert.ToBoolean(Convert.ToInt32(xr.ReadString())); }
                else if (xr.Name == "refreshscript") { CodeGenData.RegenerateMainScriptFile = Convert.ToBoolean(Convert.ToInt32(xr.ReadString())); }

                // DialogThemePanel
                else if (xr.Name == "themetype")
                {
                  int something = Convert.ToInt32(xr.ReadString());
                  ThemeData.ThemeType = (ObleLio.eTheme)something;
                }
                else if (xr.Name == "themename") { ThemeData.ThemeName = xr.ReadString(); }

                // CompilerVariablesPanel
                else if (xr.Name == "variables")
                {
                  // Holds the text SaveData writes from CompilerVariableData.ToString(), parsed
                  // here as comma-separated name=value pairs.
                  string sVars = xr.ReadString();
                  if (!string.IsNullOrEmpty(sVars))
                  {
                    // Example: "DEBUG=1,PATH=C:\a=b" gives DEBUG mapped to "1" and PATH to
                    // "C:\a=b", because only the first '=' in a pair splits it; commas always
                    // separate pairs, so a comma cannot appear inside a value.
                    string[] arrVarPairs = sVars.Split(',');
                    if (arrVarPairs != null && arrVarPairs.Length > 0)
                    {
                      foreach( string s in arrVarPairs ) 
                      {
                        int iEqualSignLoc = s.IndexOf('=');
                        // An entry with no '=' gives -1 and one starting with '=' gives 0; both
                        // are skipped, so an empty name is never stored. The pre-increment below
                        // moves past the '=' so the value starts right after it.
                        if (iEqualSignLoc > 0)
                        {
                          // A name that is already there takes the later value.
                          CompilerVariableData.Variables[s.Substring(0, iEqualSignLoc)] = s.Substring(++iEqualSignLoc);
                        }
                      }
                    }
                  }
                }
                // Outputfile
                else  if (xr.Name == "filedetails" && m_lstFiles != null)
                {
                  // Names compare case-insensitively, and every entry with that name is updated,
                  // not only the first. List entries with no matching element keep their current
                  // values.
                  string sFileName = xr.GetAttribute("filename");
                  foreach (ObleLio.VSOutputFile oFile in m_lstFiles)
                  {
                    if (string.Compare(oFile.OutputFile, sFileName, true) == 0)
                    {
                      // Executables and libraries take different flags. For EpotEXE and EpotWINEXE
                      // the native image, register and installer-class flags are forced off and
                      // shortcut and run-program come from the file; any other type gets the
                      // reverse. This mirrors the attributes SaveData writes for each kind.
                      bool bIsExe = (oFile.OutputFileType == ObleLio.EProjectOutputType.EpotEXE ||
                        oFile.OutputFileType == ObleLio.EProjectOutputType.EpotWINEXE);

                      string sTargetLoc = xr.GetAttribute("targetlocation");
                      // An empty or missing targetlocation keeps the current location, and a value
                      // that differs only in letter case is not applied either.
                      if (!string.IsNullOrEmpty(sTargetLoc) && string.Compare(sTargetLoc, oFile.TargetLocation, true) != 0)
                      {
                        oFile.TargetLocation = sTargetLoc;
                      }

                      // A missing attribute yields null, and Convert.ToInt32(null) returns 0, so
                      // an absent flag reads as false rather than failing; an empty attribute
                      // value, by contrast, throws.
                      string sRead = xr.GetAttribute("generatenativeimage");
                      if (bIsExe)
                      {
                          oFile.GenerateNativeImages = false;
                      }
                      else
                      {
                          oFile.GenerateNativeImages = Convert.ToBoolean(Convert.ToInt32(sRead));
                      }

                      sRead = xr.GetAttribute("registerassembly");
                      if (bIsExe)
                      {
                          oFile.RegisterAssembly = false;
                      }
                      else
                      {
                          oFile.RegisterAssembly = Convert.ToBoolean(Convert.ToInt32(sRead));
                      }
                      sRead = xr.GetAttribute("runinstallerclass");
                      if (bIsExe)
                      {
                          oFile.RunInstallerClass = false;
                      }
                      else
                      {
                          oFile.RunInstallerClass = Convert.ToBoolean(Convert.ToInt32(sRead));
                      }

                      sRead = xr.GetAttribute("createshortcut");
                      if (bIsExe)
                      {
                          oFile.CreateShortcut = Convert.ToBoolean(Convert.ToInt32(sRead));
                      }
                      else
                      {
                          oFile.CreateShortcut = false;
                      }
                      sRead = xr.GetAttribute("runprogram");
                      if (bIsExe)
                      {
                          oFile.RunProgram = Convert.ToBoolean(Convert.ToInt32(sRead));
                      }
                      else
                      {
                          oFile.RunProgram = false;
                      }
                      
                      sRead = xr.GetAttribute("installfilecommand");
                      // Read for both kinds; SaveData always writes "1" here for executables, so
                      // after a save and reload their UseInstallFile is true.
                      oFile.UseInstallFile = Convert.ToBoolean(Convert.ToInt32(sRead));
                    }
                  }
                }
                // DependencyFile
                else if (xr.Name == "dependencydetails" && m_lstDependencies != null)
                {
                  // Dependencies use the same case-insensitive lookup but no executable split,
                  // since SaveData never writes executable dependencies.
                  string sFileName = xr.GetAttribute("filename");
                  foreach (ObleLio.VSOutputFile oFile in m_lstDependencies)
                  {
                    if (string.Compare(oFile.OutputFile, sFileName, true) == 0)
                    {
                      string sTargetLoc = xr.GetAttribute("targetlocation");
                      if (!string.IsNullOrEmpty(sTargetLoc) && string.Compare(sTargetLoc, oFile.TargetLocation, true) != 0)
                      {
                        oFile.TargetLocation = sTargetLoc;
                      }

                      string sRead = xr.GetAttribute("generatenativeimage");
                      oFile.GenerateNativeImages = Convert.ToBoolean(Convert.ToInt32(sRead));

                      sRead = xr.GetAttribute("registerassembly");
                      oFile.RegisterAssembly = Convert.ToBoolean(Convert.ToInt32(sRead));

                      sRead = xr.GetAttribute("runinstallerclass");
                      oFile.RunInstallerClass = Convert.ToBoolean(Convert.ToInt32(sRead));

                      sRead = xr.GetAttribute("installfilecommand");
                      oFile.UseInstallFile = Convert.ToBoolean(Convert.ToInt32(sRead));

                      sRead = xr.GetAttribute("createshortcut");
                      // A dependency never gets a shortcut or a program run; both are forced off
                      // whatever the file says, matching the "0" SaveData writes.
                      oFile.CreateShortcut = false;
                      
                      sRead = xr.GetAttribute("runprogram");
                      oFile.RunProgram = false;
                      
                    }
                  }
                }
              }
            }
          }
        }
      }
      catch { throw; }
      finally
      {
        // Runs on success and on a rethrown exception alike, releasing the file before a later
        // SaveData opens it for writing.
        if (xr != null)
        {
          xr.Close();
        }
      }
    }

    // helper function when only one property is going to be updated
    public void UpdateElement(string elementName, string value) 
    {
        // Loads the whole file, changes the inner text of one node and saves it back. The section
        // objects in memory are left as they were, so a later SaveData writes their values over
        // this change.
        XmlDocument xDoc = new XmlDocument();
        xDoc.XmlResolver = null;
        try
        {
            // A missing or malformed file makes Load throw, and the exception reaches the caller.
            xDoc.Load(m_FileName);
            // elementName is an XPath evaluated from the document node, so a bare leaf name such
            // as revisioncode finds nothing under the iasettings root; a path like
            // iasettings/summary/revisioncode or //revisioncode reaches it. Only the first match
            // changes.
            XmlNode node = xDoc.SelectSingleNode(elementName);
            // When nothing matches, the file is still saved with no value changed.
            if (node != null)
            {
                node.InnerText = value;
            }
            xDoc.Save(m_FileName);
        }
        catch (Exception)
        { throw; }
    }

    /// <summary>
    /// Rewrites the whole project file from the in-memory sections, creating with its defaults any
    /// section that was never touched. Each leaf name written here is the one InitData matches, so
    /// both methods must change together when a setting is added.
    /// </summary>
    public void SaveData()
    {
      XmlTextWriter xtw = null;
      try
      {
        // An existing file is truncated as soon as the writer opens it, so its old contents are
        // gone even if writing fails later.
        xtw = new XmlTextWriter(m_FileName, Encoding.UTF8);
        xtw.WriteStartDocument();
        // The iasettings root wraps one element per section; the order of sections does not matter
        // to InitData, which reads leaves wherever they appear.
        xtw.WriteStartElement("iasettings");
        xtw.WriteStartElement("projectproperties");
        xtw.WriteElementString("manufacturer", ProjectData.Manufacturer);
        xtw.WriteElementString("productname", ProjectData.ProductName);
        xtw.WriteElementString("productversion", ProjectData.ProductVersion);
        xtw.WriteElementString("productcode", ProjectData.ProductCode);
        xtw.WriteElementString("upgradecode", ProjectData.UpgradeCode);
        xtw.WriteElementString("language", Convert.ToString((int)ProjectData.Language));
        xtw.WriteElementString("languagename", ProjectData.LanguageName);
        xtw.WriteEndElement(); // ProjectProperties

        xtw.WriteStartElement("summary");
        xtw.WriteElementString("title", SummaryData.Title);
        xtw.WriteElementString("subject", SummaryData.Subject);
        xtw.WriteElementString("author", SummaryData.Author);
        xtw.WriteElementString("summarycomments", SummaryData.Comments);
        xtw.WriteElementString("revisioncode", SummaryData.RevisionCode);
        xtw.WriteElementString("uacelevation", SummaryData.UacElevation);
        xtw.WriteEndElement(); // Summary

        xtw.WriteStartElement("addremove");
        xtw.WriteElementString("publishername", AddRemoveData.PublisherName);
        xtw.WriteElementString("contactname", AddRemoveData.ContactName);
        xtw.WriteElementString("helplink", AddRemoveData.HelpLink);
        xtw.WriteElementString("productupdatelink", AddRemoveData.ProductUpdateLink);
        xtw.WriteElementString("addremovecomments", AddRemoveData.Comments);
        xtw.WriteElementString("iconfile", AddRemoveData.IconFile);
        xtw.WriteEndElement(); // AddRemove

        xtw.WriteStartElement("codegen");

        // When the file view changed and neither include files nor the main script are set to be
        // regenerated, the main script flag is turned on before writing. Example:
        // GenerateIncludeFiles false, FilesViewModified true and RegenerateMainScriptFile false
        // write refreshscript "1" and leave the flag true in memory.
        if (this.CodeGenData.RegenerateMainScriptFile == false && this.FilesViewModified && this.CodeGenData.GenerateIncludeFiles == false)
        {
          this.CodeGenData.RegenerateMainScriptFile = true;
        }

        xtw.WriteElementString("generateincludefiles", CodeGenData.GenerateIncludeFiles ? "1" : "0");
        xtw.WriteElementString("generatefeatures", CodeGenData.GenerateFeatures ? "1" : "0");
        xtw.WriteElementString("refreshscript", CodeGenData.RegenerateMainScriptFile ? "1" : "0");
        xtw.WriteEndElement(); // CodeGeneration

        xtw.WriteStartElement("compilervariables");
        // CompilerVariableData.ToString() must produce the comma-separated name=value text that
        // InitData splits on reload.
        xtw.WriteElementString("variables", this.CompilerVariableData.ToString());
        xtw.WriteEndElement();

        xtw.WriteStartElement("build");
        // For an int-backed enum, GetHashCode equals its numeric value, so a setting of 2 is
        // written as "2" and InitData casts it back; theme, compression and output types use the
        // same pattern.
        xtw.WriteElementString("buildtype", BuildData.BuildSetting.GetHashCode().ToString());
        xtw.WriteEndElement(); // Build

        // The files wrapper is written even when the list is null, giving an empty element.
        xtw.WriteStartElement("files");
        if (m_lstFiles != null)
        {
          foreach (ObleLio.VSOutputFile output in m_lstFiles)
          {
            xtw.WriteStartElement("filedetails");
            xtw.WriteAttributeString("filename", output.OutputFile);
            xtw.WriteAttributeString("targetlocation", output.TargetLocation);
            // Executables get "0" for the library-only flags, and installfilecommand is always "1"
            // whatever UseInstallFile holds; other types get "0" for shortcut and run-program
            // instead.
            if (output.OutputFileType == ObleLio.EProjectOutputType.EpotEXE || output.OutputFileType == ObleLio.EProjectOutputType.EpotWINEXE)
            {
              xtw.WriteAttributeString("generatenativeimage", "0");
              xtw.WriteAttributeString("registerassembly", "0");
              xtw.WriteAttributeString("runinstallerclass", "0");
                xtw.WriteAttributeString("createshortcut", output.CreateShortcut ? "1" : "0");
                xtw.WriteAttributeString("runprogram", output.RunProgram ? "1" : "0");
              xtw.WriteAttributeString("installfilecommand", "1");
            }
            else
            {
              xtw.WriteAttributeString("generatenativeimage", output.GenerateNativeImages ? "1" : "0");
              xtw.WriteAttributeString("registerassembly", output.RegisterAssembly ? "1" : "0");
              xtw.WriteAttributeString("runinstallerclass", output.RunInstallerClass ? "1" : "0");
              xtw.WriteAttributeString("createshortcut", "0");
              xtw.WriteAttributeString("runprogram", "0");
              xtw.WriteAttributeString("installfilecommand", output.UseInstallFile ? "1" : "0");
            }
            xtw.WriteEndElement(); // filedetails
          }
        }
        xtw.WriteEndElement(); // Files

        xtw.WriteStartElement("dependencies");
        if (m_lstDependencies != null)
        {
          foreach (ObleLio.VSOutputFile output in m_lstDependencies)
          {
            // Executable dependencies are left out entirely, so on reload they find no
            // dependencydetails and keep whatever values their list entry already had.
            if (output.OutputFileType != ObleLio.EProjectOutputType.EpotEXE && output.OutputFileType != ObleLio.EProjectOutputType.EpotWINEXE)
            {
              xtw.WriteStartElement("dependencydetails");
              xtw.WriteAttributeString("filename", output.OutputFile);
              xtw.WriteAttributeString("targetlocation", output.TargetLocation);
              xtw.WriteAttributeString("generatenativeimage", output.GenerateNativeImages ? "1" : "0");
              xtw.WriteAttributeString("registerassembly", output.RegisterAssembly ? "1" : "0");
              xtw.WriteAttributeString("runinstallerclass", output.RunInstallerClass ? "1" : "0");
              xtw.WriteAttributeString("createshortcut", "0");
              xtw.WriteAttributeString("runprogram", "0");
              
              xtw.WriteAttributeString("installfilecommand", output.UseInstallFile ? "1" : "0");
              
              xtw.WriteEndElement();
            }
          }
        }
        xtw.WriteEndElement(); // Dependencies

        xtw.WriteStartElement("dialogtheme");
        xtw.WriteElementString("themetype", ThemeData.ThemeType.GetHashCode().ToString());
        xtw.WriteElementString("themename", ThemeData.ThemeName);
        xtw.WriteEndElement(); // DialogTheme

        xtw.WriteStartElement("authenticode");        
        xtw.WriteElementString("sign", AuthData.SignPackage ? "1" : "0");
        xtw.WriteElementString("certificatefile", AuthData.CertFile);
        xtw.WriteElementString("keyfile", AuthData.KeyFile);
        xtw.WriteElementString("productinfourl", AuthData.ProductInfoURL);
        xtw.WriteElementString("authpassword", AuthData.Password);
        xtw.WriteElementString("timestampurl", AuthData.TimeStampURL);
        xtw.WriteEndElement(); // Authenticode

        xtw.WriteStartElement("compression");
        xtw.WriteElementString("compressiontype", CompressionData.CompressionStrength.GetHashCode().ToString());
        xtw.WriteElementString("encrypt", CompressionData.UseEncryption ? "1" : "0");
        xtw.WriteElementString("compressionpassword", CompressionData.Password);
        xtw.WriteEndElement(); // Compression

        xtw.WriteStartElement("output");
        xtw.WriteElementString("outputtype", OutputData.FolderType.GetHashCode().ToString());
        xtw.WriteElementString("location", OutputData.FolderLocation);
        xtw.WriteElementString("filename", OutputData.FileName);
        xtw.WriteElementString("calculatefilehash", OutputData.CalculateFileHash ? "1" : "0");
        xtw.WriteElementString("refreshrevisioncode", OutputData.RefreshRevisionCode ? "1" : "0");
        xtw.WriteEndElement(); // Output

        // Closing the root completes the document; WriteEndDocument then closes anything still
        // open.
        xtw.WriteEndElement(); // IASettings 
        xtw.WriteEndDocument();
      }
      catch 
      { 
        // A file that cannot be written is reported to the caller.
        throw;
      }
      finally
      {
        // Close flushes buffered output and releases the file, whether writing finished or an
        // exception is being rethrown.
        if (xtw != null)
        {
          xtw.Close();
        }
      }
    }
  }
}
