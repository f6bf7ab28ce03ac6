/*
 * Wraps an EnvDTE Project and reads its build settings by name through Properties.Item to describe
 * the project's output: the file path, the output folder of the active configuration, the output
 * type, the assembly version, non-framework referenced assemblies, and the targeted .NET
 * Framework. GetProjectOutputFile combines the property getters into one VSOutputFile.
 * GetDependencies and GetDotNetFramework read referenced assemblies from disk into a metadata-only
 * MetadataLoadContext to get manifest data. The getters return defaults (empty string, EpotNone,
 * EdngVerNone, "1.0.0") when there is no project, and several swallow exceptions to do the same.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using EnvDTE;

namespace SyteTor.ObleLio
{
	public class VSProjectBase
	{
        /// <summary>
        /// These strings are compared with Assembly.ImageRuntimeVersion in GetDotNetFramework.
        /// DotNetVer20 and DotCompactNetVer20 both map to EdnfVer20.
        /// </summary>
        protected const string DotNetVer10 = "v1.0.3705";
        protected const string DotNetVer11 = "v1.1.4322";
        protected const string DotNetVer20 = "v2.0.50727";
        protected const string DotCompactNetVer20 = "v2.0";
        protected const string DotNetVer30 = "v3.0";
        protected const string DotNetVer35 = "v3.5";

		#region Constructors
		/// <summary>
		/// The project may be null; the property getters check for that and return their defaults.
		/// </summary>
		public VSProjectBase(Project project)
		{
			m_Project = project;
		}
		#endregion

		#region Methods
        public virtual string Name
        {
            get
            {
                if (m_Project != null)
                {
                    return m_Project.Name;
                }

                return string.Empty;
            }
        }

		/// <summary>
        /// Gets the output file from the project.
		/// </summary>
        public virtual string OutputFileName
		{
			get
			{
                // get the file path of the project
                if (m_Project != null && m_Project.Properties != null)
                {
                    // Joins OutputPath with the project's OutputFileName property. For example,
                    // FullPath "C:\src\App\" with configuration OutputPath "bin\Release\" and
                    // OutputFileName "App.exe" gives "C:\src\App\bin\Release\App.exe".
                    string sFile = Convert.ToString(m_Project.Properties.Item("OutputFileName").Value);

                    return System.IO.Path.Combine(OutputPath, sFile);
                }

                return string.Empty;
            }
        }

        public virtual string OutputPath
        {
		    get
		    {
                // get the file path of the project
                if (m_Project != null && m_Project.Properties != null)
			    {
                    string sFile = Convert.ToString(m_Project.Properties.Item("FullPath").Value);

                    // get the active configuration (release or debug)
                    string sConfig = string.Empty;
                    // With no active configuration, sConfig stays empty and Path.Combine returns
                    // FullPath unchanged. If the configuration's OutputPath is rooted,
                    // Path.Combine returns it in place of FullPath.
                    Configuration activeConfig = m_Project.ConfigurationManager.ActiveConfiguration;
                    if (activeConfig != null)
                    {
                        sConfig = Convert.ToString(activeConfig.Properties.Item("OutputPath").Value);
                    }

                    return System.IO.Path.Combine(sFile, sConfig);
                }
                
                return string.Empty;
            }
        }

	    public virtual EProjectOutputType OutputType
        {
		    get
		    {

                // The OutputType property is read as a string: "0" maps to EpotWINEXE, "1" to
                // EpotEXE and "2" to EpotDLL. Any other value, or a missing project, leaves
                // EpotNone.
                EProjectOutputType projectOutput = EProjectOutputType.EpotNone;
                if (m_Project != null && m_Project.Properties != null)
                {
                    // get the output type of the project
                    switch (Convert.ToString(m_Project.Properties.Item("OutputType").Value))
                    {
                        case "0":
                            projectOutput = EProjectOutputType.EpotWINEXE;
                            break;
                        case "1":
                            projectOutput = EProjectOutputType.EpotEXE;
                            break;
                        case "2":
                            projectOutput = EProjectOutputType.EpotDLL;
                            break;
                        default:
                            break;
                    }
                }

                return projectOutput;
            }
        }

        public virtual string Version
        {
            get
            {
                // Any exception while reading AssemblyVersion, such as a project without that
                // property, falls through to the "1.0.0" default, as does a null project.
                try
                {
                    if (m_Project != null && m_Project.Properties != null)
                    {
                        return Convert.ToString(m_Project.Properties.Item("AssemblyVersion").Value);
                    }
                }
                catch
                {
                }

                return "1.0.0";
            }
        }

        public virtual VSOutputFile GetProjectOutputFile()
        {
            VSOutputFile outputFile = new VSOutputFile();
            outputFile.OutputFile = OutputFileName;
            outputFile.OutputPath = OutputPath;
            outputFile.OutputFileType = OutputType;
            outputFile.Version = Version;
            // Only WINEXE outputs start with RunProgram and CreateShortcut turned on; EXE and DLL
            // outputs start with both off. Each getter re-reads the project, so OutputType is
            // queried three times here.
            outputFile.RunProgram = (OutputType == EProjectOutputType.EpotWINEXE);
            outputFile.CreateShortcut = (OutputType == EProjectOutputType.EpotWINEXE);

            return outputFile;
        }

        /// <summary>
        /// Returns at most one entry, and none when the project is null or no framework could be
        /// determined.
        /// </summary>
        public virtual List<EFramework> GetFrameworkDependencies()
        {
            List<EFramework> frameworks = new List<EFramework>();

            // Only check for the .NET version being targeted
            if (m_Project != null)
            {
                EFramework frameworkVersion = GetDotNetFramework();

                // Do not add an unknown framework to the dependency list
                if (frameworkVersion != EFramework.EdngVerNone)
                {
                    frameworks.Add(frameworkVersion);
                }
            }

            return frameworks;
        }

        /// <summary>
        /// Rebuilds m_Dependencies on every call. AsReadOnly wraps that same list, so a later call
        /// also changes the contents of a collection returned earlier. If anything fails outside
        /// the per-reference try, the list keeps whatever was added before the failure.
        /// </summary>
        public virtual ReadOnlyCollection<VSOutputFile> GetDependencies()
        {
            try
            {
                m_Dependencies.Clear();

                // Only projects whose automation object is a VSProject2 are scanned; for any other
                // project the result is empty.
                VSLangProj80.VSProject2 project80 = m_Project.Object as VSLangProj80.VSProject2;
                if (project80 != null && project80.References != null)
                {
                    // For each reference in the project
                    foreach (VSLangProj.Reference projectReference in project80.References)
                    {
                        // Skips references whose path contains one of the framework install folder
                        // fragments (compared case-insensitively), and skips files that do not
                        // exist on disk. Everything else is treated as a file to ship.
                        if (projectReference.Path.IndexOf(@"Microsoft.NET\Framework", StringComparison.InvariantCultureIgnoreCase) == -1
                            && projectReference.Path.IndexOf(@"Microsoft\Framework", StringComparison.InvariantCultureIgnoreCase) == -1
                            && projectReference.Path.IndexOf(@"Microsoft.NET\Assembly", StringComparison.InvariantCultureIgnoreCase) == -1
                            && projectReference.Path.IndexOf(@"Microsoft.NET\SDK\CompactFramework", StringComparison.InvariantCultureIgnoreCase) == -1
                            && System.IO.File.Exists(projectReference.Path))
                        {
                            // if this is not a .NET supplied assembly
                            try
                            {
                                // Try to load the assembly to get the additional information from the manifest,
                                // in a context of its own that is disposed, so that it does not stay loaded
                                System.Reflection.MetadataLoadContext context = new System.Reflection.MetadataLoadContext(new System.Reflection.PathAssemblyResolver(new string[] { typeof(object).Assembly.Location }));
                                // The file's bytes are loaded into a metadata-only context whose
                                // resolver knows only the core library. If reading or loading
                                // fails, the outer catch drops this reference without adding an
                                // entry.
                                System.Reflection.Assembly asm = context.LoadFromByteArray(System.IO.File.ReadAllBytes(projectReference.Path));

                                VSOutputFile outputFile = new VSOutputFile();
                                outputFile.OutputFile = projectReference.Path;
                                try
                                {
                                    // Assemblies reported as coming from the Global Assembly Cache
                                    // are targeted at "GAC"; all others go to "$TARGETDIR$".
                                    if (asm.GlobalAssemblyCache == true)
                                    {
                                        outputFile.TargetLocation = "GAC";
                                    }
                                    else
                                    {
                                        outputFile.TargetLocation = "$TARGETDIR$";
                                    }

                                    // get the full name from the assembly manifest
                                    outputFile.FullName = asm.FullName;

                                    // get the assemmbly name information from the Assembly Manifest
                                    System.Reflection.AssemblyName asmName = asm.GetName();
                                    // An empty public key token means the assembly is unsigned, so
                                    // it is flagged UseInstallFile. The catch below sets the same
                                    // flag when the manifest cannot be read.
                                    if (asmName.GetPublicKeyToken().Length == 0)
                                    {
                                        // this file is not signed,
                                        // so, use the Install file instead
                                        outputFile.UseInstallFile = true;
                                    }
                                }
                                catch
                                {
                                    // Failed to get the assembly info of this available .dll
                                    // so, use the Install file instead
                                    outputFile.UseInstallFile = true;
                                }

                                context.Dispose();
                                m_Dependencies.Add(outputFile);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            return m_Dependencies.AsReadOnly();
        }

	    /// <summary>
	    /// If GetTargetDotNetFrameworkVersion recognises the project's target, that value is
	    /// returned and references are not scanned. Otherwise the runtime version of each existing
	    /// reference is checked and the highest one found is kept.
	    /// </summary>
	    public virtual EFramework GetDotNetFramework()
        {
            // Get the framework targeted by the project
            EFramework dotNetVersion = GetTargetDotNetFrameworkVersion();

            try
            {
                // Only check if the project type is not targeting .NET Framework
                if (dotNetVersion == EFramework.EdngVerNone)
                {
                    VSLangProj80.VSProject2 project80 = m_Project.Object as VSLangProj80.VSProject2;
                    if (project80 != null && project80.References != null)
                    {
                        // For each reference in the project
                        foreach (VSLangProj.Reference projectReference in project80.References)
                        {
                            string filePath = projectReference.Path;
                            if (System.IO.File.Exists(filePath))
                            {
                                try
                                {
                                    // Try to load the assembly to get the .NET version from its manifest data,
                                    // in a context of its own that is disposed, so that it does not stay loaded
                                    System.Reflection.MetadataLoadContext context = new System.Reflection.MetadataLoadContext(new System.Reflection.PathAssemblyResolver(new string[] { typeof(object).Assembly.Location }));
                                    System.Reflection.Assembly asm = context.LoadFromByteArray(System.IO.File.ReadAllBytes(filePath));

                                    // Get most current framework used by the references
                                    if (asm.ImageRuntimeVersion == DotNetVer10)
                                    {
                                        // Each branch raises dotNetVersion only when it would go
                                        // up. With references built for DotNetVer11 and
                                        // DotNetVer20, the result is EdnfVer20 in either order,
                                        // provided the enum declares EdngVerNone and the versions
                                        // in ascending order. A runtime string that matches no
                                        // constant leaves the value unchanged.
                                        if (dotNetVersion < EFramework.EdnfVer10)
                                            dotNetVersion = EFramework.EdnfVer10;
                                    }
                                    else if (asm.ImageRuntimeVersion == DotNetVer11)
                                    {
                                        if (dotNetVersion < EFramework.EdnfVer11)
                                            dotNetVersion = EFramework.EdnfVer11;
                                    }
                                    else if (asm.ImageRuntimeVersion == DotNetVer20 || asm.ImageRuntimeVersion == DotCompactNetVer20)
                                    {
                                        if (dotNetVersion < EFramework.EdnfVer20)
                                            dotNetVersion = EFramework.EdnfVer20;
                                    }
                                    else if (asm.ImageRuntimeVersion == DotNetVer30)
                                    {
                                        if (dotNetVersion < EFramework.EdnfVer30)
                                            dotNetVersion = EFramework.EdnfVer30;
                                    }
                                    else if (asm.ImageRuntimeVersion == DotNetVer35)
                                    {
                                        if (dotNetVersion < EFramework.EdnfVer35)
                                            dotNetVersion = EFramework.EdnfVer35;
                                    }
                                    context.Dispose();
                                }
                                catch
                                {
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
            }

            // Stays EdngVerNone when the project is null, no reference can be read, or no runtime
            // string matches; GetFrameworkDependencies then adds nothing.
            return dotNetVersion;
        }

        // get target .NET framework for this project type
        protected EFramework GetTargetDotNetFrameworkVersion()
        {
            EFramework targetVersion = EFramework.EdngVerNone;

            try
            {
                // If the project type is for a .NET application
                if (m_Project.Properties.Item("TargetFramework") != null)
                {
                    // Get the Target Framework from Project Properties
                    int targetFramework = Convert.ToInt32(m_Project.Properties.Item("TargetFramework").Value);

                    // Handle specific versions of the .NET Framework
                    switch (targetFramework)
                    {
                        case 196608:
                            targetVersion = EFramework.EdnfVer30;
                            break;
                        case 196613:
                            targetVersion = EFramework.EdnfVer35;
                            break;
                        case 131072:
                            targetVersion = EFramework.EdnfVer20;
                            break;
                        default:
                            break;
                    }
                }
            }
            catch { }

            return targetVersion;
        }
        #endregion

        #region Members
        /// <summary>
        /// Can be null; shared with subclasses, which can override the virtual getters.
        /// </summary>
        protected Project m_Project;

        /// <summary>
        /// Reused across calls to GetDependencies and cleared at the start of each one.
        /// </summary>
        protected List<VSOutputFile> m_Dependencies = new List<VSOutputFile>();
		#endregion
	}
}
