/*
 * Loads and saves a project's installer settings as one XML file, keeping them in section objects
 * that are created the first time their property is read. Both constructors store the paths and
 * the two VSOutputFile lists, then call InitData at once. When a file name is given and the file
 * exists, InitData walks every element in one forward pass, copying values into the sections and
 * into matching list entries. SaveData writes all sections back in a fixed order under an
 * iasettings root, encoding flags as "1"/"0" and enums as integers, the forms InitData parses.
 * UpdateElement edits one node in the file directly and leaves the loaded objects alone.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Collections;
using SyteTor.ObleLio;

namespace SyteTor.PelviRo.UI
{
	/// <summary>
	/// this class contains all the property data of the current solution
	/// </summary>
	/// 
	public class SetupProperty
	{
		/// <summary>
		/// Each section starts null and is built by its property getter on first read, so other
		/// code should go through ProjectData, SummaryData and the rest rather than these fields.
		/// </summary>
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

		/// <summary>
		/// Both lists are held by reference, not copied, so InitData changes the caller's
		/// VSOutputFile objects in place and SaveData writes whatever they hold at that moment.
		/// </summary>
		private ArrayList m_lstFiles = null;//list containing all the primary build output
												//files under the Files tab
		private ArrayList m_lstDependencies  = null;//list containing all the files that have
														//been added as dependecies under the files tab

		private string m_FileName = string.Empty;
		private string m_SyteTorProjectLocation = string.Empty;
		private string m_SyteTorLocation = string.Empty;
		private string m_DialogFilesLocation = string.Empty;

		private bool m_FilesViewModified = false;//if the FileView is modified then we need to re-populate

		/// <summary>
		/// Loads settings right away. An empty name or a missing file leaves every section at its
		/// defaults, while a file with non-numeric text in a numeric setting makes the constructor
		/// throw.
		/// </summary>
		public SetupProperty(string syteTorProjectLocation,
							  string syteTorLocation,
							  string fileName,
							  ArrayList outputFiles,
							  ArrayList dependencies)
		{
			m_SyteTorProjectLocation = syteTorProjectLocation;
			m_SyteTorLocation = syteTorLocation;
			m_FileName = fileName;
			m_lstFiles = outputFiles;
			m_lstDependencies = dependencies;

			// InitData reads m_FileName and both lists, so it has to run after they are assigned.
			InitData();
		}

		/// <summary>
		/// m_FileName stays empty here, so InitData loads nothing; FileName must be set before
		/// SaveData or UpdateElement, since both open that path.
		/// </summary>
		public SetupProperty(string syteTorProjectLocation,
							 string syteTorLocation,
							 ArrayList outputFiles,
							 ArrayList dependencies)
		{
			m_SyteTorProjectLocation = syteTorProjectLocation;
			m_SyteTorLocation = syteTorLocation;
			m_lstFiles = outputFiles;
			m_lstDependencies = dependencies;

			InitData();
		}

		/// <summary>
		/// Setting a new name does not reload anything; call InitData afterwards to read the new
		/// file.
		/// </summary>
		public string FileName
		{
			get{ return this.m_FileName; }
			set{ this.m_FileName = value; }
		}

		public string SyteTorProjectLocation
		{
			get{ return m_SyteTorProjectLocation; }
		}

		public string SyteTorLocation
		{
			get{ return m_SyteTorLocation; }
		}

		/// <summary>
		/// Always built from SyteTorLocation; the m_DialogFilesLocation field is never read here.
		/// </summary>
		public string DialogFilesLocation
		{
			get
			{
				// Path.Combine adds the folder name to the base path, so a SyteTorLocation of
				// "base" gives "base\Dialogs" with the Windows separator.
				return System.IO.Path.Combine(m_SyteTorLocation, @"Dialogs");
			}
		}

		/// <summary>
		/// SaveData reads this flag: when the files view changed but neither include-file
		/// generation nor main-script regeneration is on, it switches RegenerateMainScriptFile to
		/// true.
		/// </summary>
		public bool FilesViewModified
		{
			set{m_FilesViewModified = value;}
			get{return m_FilesViewModified;}
		}

		/// <summary>
		/// Returns the list given to the constructor, which may be null; InitData and SaveData both
		/// check for null before looping over it.
		/// </summary>
		public ArrayList OutputFiles
		{
			get{ return m_lstFiles; }
		}

		public ArrayList Dependencies
		{
			get{ return m_lstDependencies; }
		}

		public ProjectProperty ProjectData
		{
			get
			{
				// Every section getter below follows this pattern, so none of them returns null,
				// and the first read creates the object with its type's defaults.
				if(m_ProjectProperty == null)
					m_ProjectProperty = new ProjectProperty();

				return this.m_ProjectProperty;
			}
		}

		public SummaryProperty SummaryData
		{
			get
			{
				if(m_SummaryProperty == null)
					m_SummaryProperty = new SummaryProperty();

				return this.m_SummaryProperty;
			}
		}

		public AddRemoveProperty AddRemoveData
		{
			get
			{
				if(m_AddRemoveProperty == null)
					m_AddRemoveProperty = new AddRemoveProperty(this);

				return this.m_AddRemoveProperty;
			}
		}

		public BuildProperty BuildData
		{
			get
			{
				if(m_BuildProperty == null)
					m_BuildProperty = new BuildProperty();

				return this.m_BuildProperty;
			}
		}

		public CodeGenProperty CodeGenData
		{
			get
			{
				if(m_CodeGenProperty == null)
					m_CodeGenProperty = new CodeGenProperty();

				return this.m_CodeGenProperty;
			}
		}

		public AuthenticodeProperty AuthData
		{
			get
			{
				if(m_AuthProperty == null)
					m_AuthProperty = new AuthenticodeProperty();

				return this.m_AuthProperty;
			}
		}

		public OutputProperty OutputData
		{
			get
			{
				if(m_OutputProperty == null)
					m_OutputProperty = new OutputProperty();

				return this.m_OutputProperty;
			}
		}

		public CompressionProperty CompressionData
		{
			get
			{
				if(m_CompressionProperty == null)
					m_CompressionProperty = new CompressionProperty();

				return this.m_CompressionProperty;
			}
		}

		public CompilerVariableProperty CompilerVariableData
		{
			get
			{
				if(m_CompilerVariableProperty == null)
					m_CompilerVariableProperty = new CompilerVariableProperty();

				return this.m_CompilerVariableProperty;
			}
		}

		public ThemeProperty ThemeData
		{
			get
			{
				if(m_ThemeProperty == null)
					m_ThemeProperty = new ThemeProperty(this);

				return this.m_ThemeProperty;
			}
		}

		/// <summary>
		/// Values are applied as they are met and nothing is cleared first. A second call overlays
		/// the file's values on whatever the sections and list entries already hold, and settings
		/// missing from the file keep their current values.
		/// </summary>
		public void InitData()
		{			
			XmlTextReader textReader = null;

			try
			{
				// Without a usable file name or an existing file, the method returns without
				// building any section.
				if(!SetupProject.IsNullOrEmpty(m_FileName) && File.Exists(m_FileName))
				{
					textReader = new XmlTextReader(m_FileName);
					// Dropping whitespace nodes keeps the indentation between elements from coming
					// through the loop as extra nodes.
					textReader.WhitespaceHandling = WhitespaceHandling.None;
					
					// If the first Read finds nothing, the method returns with nothing loaded.
					// Otherwise MoveToContent skips the XML declaration that SaveData writes and
					// stops on the root element, which no branch below handles.
					if(!textReader.Read())
						return;

					textReader.MoveToContent();

					// Elements are matched by name alone, wherever they sit. Section wrappers such
					// as projectproperties and summary have no branch and are passed over, so an
					// element name must not be used in two sections.
					while(textReader.Read())
					{
						if(textReader.IsStartElement())
						{
							if(textReader.Name == "manufacturer")
							{
								// ReadString returns the element's text and leaves the reader on
								// its end tag, so the next Read moves on to the following element;
								// an empty element gives an empty string.
								ProjectData.Manufacturer = textReader.ReadString();
							}
							else if(textReader.Name == "productname")
							{
								ProjectData.ProductName = textReader.ReadString();
							}
							else if(textReader.Name == "productversion")
							{
								ProjectData.ProductVersion = textReader.ReadString();
							}
							else if(textReader.Name == "productcode")
							{
								ProjectData.ProductCode = textReader.ReadString();
							}
                            else if (textReader.Name == "upgradecode")
                            {
                                ProjectData.UpgradeCode = textReader.ReadString();
                            }
							else if(textReader.Name == "language")
							{
								// Enums are stored as their integer value, so a non-numeric text
								// throws and the catch below passes the error on to the caller.
								ProjectData.Language = (eLanguage)Convert.ToInt32(textReader.ReadString());
							}
							else if(textReader.Name == "languagename")
							{
								ProjectData.LanguageName = textReader.ReadString();
							}
							else if(textReader.Name == "title")
							{
								SummaryData.Title = textReader.ReadString();
							}
							else if(textReader.Name == "subject")
							{
								SummaryData.Subject = textReader.ReadString();
							}
							else if(textReader.Name == "author")
							{
								SummaryData.Author = textReader.ReadString();
							}
							else if(textReader.Name == "summarycomments")
							{
								SummaryData.Comments = textReader.ReadString();
							}
                            else if (textReader.Name == "revisioncode")
                            {
                                SummaryData.RevisionCode = textReader.ReadString();
                            }
							else if(textReader.Name == "uacelevation")
							{
                               SummaryData.UacElevation = textReader.ReadString();
							}
							else if(textReader.Name == "publishername")
							{
								AddRemoveData.PublisherName = textReader.ReadString();
							}
							else if(textReader.Name == "contactname")
							{
								AddRemoveData.ContactName = textReader.ReadString();
							}
							else if(textReader.Name == "helplink")
							{
								AddRemoveData.HelpLink = textReader.ReadString();
							}
							else if(textReader.Name == "productupdatelink")
							{
								AddRemoveData.ProductUpdateLink = textReader.ReadString();
							}
							else if(textReader.Name == "addremovecomments")
							{
								AddRemoveData.Comments = textReader.ReadString();
							}
							else if(textReader.Name == "iconfile")
							{
								AddRemoveData.IconFile = textReader.ReadString();
							}
                            else if(textReader.Name == "authpassword")
							{
                                AuthData.Password = textReader.ReadString();
							}
							else if(textReader.Name == "buildtype")
							{
								// The stored integer is cast to the enum with no range check, so a
								// stored 7 becomes (eBuild)7 even if no member has that value.
								BuildData.BuildSetting = (eBuild)Convert.ToInt32(textReader.ReadString());
                            }
                            else if (textReader.Name == "sign")
                            {
                                // Flags are stored as integers: "0" gives false, any other integer
                                // such as "1" or "5" gives true, and empty text throws a
                                // FormatException.
                                AuthData.SignPackage = Convert.ToBoolean(Convert.ToInt32(textReader.ReadString()));
                            }
                            else if (textReader.Name == "certificatefile")
                            {
                                AuthData.CertFile = textReader.ReadString();
                            }
                            else if (textReader.Name == "keyfile")
                            {
                                AuthData.KeyFile = textReader.ReadString();
                            }
                            else if (textReader.Name == "productinfourl")
                            {
                                AuthData.ProductInfoURL = textReader.ReadString();
                            }
                            else if (textReader.Name == "timestampurl")
                            {
                                AuthData.TimeStampURL = textReader.ReadString();
                            }
							else if(textReader.Name == "compressiontype")
							{
								CompressionData.CompressionStrength = (ECompressionStrength)Convert.ToInt32(textReader.ReadString());
							}
							else if(textReader.Name == "encrypt")
							{
								CompressionData.UseEncryption = Convert.ToBoolean(Convert.ToInt32(textReader.ReadString()));
							}
                            else if (textReader.Name == "compressionpassword")
                            {
                                CompressionData.Password = textReader.ReadString();
                            }
                            else if (textReader.Name == "outputtype")
							{
								OutputData.FolderType = (eOutputFolder)Convert.ToInt32(textReader.ReadString());
							}
							else if(textReader.Name == "location")
							{
								OutputData.FolderLocation = textReader.ReadString();
							}
							else if(textReader.Name == "filename")
							{
								OutputData.FileName = textReader.ReadString();
							}
							else if(textReader.Name == "calculatefilehash")
							{
								OutputData.CalculateFileHash = Convert.ToBoolean(Convert.ToInt32(textReader.ReadString()));
							}
							else if(textReader.Name == "refreshrevisioncode")
							{
								OutputData.RefreshRevisionCode = Convert.ToBoolean(Convert.ToInt32(textReader.ReadString()));
							}
							else if(textReader.Name == "generateincludefiles")
							{
								CodeGenData.GenerateIncludeFiles = Convert.ToBoolean(Convert.ToInt32(textReader.ReadString()));
							}
							else if(textReader.Name == "generatefeatures")
							{
								CodeGenData.GenerateFeatures = Convert.ToBoolean(Convert.ToInt32(textReader.ReadString()));
							}
							else if(textReader.Name == "refreshscript")
							{
								CodeGenData.RegenerateMainScriptFile = Convert.ToBoolean(Convert.ToInt32(textReader.ReadString()));
							}
							else if(textReader.Name == "themetype")
							{
								ThemeData.ThemeType = (eTheme)Convert.ToInt32(textReader.ReadString());
							}
							else if(textReader.Name == "themename")
							{
								ThemeData.ThemeName = textReader.ReadString();
							}
							else if(textReader.Name == "variables")
							{
								string tempStr = textReader.ReadString();
								if(!SetupProject.IsNullOrEmpty(tempStr))
								{
									// Commas separate entries, so a value cannot hold a comma
									// itself; "A=1,B=2" gives two entries.
									string[] arrStr = tempStr.Split(',');

									if((arrStr != null) && (arrStr.Length > 0))
									{
										foreach(string var in arrStr)
										{
											int pos = var.IndexOf('=');
											// pos > 0 skips entries with no '=' (pos is -1) and
											// entries starting with '=' (pos is 0), since neither
											// has a name.
											if(pos > 0)
											{
												string varName = var.Substring(0, pos);
												// ++pos steps past the first '=', so the value is
												// everything after it: "B=x=y" gives the name "B"
												// and the value "x=y".
												string varValue = var.Substring(++pos);

												// If the same name appears twice, the later value
												// is kept.
												CompilerVariableData.Variables[varName] = varValue;
											}
										}
									}
								}
							}
							else if(textReader.Name == "filedetails" && m_lstFiles != null)
							{
								// When m_lstFiles is null the filedetails test above fails and no
								// later branch matches, so the element is skipped.
								string fileName = textReader.GetAttribute("filename");

								// Every list entry whose OutputFile equals the filename attribute,
								// ignoring case, is updated. Elements naming no listed file are
								// ignored, and listed files without an element keep their current
								// settings.
								foreach(VSOutputFile outputFile in m_lstFiles)
								{
									if(string.Compare(outputFile.OutputFile, fileName, true) == 0)
									{
										// EXE and WINEXE outputs take only the shortcut and
										// run-program choices from the file, and the other output
										// types take only the native-image, register and
										// installer-class choices. The rest are forced to false,
										// which mirrors how SaveData writes them.
										bool bIsEXE = ((outputFile.OutputFileType == EProjectOutputType.EpotEXE) ||
											(outputFile.OutputFileType == EProjectOutputType.EpotWINEXE));

										string targetLocation = textReader.GetAttribute("targetlocation");

										// The location is replaced only by a non-empty value that
										// differs ignoring case, so a missing attribute keeps the
										// current location.
										if(!SetupProject.IsNullOrEmpty(targetLocation) && string.Compare(targetLocation, outputFile.TargetLocation, true) != 0)
											outputFile.TargetLocation = targetLocation;
										
										// GetAttribute returns null for a missing attribute, and
										// Convert.ToInt32 turns a null string into 0, so a missing
										// flag reads as false instead of throwing.
										string targetVal = textReader.GetAttribute("generatenativeimage");
										if(bIsEXE)
											outputFile.GenerateNativeImages = false;
										else
											outputFile.GenerateNativeImages = Convert.ToBoolean(Convert.ToInt32(targetVal));
										
										targetVal = textReader.GetAttribute("registerassembly");
										if(bIsEXE)
											outputFile.RegisterAssembly = false;
										else
											outputFile.RegisterAssembly = Convert.ToBoolean(Convert.ToInt32(targetVal));

										targetVal = textReader.GetAttribute("runinstallerclass");
										if(bIsEXE)
											outputFile.RunInstallerClass = false;
										else
											outputFile.RunInstallerClass = Convert.ToBoolean(Convert.ToInt32(targetVal));

										targetVal = textReader.GetAttribute("createshortcut");
										if(bIsEXE)
											outputFile.CreateShortcut = Convert.ToBoolean(Convert.ToInt32(targetVal));
										else
											outputFile.CreateShortcut = false;

										targetVal = textReader.GetAttribute("runprogram");
										if(bIsEXE)
											outputFile.RunProgram = Convert.ToBoolean(Convert.ToInt32(targetVal));
										else
											outputFile.RunProgram = false;

										targetVal = textReader.GetAttribute("installfilecommand");
										// installfilecommand is read for every type; SaveData
										// always writes "1" for EXE outputs, so those come back
										// with UseInstallFile true after a save and load.
										outputFile.UseInstallFile = Convert.ToBoolean(Convert.ToInt32(targetVal));
									}
								}
							}
							else if(textReader.Name == "dependencydetails" && m_lstDependencies != null)
							{
								string fileName = textReader.GetAttribute("filename");

								// Dependencies are matched the same way but never treated as EXEs:
								// native-image, register, installer-class and install-file flags
								// come from the file, while shortcut and run-program are always
								// set false.
								foreach(VSOutputFile outputFile in m_lstDependencies)
								{
									if(string.Compare(outputFile.OutputFile, fileName, true) == 0)
									{
										string targetLocation = textReader.GetAttribute("targetlocation");

										if(!SetupProject.IsNullOrEmpty(targetLocation) && string.Compare(targetLocation, outputFile.TargetLocation, true) != 0)
											outputFile.TargetLocation = targetLocation;
										
										string targetVal = textReader.GetAttribute("generatenativeimage");
										outputFile.GenerateNativeImages = Convert.ToBoolean(Convert.ToInt32(targetVal));
										
										targetVal = textReader.GetAttribute("registerassembly");
										outputFile.RegisterAssembly = Convert.ToBoolean(Convert.ToInt32(targetVal));

										targetVal = textReader.GetAttribute("runinstallerclass");
										outputFile.RunInstallerClass = Convert.ToBoolean(Convert.ToInt32(targetVal));

										targetVal = textReader.GetAttribute("createshortcut");
										outputFile.CreateShortcut = false;

										targetVal = textReader.GetAttribute("runprogram");
										outputFile.RunProgram = false;

										targetVal = textReader.GetAttribute("installfilecommand");
										outputFile.UseInstallFile = Convert.ToBoolean(Convert.ToInt32(targetVal));
									}
								}
							}
						}
					}
				}
			}
			catch
			{
				// A setting that cannot be read ends the load; the caller is told, so the
				// defaults left in later sections are never saved over the file.
                throw;
			}
			finally
			{
                // This also runs on the early return when the first Read fails, so the reader is
                // closed on every path.
                if (textReader != null)
                    textReader.Close();
			}
		}

		/// <summary>
		/// Edits one node of the saved file: elementName is an XPath evaluated from the document
		/// node, so "iasettings/output/location" picks the location element that SaveData writes.
		/// The section objects are not updated, so a later SaveData writes their values over this
		/// edit.
		/// </summary>
		public void UpdateElement(string elementName, string value)
		{
			XmlDocument doc = new XmlDocument();
			try
			{
				//Load the XML document
				doc.Load(m_FileName);
 				
				//Select single node
				XmlNode node = doc.SelectSingleNode(elementName);
				
				//Check for valid node
				if(node != null)
					node.InnerText = value;
				
				//save the file back to the original location
				doc.Save(m_FileName);
			}
			catch(Exception)
			{
				// A missing file, bad XPath or write failure is passed on to the caller.
				throw;
			}
		}

		/// <summary>
		/// Rewrites the whole file from the in-memory state, creating or overwriting m_FileName.
		/// Reading each section property builds any section not yet created, so sections never
		/// loaded are written with their defaults.
		/// </summary>
		public void SaveData()
		{			
			XmlTextWriter textWriter = null;

			try
			{
				// No Formatting is set, so the elements are written without indentation; InitData
				// does not depend on the layout because it matches by name only.
				textWriter = new XmlTextWriter(m_FileName, System.Text.Encoding.UTF8);
				textWriter.WriteStartDocument();
				textWriter.WriteStartElement("iasettings");

				//ProjectProperties node
				textWriter.WriteStartElement("projectproperties");
				textWriter.WriteElementString("manufacturer", ProjectData.Manufacturer);
				textWriter.WriteElementString("productname", ProjectData.ProductName);
				textWriter.WriteElementString("productversion", ProjectData.ProductVersion);
				textWriter.WriteElementString("productcode", ProjectData.ProductCode);
                textWriter.WriteElementString("upgradecode", ProjectData.UpgradeCode);
                // Enums are written as their integer value, the form InitData casts back to the
                // enum type.
                textWriter.WriteElementString("language", Convert.ToString(Convert.ToInt32(ProjectData.Language)));
                textWriter.WriteElementString("languagename", ProjectData.LanguageName);
				textWriter.WriteEndElement();
				//Summary node
				textWriter.WriteStartElement("summary");
                textWriter.WriteElementString("title", SummaryData.Title);
				textWriter.WriteElementString("subject", SummaryData.Subject);
				textWriter.WriteElementString("author", SummaryData.Author);
				textWriter.WriteElementString("summarycomments", SummaryData.Comments);
                textWriter.WriteElementString("revisioncode", SummaryData.RevisionCode);
                textWriter.WriteElementString("uacelevation", SummaryData.UacElevation);
				textWriter.WriteEndElement();
				//AddRemove node
				textWriter.WriteStartElement("addremove");
				textWriter.WriteElementString("publishername", AddRemoveData.PublisherName);
				textWriter.WriteElementString("contactname", AddRemoveData.ContactName);
				textWriter.WriteElementString("helplink", AddRemoveData.HelpLink);
				textWriter.WriteElementString("productupdatelink", AddRemoveData.ProductUpdateLink);
				textWriter.WriteElementString("addremovecomments", AddRemoveData.Comments);
				textWriter.WriteElementString("iconfile", AddRemoveData.IconFile);
				textWriter.WriteEndElement();
				//CodeGen node
				textWriter.WriteStartElement("codegen");
				// With FilesViewModified true and both GenerateIncludeFiles and
				// RegenerateMainScriptFile false, RegenerateMainScriptFile becomes true. The
				// change stays in CodeGenData after the save, not only in the file.
				if(FilesViewModified && !CodeGenData.GenerateIncludeFiles && !CodeGenData.RegenerateMainScriptFile)
				{
					CodeGenData.RegenerateMainScriptFile = true;
				}
				textWriter.WriteElementString("generateincludefiles", CodeGenData.GenerateIncludeFiles?"1":"0");
                textWriter.WriteElementString("generatefeatures", CodeGenData.GenerateFeatures?"1":"0");
                textWriter.WriteElementString("refreshscript", CodeGenData.RegenerateMainScriptFile?"1":"0");
                textWriter.WriteEndElement();
                //Custom Compiler Variables node
                textWriter.WriteStartElement("compilervariables");
                // InitData parses this text as comma-separated name=value pairs, so it must be in
                // that form for the variables to load back.
                textWriter.WriteElementString("variables", CompilerVariableData.ToString());
                textWriter.WriteEndElement();
                //Build node
                textWriter.WriteStartElement("build");
                textWriter.WriteElementString("buildtype", Convert.ToString(Convert.ToInt32(BuildData.BuildSetting)));
				textWriter.WriteEndElement();
				//File node
				textWriter.WriteStartElement("files");
				if(m_lstFiles != null)
				{
					foreach (VSOutputFile outputFile in m_lstFiles)
					{
						textWriter.WriteStartElement("filedetails");
						
                        textWriter.WriteAttributeString("filename", outputFile.OutputFile);
						textWriter.WriteAttributeString("targetlocation", outputFile.TargetLocation);

						// For EXE and WINEXE outputs, the three assembly options are written as
						// "0" and installfilecommand as "1", whatever the objects hold. Other
						// types get "0" for shortcut and run-program, matching what InitData
						// forces on load.
						if((outputFile.OutputFileType == EProjectOutputType.EpotEXE) ||
							(outputFile.OutputFileType == EProjectOutputType.EpotWINEXE))
						{
							textWriter.WriteAttributeString("generatenativeimage", "0");
							textWriter.WriteAttributeString("registerassembly", "0");
							textWriter.WriteAttributeString("runinstallerclass", "0");
							textWriter.WriteAttributeString("createshortcut", outputFile.CreateShortcut?"1":"0");
							textWriter.WriteAttributeString("runprogram", outputFile.RunProgram?"1":"0");
							textWriter.WriteAttributeString("installfilecommand", "1");
						}
						else
						{
							textWriter.WriteAttributeString("generatenativeimage", outputFile.GenerateNativeImages?"1":"0");
							textWriter.WriteAttributeString("registerassembly", outputFile.RegisterAssembly?"1":"0");
							textWriter.WriteAttributeString("runinstallerclass", outputFile.RunInstallerClass?"1":"0");
							textWriter.WriteAttributeString("createshortcut", "0");
							textWriter.WriteAttributeString("runprogram", "0");
							textWriter.WriteAttributeString("installfilecommand", outputFile.UseInstallFile?"1":"0");
						}
						textWriter.WriteEndElement();
					}
				}
				textWriter.WriteEndElement();
				//Dependecies node
				textWriter.WriteStartElement("dependencies");				
				if(m_lstDependencies != null)
				{
					foreach (VSOutputFile outputFile in m_lstDependencies)
					{
						// EXE and WINEXE dependencies get no element at all, so on the next load
						// nothing matches them and they keep the values they have in the list.
						if((outputFile.OutputFileType != EProjectOutputType.EpotEXE) &&
							(outputFile.OutputFileType != EProjectOutputType.EpotWINEXE))
						{
							textWriter.WriteStartElement("dependencydetails");
						
							textWriter.WriteAttributeString("filename", outputFile.OutputFile);
							textWriter.WriteAttributeString("targetlocation", outputFile.TargetLocation);
							textWriter.WriteAttributeString("generatenativeimage", outputFile.GenerateNativeImages?"1":"0");
							textWriter.WriteAttributeString("registerassembly", outputFile.RegisterAssembly?"1":"0");
							textWriter.WriteAttributeString("runinstallerclass", outputFile.RunInstallerClass?"1":"0");
							textWriter.WriteAttributeString("createshortcut", "0");
							textWriter.WriteAttributeString("runprogram", "0");
							textWriter.WriteAttributeString("installfilecommand", outputFile.UseInstallFile?"1":"0");

							textWriter.WriteEndElement();
						}
					}
				}
				textWriter.WriteEndElement();
                //Dialog theme node
                textWriter.WriteStartElement("dialogtheme");
                textWriter.WriteElementString("themetype", Convert.ToString(Convert.ToInt32(ThemeData.ThemeType)));
				textWriter.WriteElementString("themename", ThemeData.ThemeName);
				textWriter.WriteEndElement();
				//Authenticode node
				textWriter.WriteStartElement("authenticode");
				// Booleans are written as "1" or "0", which InitData reads back through
				// Convert.ToInt32 and then Convert.ToBoolean.
				textWriter.WriteElementString("sign", AuthData.SignPackage?"1":"0");
				textWriter.WriteElementString("certificatefile", AuthData.CertFile);
				textWriter.WriteElementString("keyfile", AuthData.KeyFile);
				textWriter.WriteElementString("productinfourl", AuthData.ProductInfoURL);
				textWriter.WriteElementString("authpassword", AuthData.Password);
				textWriter.WriteElementString("timestampurl", AuthData.TimeStampURL);
				textWriter.WriteEndElement();
				
				//Compression node
				textWriter.WriteStartElement("compression");
				textWriter.WriteElementString("compressiontype", Convert.ToString(Convert.ToInt32(CompressionData.CompressionStrength)));
				textWriter.WriteElementString("encrypt", CompressionData.UseEncryption?"1":"0");
                textWriter.WriteElementString("compressionpassword", CompressionData.Password);
				textWriter.WriteEndElement();

				//Output node
				textWriter.WriteStartElement("output");
                textWriter.WriteElementString("outputtype", Convert.ToString(Convert.ToInt32(OutputData.FolderType)));
				textWriter.WriteElementString("location", OutputData.FolderLocation);
				textWriter.WriteElementString("filename", OutputData.FileName);
				textWriter.WriteElementString("calculatefilehash", OutputData.CalculateFileHash?"1":"0");
				textWriter.WriteElementString("refreshrevisioncode", OutputData.RefreshRevisionCode?"1":"0");
				textWriter.WriteEndElement();

				// Closes the iasettings root element; WriteEndDocument then ends the document.
				textWriter.WriteEndElement();
				textWriter.WriteEndDocument();
			}
			catch(Exception)
			{
				// If writing fails partway, the caller is told; the finally block still closes
				// the writer.
				throw;
			}
			finally
			{
                // Closing flushes the buffered output and releases the file, after a failure as
                // well as after success.
                if (textWriter != null)
                    textWriter.Close();
			}
		}
	}
}
