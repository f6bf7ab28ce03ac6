namespace SyteTor.ObleLio
{
    /// <summary>
    /// Kind of a project's output. Dependencies keep EpotNone.
    /// </summary>
    public enum EProjectOutputType
    {
        EpotNone,
        EpotWINEXE,
        EpotEXE,
        EpotDLL
    }

    /// <summary>
    /// Ascending, so that VSProjectBase can keep the highest version with "&lt;".
    /// </summary>
    public enum EFramework
    {
        EdngVerNone,
        EdnfVer10,
        EdnfVer11,
        EdnfVer20,
        EdnfVer30,
        EdnfVer35,
        EdnfVer40,
        EdnfVer45,
        EdnfVer451,
        EdnfVer452,
        EdnfVer453
    }

    /// <summary>
    /// The settings file stores these enums as integers, so members keep their order.
    /// </summary>
    public enum eLanguage
    {
        english,
        arabic,
        basque,
        catalan,
        chineseprc,
        chinesetaiwan,
        croatian,
        czech,
        danish,
        dutch,
        estonian,
        finnish,
        french,
        german,
        greek,
        hebrew,
        hungarian,
        italian,
        japanese,
        korean,
        latvian,
        lithuanian,
        norwegian,
        polish,
        portugesebrazil,
        portugeseportugal,
        romanian,
        slovak,
        slovenian
    }

    public enum eTheme
    {
        eAlpha,
        eAttractive,
        eBejeweled,
        eBluewave,
        eClassic,
        eEmerald,
        eModern,
        eOfficial,
        eOrangehue,
        ePlain,
        eSwoosh,
        eTitanium,
        eWebDeployment,
        eWindowsInstaller
    }

    public enum eOutputFolder
    {
        eProjectFolder,
        eCustomFolder
    }

    /// <summary>
    /// What a build makes, as the Build page offers it.
    /// </summary>
    public enum eBuild
    {
        eSetupExe,
        eWebDeployment,
        eWindowsInstaller
    }

    /// <summary>
    /// Compression of the built setup, as the Compression page offers it.
    /// </summary>
    public enum ECompressionStrength
    {
        EcsNormal,
        EcsNone,
        EcsFast,
        EcsBest,
        EcsBest2
    }

    /// <summary>
    /// Tags of the Setup Properties tree, one per page.
    /// </summary>
    public enum eOptions
    {
        projectNode,
        SummaryNode,
        AddRemoveNode,
        CompilerVariableNode,
        Themes,
        CodeGen,
        Files,
        Assemblies,
        BuildNode,
        AuthenticateNode,
        CompressionNode,
        OutputNode
    }
}
