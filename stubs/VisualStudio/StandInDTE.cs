// A plain stand-in for the Visual Studio host, which cannot run here. It opens a solution file
// from disk and answers, from that solution and its project files, the automation calls that the
// add-in makes: DTE.Solution, Solution.Open, FullName, Projects and DTE, and the project members in
// StandInProject.cs and StandInVSProject.cs. Every member that nothing calls throws
// NotImplementedException.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace VisualStudioStandIn
{
    /// <summary>
    /// The host's automation root over one solution file.
    /// </summary>
    public class StandInDTE : EnvDTE.DTE
    {
        private StandInSolution m_Solution;

        public StandInDTE(string solutionFile)
        {
            m_Solution = new StandInSolution(this);
            m_Solution.Open(solutionFile);
        }

        public EnvDTE.Solution Solution
        {
            get { return m_Solution; }
        }

        /// <summary>
        /// Each member from here to the end of the class throws NotImplementedException, where
        /// Visual Studio's DTE returns its value or carries out the call.
        /// </summary>
        string EnvDTE.DTE.Name { get { throw new NotImplementedException(); } }
        string EnvDTE.DTE.FileName { get { throw new NotImplementedException(); } }
        string EnvDTE.DTE.Version { get { throw new NotImplementedException(); } }
        object EnvDTE.DTE.CommandBars { get { throw new NotImplementedException(); } }
        EnvDTE.Windows EnvDTE.DTE.Windows { get { throw new NotImplementedException(); } }
        EnvDTE.Events EnvDTE.DTE.Events { get { throw new NotImplementedException(); } }
        EnvDTE.AddIns EnvDTE.DTE.AddIns { get { throw new NotImplementedException(); } }
        EnvDTE.Window EnvDTE.DTE.MainWindow { get { throw new NotImplementedException(); } }
        EnvDTE.Window EnvDTE.DTE.ActiveWindow { get { throw new NotImplementedException(); } }
        EnvDTE.vsDisplay EnvDTE.DTE.DisplayMode { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        EnvDTE.Commands EnvDTE.DTE.Commands { get { throw new NotImplementedException(); } }
        EnvDTE.SelectedItems EnvDTE.DTE.SelectedItems { get { throw new NotImplementedException(); } }
        string EnvDTE.DTE.CommandLineArguments { get { throw new NotImplementedException(); } }
        EnvDTE.DTE EnvDTE.DTE.DTE { get { throw new NotImplementedException(); } }
        int EnvDTE.DTE.LocaleID { get { throw new NotImplementedException(); } }
        EnvDTE.WindowConfigurations EnvDTE.DTE.WindowConfigurations { get { throw new NotImplementedException(); } }
        EnvDTE.Documents EnvDTE.DTE.Documents { get { throw new NotImplementedException(); } }
        EnvDTE.Document EnvDTE.DTE.ActiveDocument { get { throw new NotImplementedException(); } }
        EnvDTE.Globals EnvDTE.DTE.Globals { get { throw new NotImplementedException(); } }
        EnvDTE.StatusBar EnvDTE.DTE.StatusBar { get { throw new NotImplementedException(); } }
        string EnvDTE.DTE.FullName { get { throw new NotImplementedException(); } }
        bool EnvDTE.DTE.UserControl { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        EnvDTE.ObjectExtenders EnvDTE.DTE.ObjectExtenders { get { throw new NotImplementedException(); } }
        EnvDTE.Find EnvDTE.DTE.Find { get { throw new NotImplementedException(); } }
        EnvDTE.vsIDEMode EnvDTE.DTE.Mode { get { throw new NotImplementedException(); } }
        EnvDTE.ItemOperations EnvDTE.DTE.ItemOperations { get { throw new NotImplementedException(); } }
        EnvDTE.UndoContext EnvDTE.DTE.UndoContext { get { throw new NotImplementedException(); } }
        EnvDTE.Macros EnvDTE.DTE.Macros { get { throw new NotImplementedException(); } }
        object EnvDTE.DTE.ActiveSolutionProjects { get { throw new NotImplementedException(); } }
        EnvDTE.DTE EnvDTE.DTE.MacrosIDE { get { throw new NotImplementedException(); } }
        string EnvDTE.DTE.RegistryRoot { get { throw new NotImplementedException(); } }
        EnvDTE.DTE EnvDTE.DTE.Application { get { throw new NotImplementedException(); } }
        EnvDTE.ContextAttributes EnvDTE.DTE.ContextAttributes { get { throw new NotImplementedException(); } }
        EnvDTE.SourceControl EnvDTE.DTE.SourceControl { get { throw new NotImplementedException(); } }
        bool EnvDTE.DTE.SuppressUI { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        EnvDTE.Debugger EnvDTE.DTE.Debugger { get { throw new NotImplementedException(); } }
        string EnvDTE.DTE.Edition { get { throw new NotImplementedException(); } }
        void EnvDTE.DTE.Quit() { throw new NotImplementedException(); }
        object EnvDTE.DTE.GetObject(string Name) { throw new NotImplementedException(); }
        EnvDTE.Properties EnvDTE.DTE.get_Properties(string Category, string Page) { throw new NotImplementedException(); }
        EnvDTE.Window EnvDTE.DTE.OpenFile(string ViewKind, string FileName) { throw new NotImplementedException(); }
        bool EnvDTE.DTE.get_IsOpenFile(string ViewKind, string FileName) { throw new NotImplementedException(); }
        void EnvDTE.DTE.ExecuteCommand(string CommandName, string CommandArgs) { throw new NotImplementedException(); }
        EnvDTE.wizardResult EnvDTE.DTE.LaunchWizard(string VSZFile, ref object[] ContextParams) { throw new NotImplementedException(); }
        string EnvDTE.DTE.SatelliteDllPath(string Path, string Name) { throw new NotImplementedException(); }
    }

    /// <summary>
    /// The projects a solution file lists, each in the project configuration that the solution's
    /// first configuration (the active one) maps it to.
    /// </summary>
    public class StandInSolution : EnvDTE.Solution
    {
        private EnvDTE.DTE m_DTE;
        private string m_FullName = string.Empty;
        private List<EnvDTE.Project> m_Projects = new List<EnvDTE.Project>();

        public StandInSolution(EnvDTE.DTE dte)
        {
            m_DTE = dte;
        }

        /// <summary>
        /// Visual Studio takes the active configuration from the user's saved settings; this stub
        /// treats the first entry under SolutionConfigurationPlatforms as active, and a project
        /// with no ActiveCfg line for it gets Debug|AnyCPU.
        /// </summary>
        public void Open(string FileName)
        {
            m_FullName = Path.GetFullPath(FileName);
            string[] lines = File.ReadAllLines(m_FullName);
            string solutionConfiguration = null;
            for (int i = 0; i < lines.Length && solutionConfiguration == null; i++)
            {
                if (lines[i].Contains("GlobalSection(SolutionConfigurationPlatforms)") && i + 1 < lines.Length)
                {
                    solutionConfiguration = lines[i + 1].Split('=')[0].Trim();
                }
            }
            foreach (string line in lines)
            {
                // Only entries whose path ends in proj become projects, so solution folders are
                // left out, whereas Visual Studio's Solution.Projects also lists them.
                Match project = Regex.Match(line, "^Project\\(\"[^\"]*\"\\) = \"([^\"]*)\", \"([^\"]*proj)\", \"(\\{[^}]*\\})\"");
                if (project.Success)
                {
                    string projectConfiguration = "Debug|AnyCPU";
                    string key = project.Groups[3].Value + "." + solutionConfiguration + ".ActiveCfg =";
                    foreach (string map in lines)
                    {
                        if (map.Trim().StartsWith(key, StringComparison.OrdinalIgnoreCase))
                        {
                            projectConfiguration = map.Trim().Substring(key.Length).Trim().Replace("Any CPU", "AnyCPU");
                        }
                    }
                    string file = Path.Combine(Path.GetDirectoryName(m_FullName), project.Groups[2].Value.Replace('\\', Path.DirectorySeparatorChar));
                    m_Projects.Add(new StandInProject(m_DTE, project.Groups[1].Value, file, projectConfiguration));
                }
            }
        }

        public string FullName
        {
            get { return m_FullName; }
        }

        public EnvDTE.Projects Projects
        {
            get { return new StandInProjects(m_Projects); }
        }

        public EnvDTE.DTE DTE
        {
            get { return m_DTE; }
        }

        /// <summary>
        /// Enumerating the solution throws here; in Visual Studio it yields the solution's
        /// projects.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() { throw new NotImplementedException(); }

        EnvDTE.DTE EnvDTE._Solution.Parent { get { throw new NotImplementedException(); } }
        /// <summary>
        /// Count throws in this stub, unlike Visual Studio, which returns the number of projects.
        /// </summary>
        int EnvDTE._Solution.Count { get { throw new NotImplementedException(); } }
        string EnvDTE._Solution.FileName { get { throw new NotImplementedException(); } }
        EnvDTE.Properties EnvDTE._Solution.Properties { get { throw new NotImplementedException(); } }
        bool EnvDTE._Solution.IsDirty { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        bool EnvDTE._Solution.Saved { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        EnvDTE.Globals EnvDTE._Solution.Globals { get { throw new NotImplementedException(); } }
        EnvDTE.AddIns EnvDTE._Solution.AddIns { get { throw new NotImplementedException(); } }
        object EnvDTE._Solution.ExtenderNames { get { throw new NotImplementedException(); } }
        string EnvDTE._Solution.ExtenderCATID { get { throw new NotImplementedException(); } }
        bool EnvDTE._Solution.IsOpen { get { throw new NotImplementedException(); } }
        EnvDTE.SolutionBuild EnvDTE._Solution.SolutionBuild { get { throw new NotImplementedException(); } }
        EnvDTE.Project EnvDTE._Solution.Item(object index) { throw new NotImplementedException(); }
        System.Collections.IEnumerator EnvDTE._Solution.GetEnumerator() { throw new NotImplementedException(); }
        void EnvDTE._Solution.SaveAs(string FileName) { throw new NotImplementedException(); }
        EnvDTE.Project EnvDTE._Solution.AddFromTemplate(string FileName, string Destination, string ProjectName, bool Exclusive) { throw new NotImplementedException(); }
        EnvDTE.Project EnvDTE._Solution.AddFromFile(string FileName, bool Exclusive) { throw new NotImplementedException(); }
        void EnvDTE._Solution.Close(bool SaveFirst) { throw new NotImplementedException(); }
        void EnvDTE._Solution.Remove(EnvDTE.Project proj) { throw new NotImplementedException(); }
        string EnvDTE._Solution.get_TemplatePath(string ProjectType) { throw new NotImplementedException(); }
        object EnvDTE._Solution.get_Extender(string ExtenderName) { throw new NotImplementedException(); }
        void EnvDTE._Solution.Create(string Destination, string Name) { throw new NotImplementedException(); }
        EnvDTE.ProjectItem EnvDTE._Solution.FindProjectItem(string FileName) { throw new NotImplementedException(); }
        string EnvDTE._Solution.ProjectItemsTemplatePath(string ProjectKind) { throw new NotImplementedException(); }
    }

    public class StandInProjects : EnvDTE.Projects
    {
        private List<EnvDTE.Project> m_Projects;

        public StandInProjects(List<EnvDTE.Project> projects)
        {
            m_Projects = projects;
        }

        public IEnumerator GetEnumerator()
        {
            return m_Projects.GetEnumerator();
        }

        EnvDTE.DTE EnvDTE.Projects.Parent { get { throw new NotImplementedException(); } }
        /// <summary>
        /// Count and Item throw in this stub, so only enumeration works; Visual Studio returns the
        /// project count and looks a project up by one-based index or by name.
        /// </summary>
        int EnvDTE.Projects.Count { get { throw new NotImplementedException(); } }
        EnvDTE.DTE EnvDTE.Projects.DTE { get { throw new NotImplementedException(); } }
        EnvDTE.Properties EnvDTE.Projects.Properties { get { throw new NotImplementedException(); } }
        string EnvDTE.Projects.Kind { get { throw new NotImplementedException(); } }
        EnvDTE.Project EnvDTE.Projects.Item(object index) { throw new NotImplementedException(); }
    }
}
