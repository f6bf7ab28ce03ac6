// Part of the plain stand-in for the Visual Studio host (see StandInDTE.cs): a project read from
// its project file. It answers Name, FullName, Object, the properties OutputFileName, FullPath,
// OutputType, AssemblyVersion and TargetFramework, and the active configuration's OutputPath. A
// property the file does not give is missing, and asking for it throws ArgumentException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace VisualStudioStandIn
{
    public class StandInProject : EnvDTE.Project
    {
        private string m_Name;
        private string m_FullName;
        private EnvDTE.Properties m_Properties;
        private EnvDTE.ConfigurationManager m_ConfigurationManager;
        private VSLangProj80.VSProject2 m_Object;

        /// <summary>
        /// configuration is the project's own, as "Debug|AnyCPU".
        /// </summary>
        public StandInProject(EnvDTE.DTE dte, string name, string fileName, string configuration)
        {
            m_Name = name;
            m_FullName = fileName;
            string folder = Path.GetDirectoryName(fileName);
            List<XElement> elements = XDocument.Load(fileName).Descendants().ToList();
            string[] configurationAndPlatform = configuration.Split('|');

            Dictionary<string, object> properties = new Dictionary<string, object>();
            properties["FullPath"] = folder + Path.DirectorySeparatorChar;
            string outputType = Value(elements, "OutputType", null) ?? "Library";
            properties["OutputType"] = outputType.Equals("WinExe", StringComparison.OrdinalIgnoreCase) ? 0
                : outputType.Equals("Exe", StringComparison.OrdinalIgnoreCase) ? 1 : 2;
            properties["OutputFileName"] = (Value(elements, "AssemblyName", null) ?? Path.GetFileNameWithoutExtension(fileName))
                + ((int)properties["OutputType"] == 2 ? ".dll" : ".exe");
            string version = Value(elements, "AssemblyVersion", null);
            foreach (string assemblyInfo in Directory.GetFiles(folder, "AssemblyInfo.cs", SearchOption.AllDirectories))
            {
                Match attribute = Regex.Match(File.ReadAllText(assemblyInfo), "AssemblyVersion\\(\"([^\"]*)\"\\)");
                if (attribute.Success)
                {
                    version = attribute.Groups[1].Value;
                }
            }
            if (version != null)
            {
                properties["AssemblyVersion"] = version;
            }
            // As Visual Studio codes it: v4.5.1 gives 4 << 16 | 1 << 8 | 5; net48 gives 4 << 16 | 8.
            string framework = Value(elements, "TargetFrameworkVersion", null);
            string moniker = Value(elements, "TargetFramework", null);
            if (framework == null && moniker != null && Regex.IsMatch(moniker, "^net[1-4][0-9]*$"))
            {
                framework = string.Join(".", moniker.Substring(3).Select(c => c.ToString()).ToArray());
            }
            if (framework != null)
            {
                int[] parts = framework.TrimStart('v').Split('.').Select(int.Parse).Concat(new[] { 0, 0 }).ToArray();
                properties["TargetFramework"] = parts[0] << 16 | parts[2] << 8 | parts[1];
            }
            m_Properties = new StandInProperties(properties);

            Dictionary<string, object> configurationProperties = new Dictionary<string, object>();
            configurationProperties["OutputPath"] = LocalPath(Value(elements, "OutputPath", configurationAndPlatform) ?? "bin\\" + configurationAndPlatform[0] + "\\");
            m_ConfigurationManager = new StandInConfigurationManager(new StandInConfiguration(new StandInProperties(configurationProperties)));

            List<VSLangProj.Reference> references = new List<VSLangProj.Reference>();
            foreach (XElement reference in elements.Where(e => e.Name.LocalName == "Reference"))
            {
                XElement hintPath = reference.Elements().FirstOrDefault(e => e.Name.LocalName == "HintPath");
                references.Add(new StandInReference(hintPath != null
                    ? Path.GetFullPath(Path.Combine(folder, LocalPath(hintPath.Value)))
                    : FrameworkFolder + (framework == null ? "" : "v" + framework.TrimStart('v') + "\\") + reference.Attribute("Include").Value.Split(',')[0] + ".dll"));
            }
            m_Object = new StandInVSProject(new StandInReferences(references));
        }

        /// <summary>
        /// Where Visual Studio resolves a reference that names no file: the framework's reference
        /// assemblies on Windows, which this machine does not have.
        /// </summary>
        public const string FrameworkFolder = @"C:\Program Files (x86)\Reference Assemblies\Microsoft\Framework\.NETFramework\";

        /// <summary>
        /// The last value of a project setting, from a group with no condition or one that names
        /// the configuration.
        /// </summary>
        private static string Value(List<XElement> elements, string name, string[] configurationAndPlatform)
        {
            string value = null;
            foreach (XElement element in elements.Where(e => e.Name.LocalName == name && e.Parent.Name.LocalName == "PropertyGroup"))
            {
                string condition = (string)element.Parent.Attribute("Condition") ?? (string)element.Attribute("Condition");
                if (condition == null || (configurationAndPlatform != null
                    && (condition.Contains("'" + string.Join("|", configurationAndPlatform) + "'") || condition.Contains("'" + configurationAndPlatform[0] + "'"))))
                {
                    value = element.Value.Trim();
                }
            }
            return value;
        }

        private static string LocalPath(string projectPath)
        {
            return projectPath.Replace('\\', Path.DirectorySeparatorChar);
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string FullName
        {
            get { return m_FullName; }
        }

        public EnvDTE.Properties Properties
        {
            get { return m_Properties; }
        }

        public EnvDTE.ConfigurationManager ConfigurationManager
        {
            get { return m_ConfigurationManager; }
        }

        public object Object
        {
            get { return m_Object; }
        }

        /// <summary>
        /// The explicitly implemented members from here on throw NotImplementedException in this
        /// stub. In Visual Studio they return the project's file name, kind, unique name, items,
        /// DTE and the rest. Only Name, FullName, Properties, ConfigurationManager and Object
        /// answer here.
        /// </summary>
        string EnvDTE.Project.FileName { get { throw new NotImplementedException(); } }
        bool EnvDTE.Project.IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        EnvDTE.Projects EnvDTE.Project.Collection { get { throw new NotImplementedException(); } }
        EnvDTE.DTE EnvDTE.Project.DTE { get { throw new NotImplementedException(); } }
        string EnvDTE.Project.Kind { get { throw new NotImplementedException(); } }
        EnvDTE.ProjectItems EnvDTE.Project.ProjectItems { get { throw new NotImplementedException(); } }
        string EnvDTE.Project.UniqueName { get { throw new NotImplementedException(); } }
        object EnvDTE.Project.ExtenderNames { get { throw new NotImplementedException(); } }
        string EnvDTE.Project.ExtenderCATID { get { throw new NotImplementedException(); } }
        bool EnvDTE.Project.Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        EnvDTE.Globals EnvDTE.Project.Globals { get { throw new NotImplementedException(); } }
        EnvDTE.ProjectItem EnvDTE.Project.ParentProjectItem { get { throw new NotImplementedException(); } }
        EnvDTE.CodeModel EnvDTE.Project.CodeModel { get { throw new NotImplementedException(); } }
        void EnvDTE.Project.SaveAs(string NewFileName) { throw new NotImplementedException(); }
        object EnvDTE.Project.get_Extender(string ExtenderName) { throw new NotImplementedException(); }
        void EnvDTE.Project.Save(string FileName) { throw new NotImplementedException(); }
        void EnvDTE.Project.Delete() { throw new NotImplementedException(); }
    }

    public class StandInProperties : EnvDTE.Properties
    {
        private Dictionary<string, object> m_Values;

        public StandInProperties(Dictionary<string, object> values)
        {
            m_Values = values;
        }

        public EnvDTE.Property Item(object index)
        {
            string name = Convert.ToString(index);
            if (!m_Values.ContainsKey(name))
            {
                throw new ArgumentException("No property " + name);
            }
            return new StandInProperty(name, m_Values[name]);
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return m_Values.Keys.Select(name => Item(name)).GetEnumerator();
        }

        object EnvDTE.Properties.Application { get { throw new NotImplementedException(); } }
        object EnvDTE.Properties.Parent { get { throw new NotImplementedException(); } }
        /// <summary>
        /// Count throws in this stub, unlike Visual Studio, which gives the number of properties.
        /// </summary>
        int EnvDTE.Properties.Count { get { throw new NotImplementedException(); } }
        EnvDTE.DTE EnvDTE.Properties.DTE { get { throw new NotImplementedException(); } }
        /// <summary>
        /// Enumerating through the EnvDTE.Properties interface throws in this stub, unlike Visual
        /// Studio. Only the public GetEnumerator above lists the properties.
        /// </summary>
        System.Collections.IEnumerator EnvDTE.Properties.GetEnumerator() { throw new NotImplementedException(); }
    }

    public class StandInProperty : EnvDTE.Property
    {
        private string m_Name;
        private object m_Value;

        public StandInProperty(string name, object value)
        {
            m_Name = name;
            m_Value = value;
        }

        public string Name
        {
            get { return m_Name; }
        }

        public object Value
        {
            get { return m_Value; }
            // Setting Value in this stub changes only this object. In Visual Studio, setting a
            // project property changes the project's setting.
            set { m_Value = value; }
        }

        void EnvDTE.Property.let_Value(object lppvReturn) { throw new NotImplementedException(); }

        short EnvDTE.Property.NumIndices { get { throw new NotImplementedException(); } }
        object EnvDTE.Property.Application { get { throw new NotImplementedException(); } }
        EnvDTE.Properties EnvDTE.Property.Parent { get { throw new NotImplementedException(); } }
        EnvDTE.Properties EnvDTE.Property.Collection { get { throw new NotImplementedException(); } }
        object EnvDTE.Property.Object { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        EnvDTE.DTE EnvDTE.Property.DTE { get { throw new NotImplementedException(); } }
        object EnvDTE.Property.get_IndexedValue(object Index1, object Index2, object Index3, object Index4) { throw new NotImplementedException(); }
        void EnvDTE.Property.set_IndexedValue(object Index1, object Index2, object Index3, object Index4, object Val) { throw new NotImplementedException(); }
    }

    public class StandInConfigurationManager : EnvDTE.ConfigurationManager
    {
        private EnvDTE.Configuration m_Active;

        public StandInConfigurationManager(EnvDTE.Configuration active)
        {
            m_Active = active;
        }

        /// <summary>
        /// The active configuration is fixed when the project is built here. Visual Studio gives
        /// whichever configuration is currently chosen.
        /// </summary>
        public EnvDTE.Configuration ActiveConfiguration
        {
            get { return m_Active; }
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            // GetEnumerator throws in this stub, while Visual Studio enumerates the project's
            // configurations. ActiveConfiguration is the only configuration that can be reached.
            throw new NotImplementedException();
        }

        EnvDTE.DTE EnvDTE.ConfigurationManager.DTE { get { throw new NotImplementedException(); } }
        object EnvDTE.ConfigurationManager.Parent { get { throw new NotImplementedException(); } }
        int EnvDTE.ConfigurationManager.Count { get { throw new NotImplementedException(); } }
        object EnvDTE.ConfigurationManager.ConfigurationRowNames { get { throw new NotImplementedException(); } }
        object EnvDTE.ConfigurationManager.PlatformNames { get { throw new NotImplementedException(); } }
        object EnvDTE.ConfigurationManager.SupportedPlatforms { get { throw new NotImplementedException(); } }
        System.Collections.IEnumerator EnvDTE.ConfigurationManager.GetEnumerator() { throw new NotImplementedException(); }
        EnvDTE.Configuration EnvDTE.ConfigurationManager.Item(object index, string Platform) { throw new NotImplementedException(); }
        EnvDTE.Configurations EnvDTE.ConfigurationManager.ConfigurationRow(string Name) { throw new NotImplementedException(); }
        EnvDTE.Configurations EnvDTE.ConfigurationManager.AddConfigurationRow(string NewName, string ExistingName, bool Propagate) { throw new NotImplementedException(); }
        void EnvDTE.ConfigurationManager.DeleteConfigurationRow(string Name) { throw new NotImplementedException(); }
        EnvDTE.Configurations EnvDTE.ConfigurationManager.Platform(string Name) { throw new NotImplementedException(); }
        EnvDTE.Configurations EnvDTE.ConfigurationManager.AddPlatform(string NewName, string ExistingName, bool Propagate) { throw new NotImplementedException(); }
        void EnvDTE.ConfigurationManager.DeletePlatform(string Name) { throw new NotImplementedException(); }
    }

    public class StandInConfiguration : EnvDTE.Configuration
    {
        private EnvDTE.Properties m_Properties;

        public StandInConfiguration(EnvDTE.Properties properties)
        {
            m_Properties = properties;
        }

        public EnvDTE.Properties Properties
        {
            get { return m_Properties; }
        }

        /// <summary>
        /// Every member but Properties throws in this stub, unlike Visual Studio. So
        /// ConfigurationName and PlatformName cannot be read back, and the configuration string the
        /// project was given is not kept here.
        /// </summary>
        EnvDTE.DTE EnvDTE.Configuration.DTE { get { throw new NotImplementedException(); } }
        EnvDTE.ConfigurationManager EnvDTE.Configuration.Collection { get { throw new NotImplementedException(); } }
        string EnvDTE.Configuration.ConfigurationName { get { throw new NotImplementedException(); } }
        string EnvDTE.Configuration.PlatformName { get { throw new NotImplementedException(); } }
        EnvDTE.vsConfigurationType EnvDTE.Configuration.Type { get { throw new NotImplementedException(); } }
        object EnvDTE.Configuration.Owner { get { throw new NotImplementedException(); } }
        bool EnvDTE.Configuration.IsBuildable { get { throw new NotImplementedException(); } }
        bool EnvDTE.Configuration.IsRunable { get { throw new NotImplementedException(); } }
        bool EnvDTE.Configuration.IsDeployable { get { throw new NotImplementedException(); } }
        object EnvDTE.Configuration.Object { get { throw new NotImplementedException(); } }
        object EnvDTE.Configuration.ExtenderNames { get { throw new NotImplementedException(); } }
        string EnvDTE.Configuration.ExtenderCATID { get { throw new NotImplementedException(); } }
        EnvDTE.OutputGroups EnvDTE.Configuration.OutputGroups { get { throw new NotImplementedException(); } }
        object EnvDTE.Configuration.get_Extender(string ExtenderName) { throw new NotImplementedException(); }
    }
}
