/*
 * Builds the sample solution on disk as plain text and bytes. Project writes each project file,
 * Dll writes a patched library, and Solution writes the .sln over the named projects. Write
 * combines them into App, Tool and Lib. The solution lists every project with a GUID made from its
 * position and maps only Release for each, with Release first among the solution configurations.
 * Tests that need other projects call Project, Reference, Dll and Solution themselves.
 */
using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;

namespace SyteTor.Tests
{
    /// <summary>
    /// Writes a solution as Visual Studio keeps it on disk: Rocket.sln, whose active (first)
    /// configuration is Release, with a Windows exe, a console exe and a library that references an
    /// unsigned dll in lib/ and a framework assembly.
    /// </summary>
    static class SampleSolution
    {
        public static string Write(string folder)
        {
            Project(folder, "App", "WinExe", "v4.5", "");
            // Only App gets an assembly version; Tool and Lib have none.
            File.WriteAllText(Path.Combine(folder, "App", "AssemblyInfo.cs"), "[assembly: System.Reflection.AssemblyVersion(\"1.2.3.4\")]");
            Project(folder, "Tool", "Exe", "v3.5", "");
            // Lib has one reference by hint path to lib/Dep.dll and one framework reference
            // without a path.
            Project(folder, "Lib", "Library", "v2.0", Reference(@"..\lib\Dep.dll") + "<Reference Include=\"System.Xml\" />");
            Dll(Path.Combine(folder, "lib", "Dep.dll"), "v2.0.50727");
            return Solution(folder, "App", "Tool", "Lib");
        }

        /// <summary>
        /// Rocket.sln over projects written by Project.
        /// </summary>
        public static string Solution(string folder, params string[] names)
        {
            string solution = Path.Combine(folder, "Rocket.sln");
            StringBuilder sln = new StringBuilder("Microsoft Visual Studio Solution File, Format Version 12.00\r\n");
            for (int i = 0; i < names.Length; i++)
            {
                // The index fills the last digit of the GUID, so project 2 gets
                // 00000000-0000-0000-0000-000000000002. The configuration lines below use the same
                // value.
                sln.AppendFormat("Project(\"{{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}}\") = \"{0}\", \"{0}\\{0}.csproj\", \"{{00000000-0000-0000-0000-00000000000{1}}}\"\r\nEndProject\r\n", names[i], i);
            }
            // Release is written before Debug.
            sln.Append("Global\r\n\tGlobalSection(SolutionConfigurationPlatforms) = preSolution\r\n\t\tRelease|Any CPU = Release|Any CPU\r\n\t\tDebug|Any CPU = Debug|Any CPU\r\n\tEndGlobalSection\r\n");
            sln.Append("\tGlobalSection(ProjectConfigurationPlatforms) = postSolution\r\n");
            for (int i = 0; i < names.Length; i++)
            {
                // Each project maps only Release|Any CPU.
                sln.AppendFormat("\t\t{{00000000-0000-0000-0000-00000000000{0}}}.Release|Any CPU.ActiveCfg = Release|Any CPU\r\n", i);
            }
            sln.Append("\tEndGlobalSection\r\nEndGlobal\r\n");
            File.WriteAllText(solution, sln.ToString());
            return solution;
        }

        public static string Reference(string hintPath)
        {
            // The Include is the file name without its extension, so ..\lib\Dep.dll gives Dep.
            return "<Reference Include=\"" + Path.GetFileNameWithoutExtension(hintPath) + "\"><HintPath>" + hintPath + "</HintPath></Reference>";
        }

        /// <summary>
        /// A project file in the form Visual Studio writes, with Debug and Release output folders.
        /// framework "" leaves the framework unset.
        /// </summary>
        public static string Project(string folder, string name, string outputType, string framework, string references)
        {
            string file = Path.Combine(folder, name, name + ".csproj");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // The output path depends on the configuration, so a reader must pick Release to find
            // bin\Release\.
            File.WriteAllText(file, "<Project ToolsVersion=\"4.0\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">"
                + "<PropertyGroup><OutputType>" + outputType + "</OutputType><AssemblyName>" + name + "</AssemblyName>"
                + (framework.Length > 0 ? "<TargetFrameworkVersion>" + framework + "</TargetFrameworkVersion>" : "") + "</PropertyGroup>"
                + "<PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Debug|AnyCPU' \"><OutputPath>bin\\Debug\\</OutputPath></PropertyGroup>"
                + "<PropertyGroup Condition=\" '$(Configuration)|$(Platform)' == 'Release|AnyCPU' \"><OutputPath>bin\\Release\\</OutputPath></PropertyGroup>"
                + "<ItemGroup>" + references + "</ItemGroup></Project>");
            return file;
        }

        /// <summary>
        /// An unsigned dll whose metadata names the given runtime version, as older compilers wrote.
        /// </summary>
        public static void Dll(string file, string runtimeVersion)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            // The GUID keeps the assembly name unique within the AppDomain and keeps its temporary
            // file apart from the target file.
            string name = Path.GetFileNameWithoutExtension(file) + Guid.NewGuid().ToString("N");
            // With AssemblyBuilderAccess.Save, the empty assembly is written to the target's
            // folder, and its bytes are then read from there.
            AssemblyBuilder builder = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(name), AssemblyBuilderAccess.Save, Path.GetDirectoryName(file));
            builder.DefineDynamicModule(name, name + ".dll");
            builder.Save(name + ".dll");
            byte[] image = File.ReadAllBytes(Path.Combine(Path.GetDirectoryName(file), name + ".dll"));
            // In the metadata root that starts with this signature, the length of the version
            // string is stored 12 bytes in, and the string itself starts at 16.
            int root = Encoding.ASCII.GetString(image).IndexOf("BSJB");
            // The new buffer keeps the old length, so the runtime text is padded with zero bytes.
            // Text longer than that length makes CopyTo throw.
            byte[] version = new byte[BitConverter.ToInt32(image, root + 12)];
            Encoding.ASCII.GetBytes(runtimeVersion).CopyTo(version, 0);
            version.CopyTo(image, root + 16);
            File.WriteAllBytes(file, image);
            // Only the patched copy remains, under the requested file name.
            File.Delete(Path.Combine(Path.GetDirectoryName(file), name + ".dll"));
        }
    }
}
