/*
 * Runs one set of checks on two project readers, ObleLio's VSProjectBase and the one the CyveNor
 * alias reaches, over projects opened by StandInDTE. Both are typed dynamic, so the same calls
 * bind at run time to whichever reader is passed. The checks cover output path and type, version,
 * run and shortcut flags, file dependencies and framework dependencies. They also cover the
 * framework read from the project setting or, when there is none, from the referenced dlls. Where
 * the readers differ, the expected value is passed in or asserted for each reader.
 */
extern alias CyveNor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SyteTor.ObleLio;
using VisualStudioStandIn;
using Xunit;

namespace SyteTor.Tests
{
    /// <summary>
    /// 002's and 003's project readers over the projects that the Visual Studio stand-in opens.
    /// </summary>
    public class ProjectReaderTests
    {
        static List<EnvDTE.Project> Projects(string solution)
        {
            // Projects come back in the order the solution lists them.
            return new StandInDTE(solution).Solution.Projects.Cast<EnvDTE.Project>().ToList();
        }

        /// <summary>
        /// Each reader is a delegate over one project, so the framework loop can run both with the
        /// same calls.
        /// </summary>
        static readonly Func<EnvDTE.Project, dynamic> ObleLioReader = p => new VSProjectBase(p);
        static readonly Func<EnvDTE.Project, dynamic> CyveNorReader = p => new CyveNor::CyveNor.GalsaVan.VSProjectBase(p);

        static void AssertReadsSampleSolution(Func<EnvDTE.Project, dynamic> reader, string appFramework)
        {
            string folder = Ui.TempFolder();
            List<dynamic> projects = Projects(SampleSolution.Write(folder)).Select(reader).ToList();
            // Indexes follow SampleSolution.Write: 0 is App, 1 is Tool and 2 is Lib.
            VSOutputFile app = projects[0].GetProjectOutputFile(), tool = projects[1].GetProjectOutputFile(), lib = projects[2].GetProjectOutputFile();

            // The Release folder is expected because Release is the solution's first
            // configuration, and the path keeps its trailing separator.
            string release = Path.Combine(folder, "App", "bin", "Release") + Path.DirectorySeparatorChar;
            Assert.Equal(release, app.OutputPath);
            Assert.Equal(release + "App.exe", app.OutputFile);
            Assert.Equal(new[] { EProjectOutputType.EpotWINEXE, EProjectOutputType.EpotEXE, EProjectOutputType.EpotDLL }, new[] { app.OutputFileType, tool.OutputFileType, lib.OutputFileType });
            Assert.EndsWith("Lib.dll", lib.OutputFile);
            Assert.Equal("1.2.3.4", app.Version);
            // Unlike App, Tool has no AssemblyInfo, and it must read as 1.0.0.
            Assert.Equal("1.0.0", tool.Version);
            Assert.True(app.RunProgram && app.CreateShortcut);
            Assert.False(tool.RunProgram || tool.CreateShortcut || lib.RunProgram || lib.CreateShortcut);

            Assert.Empty(projects[0].GetDependencies());
            // Lib also references System.Xml, yet Single requires Dep.dll to be its only
            // dependency.
            VSOutputFile dependency = ((IEnumerable<VSOutputFile>)projects[2].GetDependencies()).Single();
            Assert.Equal(Path.Combine(folder, "lib", "Dep.dll"), dependency.OutputFile);
            Assert.True(dependency.UseInstallFile);
            Assert.Equal("$TARGETDIR$", dependency.TargetLocation);
            // Dll names the assembly inside Dep.dll after the file plus a GUID, so only the start
            // of the name is known.
            Assert.StartsWith("Dep", dependency.FullName);
            // A second read of the dependencies must not load assemblies into the test's
            // AppDomain.
            int loaded = AppDomain.CurrentDomain.GetAssemblies().Length;
            projects[2].GetDependencies();
            Assert.Equal(loaded, AppDomain.CurrentDomain.GetAssemblies().Length);

            Assert.Equal(appFramework, string.Join(",", projects[0].GetFrameworkDependencies()));
            Assert.Equal("EdnfVer35", string.Join(",", projects[1].GetFrameworkDependencies()));
            Assert.Equal("EdnfVer20", string.Join(",", projects[2].GetFrameworkDependencies()));
        }

        [Fact]
        public void ObleLioReaderReadsEachProject()
        {
            // 002 knows no framework past 3.5, and the App project names 4.5.
            AssertReadsSampleSolution(ObleLioReader, "");
        }

        [Fact]
        public void CyveNorReaderReadsEachProject()
        {
            AssertReadsSampleSolution(CyveNorReader, "EdnfVer45");
        }

        [Fact]
        public void FrameworkComesFromTheSettingElseTheHighestReference()
        {
            string folder = Ui.TempFolder();
            // The three dlls carry different runtime versions in their metadata.
            SampleSolution.Dll(Path.Combine(folder, "lib", "New.dll"), "v3.5");
            SampleSolution.Dll(Path.Combine(folder, "lib", "Mid.dll"), "v2.0.50727");
            SampleSolution.Dll(Path.Combine(folder, "lib", "Old.dll"), "v1.0.3705");
            // Set's setting says v2.0 although its one reference names v3.5, so the setting must
            // win.
            SampleSolution.Project(folder, "Set", "Library", "v2.0", SampleSolution.Reference(@"..\lib\New.dll"));
            // Refs has no setting, so the higher of its references, v2.0.50727 over v1.0.3705,
            // must give EdnfVer20.
            SampleSolution.Project(folder, "Refs", "Library", "", SampleSolution.Reference(@"..\lib\Mid.dll") + SampleSolution.Reference(@"..\lib\Old.dll"));
            SampleSolution.Project(folder, "Unknown", "Library", "v4.8", "");
            List<EnvDTE.Project> projects = Projects(SampleSolution.Solution(folder, "Set", "Refs", "Unknown"));

            foreach (Func<EnvDTE.Project, dynamic> reader in new[] { ObleLioReader, CyveNorReader })
            {
                Assert.Equal(EFramework.EdnfVer20, (EFramework)reader(projects[0]).GetDotNetFramework());
                Assert.Equal(EFramework.EdnfVer20, (EFramework)reader(projects[1]).GetDotNetFramework());
                // Reading the framework from the references must not load the dlls into the
                // AppDomain.
                int loaded = AppDomain.CurrentDomain.GetAssemblies().Length;
                reader(projects[1]).GetDotNetFramework();
                Assert.Equal(loaded, AppDomain.CurrentDomain.GetAssemblies().Length);
            }
            // An unknown code: 002 falls back to the references, here none; 003 takes its highest.
            Assert.Equal(EFramework.EdngVerNone, (EFramework)ObleLioReader(projects[2]).GetDotNetFramework());
            Assert.Equal(EFramework.EdnfVer453, (EFramework)CyveNorReader(projects[2]).GetDotNetFramework());
        }
    }
}
