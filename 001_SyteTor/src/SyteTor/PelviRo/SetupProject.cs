using System;
using System.Collections.Generic;
using System.IO;

using EnvDTE;

using SyteTor.ObleLio;
using SetupProperties = SyteTor.GalsaVan.UI.SetupProperties;
using SetupProperty = SyteTor.GalsaVan.UI.SetupProperty;
using VSProjectBase = CyveNor.GalsaVan.VSProjectBase;

namespace SyteTor.PelviRo
{
	/// <summary>
	/// Makes the setup project of the solution open in Visual Studio: the setup folder and, in
	/// it, the settings file &lt;solution name&gt;.iap_xml with one entry per project output and
	/// its dependencies.
	/// </summary>
	public class SetupProject
	{
		private DTE m_DTE;
		private string m_SetupProjectLocation;
		/// <summary>
		/// The caller's writer, or null for no log. It is written to, never closed here.
		/// </summary>
		private StreamWriter m_Log;

		public SetupProject(DTE dte, string setupProjectLocation, StreamWriter log)
		{
			m_DTE = dte;
			m_SetupProjectLocation = setupProjectLocation;
			m_Log = log;
		}

		public static bool IsNullOrEmpty(string value)
		{
			return value == null || value.Length == 0;
		}

		/// <summary>
		/// The SyteTor install folder, which holds the Dialogs folder and the program, from the
		/// SYTETOR_LOCATION environment variable; empty when it is not set.
		/// </summary>
		public static string SyteTorLocation
		{
			get { return Environment.GetEnvironmentVariable("SYTETOR_LOCATION") ?? string.Empty; }
		}

		/// <summary>
		/// &lt;setup folder&gt;\&lt;solution name&gt;.iap_xml.
		/// </summary>
		public string SettingsFile
		{
			get { return Path.Combine(m_SetupProjectLocation, Path.GetFileNameWithoutExtension(m_DTE.Solution.FullName) + ".iap_xml"); }
		}

		/// <summary>
		/// The settings of the settings file, if there is one, over the outputs and dependencies
		/// of the solution's projects.
		/// </summary>
		public SetupProperty LoadSettings()
		{
			List<VSOutputFile> outputFiles = new List<VSOutputFile>();
			List<VSOutputFile> dependencies = new List<VSOutputFile>();
			foreach (Project project in m_DTE.Solution.Projects)
			{
				Log("Reading project " + project.Name);
				VSProjectBase projectBase = new VSProjectBase(project);
				outputFiles.Add(projectBase.GetProjectOutputFile());
				dependencies.AddRange(projectBase.GetDependencies());
			}
			return new SetupProperty(m_SetupProjectLocation, SyteTorLocation, SettingsFile, outputFiles.AsReadOnly(), dependencies.AsReadOnly());
		}

		/// <summary>
		/// Writes the settings file from the solution's projects. An existing settings file is
		/// read first, so its settings are kept. showProperties opens the Setup Properties dialog
		/// over the new settings; the batch conversion passes false and shows nothing.
		/// </summary>
		public void CreateSetupProject(bool showProperties)
		{
			Log("Creating setup folder " + m_SetupProjectLocation);
			Directory.CreateDirectory(m_SetupProjectLocation);
			SetupProperty property = LoadSettings();
			Log("Writing settings file " + SettingsFile);
			property.SaveData();

			if (showProperties)
			{
				Log("Opening Setup Properties");
				using (SetupProperties dialog = new SetupProperties(property))
				{
					dialog.ShowDialog();
				}
			}
		}

		private void Log(string line)
		{
			if (m_Log != null)
			{
				m_Log.WriteLine(line);
			}
		}
	}
}
