// Part of the plain stand-in for the Visual Studio host (see StandInDTE.cs): a project's
// references, each with the Path of the file it names.
using System;
using System.Collections.Generic;

namespace VisualStudioStandIn
{
    public class StandInVSProject : VSLangProj80.VSProject2
    {
        private VSLangProj.References m_References;

        public StandInVSProject(VSLangProj.References references)
        {
            m_References = references;
        }

        public VSLangProj.References References
        {
            get { return m_References; }
        }

        /// <summary>
        /// Apart from References, every VSProject2 and VSProject member throws
        /// NotImplementedException in this stub. In Visual Studio they return the build manager,
        /// the owning project, the imports, the events and the rest.
        /// </summary>
        VSLangProj.BuildManager VSLangProj80.VSProject2.BuildManager { get { throw new NotImplementedException(); } }
        EnvDTE.DTE VSLangProj80.VSProject2.DTE { get { throw new NotImplementedException(); } }
        EnvDTE.Project VSLangProj80.VSProject2.Project { get { throw new NotImplementedException(); } }
        EnvDTE.ProjectItem VSLangProj80.VSProject2.WebReferencesFolder { get { throw new NotImplementedException(); } }
        string VSLangProj80.VSProject2.TemplatePath { get { throw new NotImplementedException(); } }
        bool VSLangProj80.VSProject2.WorkOffline { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        VSLangProj.Imports VSLangProj80.VSProject2.Imports { get { throw new NotImplementedException(); } }
        VSLangProj.VSProjectEvents VSLangProj80.VSProject2.Events { get { throw new NotImplementedException(); } }
        object VSLangProj80.VSProject2.PublishManager { get { throw new NotImplementedException(); } }
        VSLangProj80.VSProjectEvents2 VSLangProj80.VSProject2.Events2 { get { throw new NotImplementedException(); } }
        EnvDTE.ProjectItem VSLangProj80.VSProject2.CreateWebReferencesFolder() { throw new NotImplementedException(); }
        EnvDTE.ProjectItem VSLangProj80.VSProject2.AddWebReference(string bstrUrl) { throw new NotImplementedException(); }
        void VSLangProj80.VSProject2.Refresh() { throw new NotImplementedException(); }
        void VSLangProj80.VSProject2.CopyProject(string bstrDestFolder, string bstrDestUNCPath, VSLangProj.prjCopyProjectOption copyProjectOption, string bstrUsername, string bstrPassword) { throw new NotImplementedException(); }
        void VSLangProj80.VSProject2.Exec(VSLangProj.prjExecCommand command, int bSuppressUI, object varIn, out object pVarOut) { throw new NotImplementedException(); }
        void VSLangProj80.VSProject2.GenerateKeyPairFiles(string strPublicPrivateFile, string strPublicOnlyFile) { throw new NotImplementedException(); }
        string VSLangProj80.VSProject2.GetUniqueFilename(object pDispatch, string bstrRoot, string bstrDesiredExt) { throw new NotImplementedException(); }
        VSLangProj.BuildManager VSLangProj.VSProject.BuildManager { get { throw new NotImplementedException(); } }
        EnvDTE.DTE VSLangProj.VSProject.DTE { get { throw new NotImplementedException(); } }
        EnvDTE.Project VSLangProj.VSProject.Project { get { throw new NotImplementedException(); } }
        EnvDTE.ProjectItem VSLangProj.VSProject.WebReferencesFolder { get { throw new NotImplementedException(); } }
        string VSLangProj.VSProject.TemplatePath { get { throw new NotImplementedException(); } }
        bool VSLangProj.VSProject.WorkOffline { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        VSLangProj.Imports VSLangProj.VSProject.Imports { get { throw new NotImplementedException(); } }
        VSLangProj.VSProjectEvents VSLangProj.VSProject.Events { get { throw new NotImplementedException(); } }
        EnvDTE.ProjectItem VSLangProj.VSProject.CreateWebReferencesFolder() { throw new NotImplementedException(); }
        EnvDTE.ProjectItem VSLangProj.VSProject.AddWebReference(string bstrUrl) { throw new NotImplementedException(); }
        void VSLangProj.VSProject.Refresh() { throw new NotImplementedException(); }
        void VSLangProj.VSProject.CopyProject(string bstrDestFolder, string bstrDestUNCPath, VSLangProj.prjCopyProjectOption copyProjectOption, string bstrUsername, string bstrPassword) { throw new NotImplementedException(); }
        void VSLangProj.VSProject.Exec(VSLangProj.prjExecCommand command, int bSuppressUI, object varIn, out object pVarOut) { throw new NotImplementedException(); }
        void VSLangProj.VSProject.GenerateKeyPairFiles(string strPublicPrivateFile, string strPublicOnlyFile) { throw new NotImplementedException(); }
        string VSLangProj.VSProject.GetUniqueFilename(object pDispatch, string bstrRoot, string bstrDesiredExt) { throw new NotImplementedException(); }
    }

    public class StandInReferences : VSLangProj.References
    {
        private List<VSLangProj.Reference> m_References;

        public StandInReferences(List<VSLangProj.Reference> references)
        {
            m_References = references;
        }

        public System.Collections.IEnumerator GetEnumerator()
        {
            return m_References.GetEnumerator();
        }

        EnvDTE.DTE VSLangProj.References.DTE { get { throw new NotImplementedException(); } }
        object VSLangProj.References.Parent { get { throw new NotImplementedException(); } }
        EnvDTE.Project VSLangProj.References.ContainingProject { get { throw new NotImplementedException(); } }
        /// <summary>
        /// Count, Item and Find throw in this stub, unlike Visual Studio, so the references can be
        /// reached only by enumerating them.
        /// </summary>
        int VSLangProj.References.Count { get { throw new NotImplementedException(); } }
        VSLangProj.Reference VSLangProj.References.Item(object index) { throw new NotImplementedException(); }
        VSLangProj.Reference VSLangProj.References.Find(string bstrIdentity) { throw new NotImplementedException(); }
        VSLangProj.Reference VSLangProj.References.Add(string bstrPath) { throw new NotImplementedException(); }
        VSLangProj.Reference VSLangProj.References.AddActiveX(string bstrTypeLibGuid, int lMajorVer, int lMinorVer, int lLocaleId, string bstrWrapperTool) { throw new NotImplementedException(); }
        VSLangProj.Reference VSLangProj.References.AddProject(EnvDTE.Project pProject) { throw new NotImplementedException(); }
    }

    public class StandInReference : VSLangProj.Reference
    {
        private string m_Path;

        public StandInReference(string path)
        {
            m_Path = path;
        }

        public string Path
        {
            get { return m_Path; }
        }

        EnvDTE.DTE VSLangProj.Reference.DTE { get { throw new NotImplementedException(); } }
        VSLangProj.References VSLangProj.Reference.Collection { get { throw new NotImplementedException(); } }
        EnvDTE.Project VSLangProj.Reference.ContainingProject { get { throw new NotImplementedException(); } }
        /// <summary>
        /// Only Path answers in this stub. Name, Identity, Version, Type, CopyLocal and the rest
        /// throw, where Visual Studio gives them for the referenced assembly or project.
        /// </summary>
        string VSLangProj.Reference.Name { get { throw new NotImplementedException(); } }
        VSLangProj.prjReferenceType VSLangProj.Reference.Type { get { throw new NotImplementedException(); } }
        string VSLangProj.Reference.Identity { get { throw new NotImplementedException(); } }
        string VSLangProj.Reference.Description { get { throw new NotImplementedException(); } }
        string VSLangProj.Reference.Culture { get { throw new NotImplementedException(); } }
        int VSLangProj.Reference.MajorVersion { get { throw new NotImplementedException(); } }
        int VSLangProj.Reference.MinorVersion { get { throw new NotImplementedException(); } }
        int VSLangProj.Reference.RevisionNumber { get { throw new NotImplementedException(); } }
        int VSLangProj.Reference.BuildNumber { get { throw new NotImplementedException(); } }
        bool VSLangProj.Reference.StrongName { get { throw new NotImplementedException(); } }
        EnvDTE.Project VSLangProj.Reference.SourceProject { get { throw new NotImplementedException(); } }
        bool VSLangProj.Reference.CopyLocal { get { throw new NotImplementedException(); } set { throw new NotImplementedException(); } }
        object VSLangProj.Reference.ExtenderNames { get { throw new NotImplementedException(); } }
        string VSLangProj.Reference.ExtenderCATID { get { throw new NotImplementedException(); } }
        string VSLangProj.Reference.PublicKeyToken { get { throw new NotImplementedException(); } }
        string VSLangProj.Reference.Version { get { throw new NotImplementedException(); } }
        void VSLangProj.Reference.Remove() { throw new NotImplementedException(); }
        object VSLangProj.Reference.get_Extender(string ExtenderName) { throw new NotImplementedException(); }
    }
}
