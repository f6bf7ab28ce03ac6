/*
 * Holds one setup file's identity and install options as plain data. Every property reads and
 * writes its backing field directly, with no check, conversion or change notice, so whatever a
 * caller assigns, null or empty included, is exactly what the next reader gets. A new instance
 * starts with null strings, a target of $TARGETDIR$, output type EpotNone and every option off.
 */
namespace SyteTor.ObleLio
{
    /// <summary>
    /// One file of the setup: a project's own output or one of its dependencies, with the install
    /// options that the Files and Assemblies pages edit and SetupProperty saves.
    /// </summary>
    public class VSOutputFile
    {
        private string m_OutputFile;
        private string m_OutputPath;
        private string m_Version;
        private string m_FullName;
        /// <summary>
        /// Never null: $TARGETDIR$ until set, and "GAC" for the global assembly cache.
        /// </summary>
        private string m_TargetLocation = "$TARGETDIR$";
        /// <summary>
        /// EpotNone is the kind that the enum's note gives dependencies, so a project's own output
        /// has to be given its kind explicitly or it reads like a dependency.
        /// </summary>
        private EProjectOutputType m_OutputFileType = EProjectOutputType.EpotNone;
        /// <summary>
        /// All six options start false, so a new file installs with none of these actions until a
        /// page turns them on.
        /// </summary>
        private bool m_RunProgram;
        private bool m_CreateShortcut;
        private bool m_UseInstallFile;
        private bool m_GenerateNativeImages;
        private bool m_RegisterAssembly;
        private bool m_RunInstallerClass;

        public string OutputFile
        {
            get { return m_OutputFile; }
            set { m_OutputFile = value; }
        }
        public string OutputPath
        {
            get { return m_OutputPath; }
            set { m_OutputPath = value; }
        }
        public string Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }
        public string FullName
        {
            get { return m_FullName; }
            set { m_FullName = value; }
        }
        public string TargetLocation
        {
            get { return m_TargetLocation; }
            set { m_TargetLocation = value; }
        }
        public EProjectOutputType OutputFileType
        {
            get { return m_OutputFileType; }
            set { m_OutputFileType = value; }
        }
        public bool RunProgram
        {
            get { return m_RunProgram; }
            set { m_RunProgram = value; }
        }
        public bool CreateShortcut
        {
            get { return m_CreateShortcut; }
            set { m_CreateShortcut = value; }
        }
        public bool UseInstallFile
        {
            get { return m_UseInstallFile; }
            set { m_UseInstallFile = value; }
        }
        public bool GenerateNativeImages
        {
            get { return m_GenerateNativeImages; }
            set { m_GenerateNativeImages = value; }
        }
        public bool RegisterAssembly
        {
            get { return m_RegisterAssembly; }
            set { m_RegisterAssembly = value; }
        }
        public bool RunInstallerClass
        {
            get { return m_RunInstallerClass; }
            set { m_RunInstallerClass = value; }
        }
    }
}
