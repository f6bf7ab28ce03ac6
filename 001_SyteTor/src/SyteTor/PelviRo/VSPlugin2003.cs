/*
 * Opens a Visual Studio 2003 solution in a newly started instance of that IDE through COM and
 * hands its automation object to SetupProject to build a setup project, logging each step to a
 * text file. The message filter is registered before the first call into the IDE and revoked
 * afterwards. The finally block closes the solution, quits the IDE and closes the log whatever
 * happened. When the solution file does not exist, nothing is done and no log is written.
 */
using System;
using System.IO;

using EnvDTE;

namespace SyteTor.PelviRo
{
	/// <summary>
	/// Converts a Visual Studio 2003 solution into a setup project and
	/// writes a log of the conversion.
	/// </summary>
	public class VSPlugin2003 : IIAVSPlugin2003
	{
		FileStream logFile = null;
		StreamWriter logFileWriter = null;

		#region IIAVSPlugin2003 Members

		public void ConvertVSProjectIntoIAProject(string solutionName, string setupProjectLocation)
		{
			EnvDTE.Solution solution = null;
			try
			{
				if (File.Exists(solutionName))
				{
					string solutionLocation = Path.GetDirectoryName(solutionName);
					string solutionOnlyName = Path.GetFileNameWithoutExtension(solutionName);
					
					//check if the setupProjectLocation already exists, if NOT
					//create that directory
					string validSetupProjectLocation = string.Empty;

					// The log goes in the setup folder only if that folder already exists or can
					// be created; a failed creation is swallowed and the solution's own folder is
					// used instead.
					if (!SetupProject.IsNullOrEmpty(setupProjectLocation))
					{
						if (!Directory.Exists(setupProjectLocation))
						{
							try
							{
								Directory.CreateDirectory(setupProjectLocation);
								validSetupProjectLocation = setupProjectLocation;
							}
							catch
							{
							}
						}
						else
							validSetupProjectLocation = setupProjectLocation;
					}

                    string solutionConvLogFile = string.Empty;
					if (SetupProject.IsNullOrEmpty(validSetupProjectLocation))
					{
                        // For example, C:\src\App.sln with no usable setup folder logs to
                        // C:\src\App.log; FileMode.Create replaces any existing log.
                        solutionConvLogFile = Path.Combine(solutionLocation, solutionOnlyName + ".log");
					}
					else
					{
                        solutionConvLogFile = Path.Combine(validSetupProjectLocation, solutionOnlyName + ".log");
					}
					logFile = new FileStream(solutionConvLogFile, FileMode.Create);
					logFileWriter = new StreamWriter(logFile); 

					logFileWriter.WriteLine("Solution File:" + solutionName);
					logFileWriter.WriteLine("Output Folder:" + setupProjectLocation);

					logFileWriter.WriteLine("Creating ProgID VisualStudio.Solution.7.1");
					Type comType = Type.GetTypeFromProgID("VisualStudio.Solution.7.1");
					logFileWriter.WriteLine("Creating Instance of Visual Studio 2003");
					object comObj = Activator.CreateInstance(comType, false);
					
					logFileWriter.WriteLine("Registering Message Filter");
					MessageFilter.Register();
					
					solution = (EnvDTE.Solution) comObj;
					logFileWriter.WriteLine("Opening Solution File");
					solution.Open(solutionName);

					logFileWriter.WriteLine("Creating SetupProject Object");
					// The requested location is passed on as given, not the checked one used for
					// the log.
					SetupProject sp = new SetupProject(solution.DTE, setupProjectLocation, logFileWriter);
					sp.CreateSetupProject(false);
					logFileWriter.WriteLine("Finished CreateSetupProject");
				}
			}
			catch(Exception ex)
			{
				// Errors from the conversion are only written to the log, when it is open, and are
				// not rethrown.
				if (logFileWriter != null)
					logFileWriter.WriteLine(ex.Message);
			}
			finally
			{
				if (logFileWriter != null)
					logFileWriter.WriteLine("Revoking Message Filter");
				MessageFilter.Revoke();

				if (logFileWriter != null)
					logFileWriter.WriteLine("Closing Solution");

				// The solution is closed and the instance of Visual Studio 2003 that was started
				// for it is told to quit, whether the conversion worked or not.
				try
				{
					if (solution != null)
					{
						DTE dte = solution.DTE;
						// Passing false closes the solution without saving it first.
						solution.Close(false);
						dte.Quit();
					}
				}
				catch(Exception ex)
				{
					if (logFileWriter != null)
						logFileWriter.WriteLine(ex.Message);
				}

				// The writer is closed before its stream so that buffered log text is flushed
				// first.
				if (logFileWriter != null)
					logFileWriter.Close();

				if (logFile != null)
					logFile.Close();
			}
		}

		#endregion
	}
}
