/*
 * Reads a Visual Studio project through the EnvDTE automation model and describes its build output
 * and referenced assemblies as VSOutputFile entries, along with the .NET Framework version it
 * targets. Each getter reads named properties from the wrapped Project and falls back to an empty
 * or default value when the project or its properties are missing. GetProjectOutputFile combines
 * OutputFileName, OutputPath, OutputType and Version into one entry. GetDependencies loads each
 * non-framework reference in a MetadataLoadContext to choose its install location.
 * GetFrameworkDependencies goes through GetDotNetFramework, which asks the project's
 * TargetFramework property first and scans the references' runtime versions only when that yields
 * nothing.
 */
using System.IO;
using System.Reflection;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using EnvDTE;
using VSLangProj;
using VSLangProj80;
using SyteTor.ObleLio;

namespace CyveNor.GalsaVan
{
  public class VSProjectBase
  {
		/// <summary>
		/// These strings are compared with Assembly.ImageRuntimeVersion in GetDotNetFramework using
		/// exact, case-sensitive equality, so a runtime string that differs in any character
		/// matches none of them.
		/// </summary>
		protected const string DotNetVer10 = "v1.0.3705";
		protected const string DotNetVer11 = "v1.1.4322";
		protected const string DotNetVer20 = "v2.0.50727";
		/// <summary>
		/// This value leads to the same EdnfVer20 result as DotNetVer20.
		/// </summary>
		protected const string DotCompactNetVer20 = "v2.0";
		protected const string DotNetVer30 = "v3.0";
		protected const string DotNetVer35 = "v3.5";
		protected const string DotNetVer40 = "v4.0";
		protected const string DotNetVer45 = "v4.5";
		protected const string DotNetVer451 = "v4.5.1";
		protected const string DotNetVer452 = "v4.5.2";
		protected const string DotNetVer453 = "v4.5.3";
		protected const string DotNetVer46 = "v4.6";
		
    protected Project m_Project;
    /// <summary>
    /// Rebuilt from scratch by every GetDependencies call; it is the only state a call leaves
    /// behind.
    /// </summary>
    protected List<VSOutputFile> m_Dependencies = new List<VSOutputFile>();

    public VSProjectBase(Project project)
    {
      // A null project is accepted, and most getters then return empty or default values instead
      // of throwing.
      m_Project = project;
    }

		public virtual string Name
		{
		  get
		  {
		    if (m_Project != null)
          return m_Project.Name;
		    else
		      return string.Empty;
		  }
		}

		public virtual string OutputFileName
    {
      get
      {
        if (m_Project != null && m_Project.Properties != null)
        {
          // The result is a full path because the bare file name is joined to OutputPath. For
          // example, the file name App.exe under the output folder C:\Proj\bin\Debug\ gives
          // C:\Proj\bin\Debug\App.exe.
          string outputFileName = System.Convert.ToString(m_Project.Properties.Item("OutputFileName").Value);
          return Path.Combine(OutputPath, outputFileName);
        }
        else
          return string.Empty;
      }
    }

    public virtual string OutputPath
    {
      get
      {
        if (m_Project != null && m_Project.Properties != null)
        {
          string fullPath = System.Convert.ToString(m_Project.Properties.Item("FullPath").Value);
          string outputDir = string.Empty;
          
          //Get the current project config, and grab the build configured build directory
          Configuration configuration = m_Project.ConfigurationManager.ActiveConfiguration;
          if (configuration != null)
          {
            // The configured output folder is usually relative, such as bin\Debug\. If it is
            // rooted, Path.Combine below returns it unchanged and ignores the project folder.
            outputDir = System.Convert.ToString(configuration.Properties.Item("OutputPath").Value);
          }
          
          // With no active configuration, outputDir stays empty and Path.Combine returns the
          // project folder alone.
          return Path.Combine(fullPath, outputDir);
        }
        else
          return string.Empty;
      }
    }

    public virtual EProjectOutputType OutputType
    {
      get
      {
        EProjectOutputType outputType = EProjectOutputType.EpotNone;
        if (m_Project != null && m_Project.Properties != null)
        {
          // The value is compared as a string, so any value other than "0", "1" or "2" leaves the
          // result at EpotNone.
          string projOutputType = System.Convert.ToString(m_Project.Properties.Item("OutputType").Value);
          //0 = Windows Executable
          //1 = Console Program
          //2 = Library
          switch (projOutputType)
          {
            case "0":
              {
                outputType = EProjectOutputType.EpotWINEXE;
                break;
              }
            case "1":
              {
                outputType = EProjectOutputType.EpotEXE;
                break;
              }
            case "2":
              {
                outputType = EProjectOutputType.EpotDLL;
                break;
              }
          }
        }
        return outputType;
      }
    }

    public virtual string Version
    {
      get
      {
        try
        {
          if (m_Project != null && m_Project.Properties != null)
          {
            // Convert.ToString turns a null property value into an empty string, so this path
            // returns "" rather than the "1.0.0" fallback.
            string version = System.Convert.ToString(m_Project.Properties.Item("AssemblyVersion").Value);
            return version;
          }
        }
        catch
        {
          //Do Nothing
        }
        // Reached when the project or its properties are null, or when reading the property
        // throws.
        return "1.0.0";
      }
    }

    public virtual VSOutputFile GetProjectOutputFile()
    {
      VSOutputFile outputFile = new VSOutputFile();
      outputFile.OutputFile = this.OutputFileName;
      outputFile.OutputPath = this.OutputPath;
      outputFile.OutputFileType = this.OutputType;
      outputFile.Version = this.Version;

      //If this is a windows app, then mark it as creating a shortcut and running the program
      outputFile.RunProgram = (this.OutputType == EProjectOutputType.EpotWINEXE);
      outputFile.CreateShortcut = (this.OutputType == EProjectOutputType.EpotWINEXE);

      return outputFile;
    }

    public virtual List<EFramework> GetFrameworkDependencies()
    {
      // The list holds at most one entry and is empty when the project is null or no framework
      // version could be determined.
      List<EFramework> dependencies = new List<EFramework>();
      
      if (m_Project != null)
      {
        EFramework netFramework = GetDotNetFramework();
        if (netFramework != EFramework.EdngVerNone)
        {
          dependencies.Add(netFramework);
        }
      }

      return dependencies;
    }

    public virtual ReadOnlyCollection<VSOutputFile> GetDependencies()
    {
      try
      {
        // Clearing here means each call reports only the references found now. Because AsReadOnly
        // wraps this same list, a view returned earlier changes when this method runs again.
        m_Dependencies.Clear();

        // The as cast yields null for projects whose automation object is not a VSProject2, and
        // the method then returns an empty collection.
        VSProject2 vsProject = m_Project.Object as VSProject2;

        // A reference is examined only if its path contains none of the four framework folder
        // fragments, compared case-insensitively, and the file exists. For example, a path
        // containing Microsoft.NET\Framework is skipped.
        if (vsProject != null && vsProject.References != null)
        {
          //Iterate through all reference, and figure out which ones are "external" to the project
          foreach (Reference reference in vsProject.References)
          {
            //Avoid .Net Framework dependencies, and ones that don't exist
            if (reference.Path.IndexOf(@"Microsoft.NET\Framework", System.StringComparison.InvariantCultureIgnoreCase) == -1 &&
                reference.Path.IndexOf(@"Microsoft\Framework", System.StringComparison.InvariantCultureIgnoreCase) == -1 &&
                reference.Path.IndexOf(@"Microsoft.NET\Assembly", System.StringComparison.InvariantCultureIgnoreCase) == -1 &&
                reference.Path.IndexOf(@"Microsoft.NET\SDK\CompactFramework", System.StringComparison.InvariantCultureIgnoreCase) == -1 &&
                File.Exists(reference.Path))
            {
              try
              {
                // A reference that cannot be loaded from its bytes is dropped by the catch below
                // and is never added. It is loaded in a context of its own that is disposed, so it
                // does not stay loaded in the add-in's process.
                MetadataLoadContext context = new MetadataLoadContext(new PathAssemblyResolver(new string[] { typeof(object).Assembly.Location }));
                // The assembly is read from a byte array rather than its path, so the reference
                // file itself is only read once into memory.
                System.Reflection.Assembly refAssembly = context.LoadFromByteArray(File.ReadAllBytes(reference.Path));

                VSOutputFile outputFile = new VSOutputFile();
                outputFile.OutputFile = reference.Path;

                try
                {
                  // A GAC assembly gets the literal target "GAC"; any other assembly is placed in
                  // "$TARGETDIR$".
                  if (refAssembly.GlobalAssemblyCache)
                  {
                    //Install this to the GAC
                    outputFile.TargetLocation = "GAC";
                  }
                  else
                  {
                    //Install this to the same target directory (doesn't need any special access)
                    outputFile.TargetLocation = "$TARGETDIR$";
                  }

                  outputFile.FullName = refAssembly.FullName;

                  // GetPublicKeyToken can return null, and reading Length then throws into the
                  // catch below, which also sets UseInstallFile. So a null token and an empty
                  // token end the same way.
                  AssemblyName refAssemblyName = refAssembly.GetName();
                  
                  // Only an empty token sets UseInstallFile here; any other value leaves it at its
                  // default.
                  if (refAssemblyName.GetPublicKeyToken().Length == 0)
                  {
                    outputFile.UseInstallFile = true;
                  }
                }
                catch (System.Exception)
                {
                  //Not a .Net assembly or compiled in a different .Net Framework
                  outputFile.UseInstallFile = true;
                }

                // The entry is added even when the inner block failed part-way. In that case it
                // keeps whatever fields were set before the failure, plus UseInstallFile set to
                // true.
                context.Dispose();
                m_Dependencies.Add(outputFile);
              }
              catch
              {
                //Do Nothing
              }
            }
          }
        }
      }
      catch
      {
        //Do Nothing
      }

      // If anything in the outer block throws, the entries collected up to that point are still
      // returned.
      return m_Dependencies.AsReadOnly();
    }

    public virtual EFramework GetDotNetFramework()
    {
      // A version read from the project's TargetFramework property wins outright; references are
      // scanned only when that read produced EdngVerNone.
      EFramework netFramework = GetTargetDotNetFrameworkVersion();
      
      try
      {
        if (netFramework == EFramework.EdngVerNone)
        {
          VSProject2 vsProject = m_Project.Object as VSProject2;

          if (vsProject != null && vsProject.References != null)
          {
            //Iterate through all reference, and figure out which ones are "external" to the project
            foreach (Reference reference in vsProject.References)
            {
              // Each recognised runtime string can only raise netFramework, because the < checks
              // compare the enum's underlying values. For example, one reference matching
              // DotNetVer11 and another matching DotNetVer20 yield EdnfVer20 in either order.
              string dependency = reference.Path;
              if (File.Exists(dependency))
              {
                try {
                // Each reference is read as raw bytes and loaded in a context of its own, which is
                // disposed; a reference that fails to load is skipped without changing the result.
                MetadataLoadContext context = new MetadataLoadContext(new PathAssemblyResolver(new string[] { typeof(object).Assembly.Location }));
                System.Reflection.Assembly refAssembly = context.LoadFromByteArray(File.ReadAllBytes(dependency));
               
                // A runtime string matching none of the constants leaves netFramework unchanged.
                if (refAssembly.ImageRuntimeVersion == DotNetVer10)
                {
                  if (netFramework < EFramework.EdnfVer10)
                  {
                    netFramework = EFramework.EdnfVer10;
                  }
                }
                else if (refAssembly.ImageRuntimeVersion == DotNetVer11)
                {
                  if (netFramework < EFramework.EdnfVer11)
                  {
                    netFramework = EFramework.EdnfVer11;
                  }
                }
                else if (refAssembly.ImageRuntimeVersion == DotNetVer20 ||
                         refAssembly.ImageRuntimeVersion == DotCompactNetVer20)
                {
                  if (netFramework < EFramework.EdnfVer20)
                  {
                    netFramework = EFramework.EdnfVer20;
                  }
                }
                else if (refAssembly.ImageRuntimeVersion == DotNetVer30)
                {
                  if (netFramework < EFramework.EdnfVer30)
                  {
                    netFramework = EFramework.EdnfVer30;
                  }
                }
                else if (refAssembly.ImageRuntimeVersion == DotNetVer35)
                {
                  if (netFramework < EFramework.EdnfVer35)
                  {
                    netFramework = EFramework.EdnfVer35;
                  }
                }
                else if (refAssembly.ImageRuntimeVersion == DotNetVer40)
                {
                  if (netFramework < EFramework.EdnfVer40)
                  {
                    netFramework = EFramework.EdnfVer40;
                  }
                }
                else if (refAssembly.ImageRuntimeVersion == DotNetVer45)
                {
                  if (netFramework < EFramework.EdnfVer45)
                  {
                    netFramework = EFramework.EdnfVer45;
                  }
                }
                else if (refAssembly.ImageRuntimeVersion == DotNetVer451)
                {
                  if (netFramework < EFramework.EdnfVer451)
                  {
                    netFramework = EFramework.EdnfVer451;
                  }
                }
                else if (refAssembly.ImageRuntimeVersion == DotNetVer452)
                {
                  if (netFramework < EFramework.EdnfVer452)
                  {
                    netFramework = EFramework.EdnfVer452;
                  }
                }
                else if (refAssembly.ImageRuntimeVersion == DotNetVer453)
                {
                  if (netFramework < EFramework.EdnfVer453)
                  {
                    netFramework = EFramework.EdnfVer453;
                  }
                }
                else if (refAssembly.ImageRuntimeVersion == DotNetVer46)
                {
                  if (netFramework < EFramework.EdnfVer453) // We dont have a special generic for 4.6, so instead use the highest version we have, 4.5.3
                  {
                    netFramework = EFramework.EdnfVer453;
                  }
                }
                // Dispose is called only when loading succeeds; a failed load jumps to the empty
                // catch and moves on to the next reference.
                context.Dispose();
                } catch {
                }
              }
            }
          }
        }
      }
      catch
      {
        //Do Nothing
      }
      
      // Returns EdngVerNone when neither the TargetFramework property nor any reference gave a
      // recognised version.
      return netFramework;
    }

    /// <summary>
    /// Gets the .Net Framework Version from the target
    /// </summary>
    protected EFramework GetTargetDotNetFrameworkVersion()
    {
      EFramework netFramework = EFramework.EdngVerNone;

      try
      {
        // The property is looked up twice, once to test it and once to read it. If the lookup or
        // the integer conversion throws, the catch leaves the result at EdngVerNone.
        if (m_Project.Properties.Item("TargetFramework") != null)
        {
          int targetFramework = System.Convert.ToInt32(m_Project.Properties.Item("TargetFramework").Value);

          // Each listed value maps to a fixed enum member, and several of them map to EdnfVer453
          // just as the default does.
          switch (targetFramework)
          {
            case 131072:
              {
                netFramework = EFramework.EdnfVer20;
                break;
              }
            case 196608:
              {
                netFramework = EFramework.EdnfVer30;
                break;
              }
            case 196613:
              {
                netFramework = EFramework.EdnfVer35;
                break;
              }
            case 262144:
              {
                netFramework = EFramework.EdnfVer40;
                break;
              }
            case 262149:
              {
                netFramework = EFramework.EdnfVer45;
                break;
              }
            case 262150:
              {
                netFramework = EFramework.EdnfVer453;
                break;
              }
            case 262225:
              {
                netFramework = EFramework.EdnfVer451;
                break;
              }
            case 262226:
              {
                netFramework = EFramework.EdnfVer452;
                break;
              }
            case 262227:
              {
                netFramework = EFramework.EdnfVer453;
                break;
              }
            case 262240:
              {
                netFramework = EFramework.EdnfVer453;
                break;
              }
            case 262405:
              {
                netFramework = EFramework.EdnfVer451;
                break;
              }
            case 262406:
              {
                netFramework = EFramework.EdnfVer453;
                break;
              }
            case 262661:
              {
                netFramework = EFramework.EdnfVer452;
                break;
              }
            case 262917:
              {
                netFramework = EFramework.EdnfVer453;
                break;
              }
            default:
              {
                // Any integer not listed above, including zero, still yields EdnfVer453.
                // EdngVerNone therefore comes back only when the property is absent or cannot be
                // read.
                netFramework = EFramework.EdnfVer453; // This will be our highest .NET Framework install option until we change it
                break;
              }
          }
        }
      }
      catch
      {
        //Do Nothing
      }

      return netFramework;
    }
  }
}
