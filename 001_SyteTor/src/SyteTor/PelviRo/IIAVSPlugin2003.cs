namespace SyteTor.PelviRo
{
	/// <summary>
	/// What SyteTor calls to turn a Visual Studio 2003 solution into a setup project.
	/// </summary>
	public interface IIAVSPlugin2003
	{
		void ConvertVSProjectIntoIAProject(string solutionName, string setupProjectLocation);
	}
}
