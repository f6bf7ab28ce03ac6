// A plain stand-in for the SyteTor program, which cannot run here. Started as SyteTor.exe in the
// install folder, it records each request in SyteTor.exe.log beside it: "/build <settings file>" for a
// build, "<settings file>" to open a setup project. A build writes the setup that the settings'
// Output settings name, <output folder>/<file name>.exe, as a copy of this program. Started under
// any other name, as a built setup or as a theme's demo in Dialogs/<theme>/<theme>.exe, it records
// its start in <name>.exe.log beside it.
using System;
using System.IO;
using System.Xml;

static class Program
{
    static int Main(string[] args)
    {
        string self = typeof(Program).Assembly.Location;
        File.AppendAllText(self + ".log", string.Join(" ", args) + Environment.NewLine);
        if (args.Length == 2 && args[0] == "/build")
        {
            XmlDocument settings = new XmlDocument();
            settings.Load(args[1]);
            string folder = Output(settings, "outputtype") == "1" ? Output(settings, "location") : Path.GetDirectoryName(args[1]);
            string name = Output(settings, "filename");
            Directory.CreateDirectory(folder);
            File.Copy(self, Path.Combine(folder, (name.Length > 0 ? name : Path.GetFileNameWithoutExtension(args[1])) + ".exe"), true);
        }
        return 0;
    }

    static string Output(XmlDocument settings, string name)
    {
        XmlNode node = settings.SelectSingleNode("/iasettings/output/" + name);
        return node == null ? string.Empty : node.InnerText;
    }
}
