namespace Microsoft.VisualStudio.VCProjectEngine
{
    #region Using Directives

    using Microsoft.CSharp.RuntimeBinder;
    using System;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    #endregion

    #region Assembly microsoft.visualstudio.vcprojectengine, Version=12.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a

    /// <summary>This table displays the properties for a file in the project.</summary>
    [ComImport, 
        TypeIdentifier, 
        Guid("20324235-49B5-4426-8507-3626E4A31182")]
    public interface VCFile : VCProjectItem
    {
        /// <summary>Returns the name of the file.</summary>
        /// <returns>The name of the file.</returns>
        string Name { [DispId(0x193)] [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        /// <summary>Returns the directory and name of the file.</summary>
        /// <returns>The full path of the file.</returns>
        string FullPath { [DispId(0x191)] [return: MarshalAs(UnmanagedType.BStr)]
            get; }
    }

    /// <summary>Represents a Visual C++ project.</summary>
    [ComImport,
        TypeIdentifier,
        Guid("885C172E-5B7A-43B9-8AD0-697F48233772")]
    public interface VCProject : VCProjectItem
    {


        /// <summary>Retrieves the configuration settings for a specified project.</summary>
        /// <returns>An object. Call methods for accessing the configuration settings based on its IDispatch interface.</returns>
        object Configurations { [DispId(0x328)] [return: MarshalAs(UnmanagedType.IDispatch)]
            get; }

        /// <summary>Retrieves the files (for example, source code, resources, and HTML files) associated with the project.</summary>
        /// <returns>An Object. Call methods for accessing the files based on its IDispatch interface.</returns>
        object Files { [DispId(0x327)] [return: MarshalAs(UnmanagedType.IDispatch)]
            get; }

        /// <summary>Retrieves the active framework references associated with the project.</summary>
        /// <returns>An Object. Call methods that correspond to its IDispatch interface for accessing the folders. You can use either the <see cref="Microsoft.VisualStudio.VCProjectEngine.VCProject.VCReferences" /> property or the <see cref="Microsoft.VisualStudio.VCProjectEngine.VCProject.References" /> property in a project, but not both.</returns>
        object VCReferences { [DispId(0x343)] [return: MarshalAs(UnmanagedType.IDispatch)]
            get; }    // VS2008


        /// <summary>Retrieves the active assembly references associated with the project.</summary>
        /// <returns>An Object. Call methods that correspond to its IDispatch interface for accessing the folders. You can use either the <see cref="Microsoft.VisualStudio.VCProjectEngine.VCProject.References" /> property or the <see cref="Microsoft.VisualStudio.VCProjectEngine.VCProject.VCReferences" /> property in a project, but not both.</returns>
        object References { [DispId(0x350)] [return: MarshalAs(UnmanagedType.IDispatch)]
            get; }  // VS 2010

        // fix missing method
        [DispId(0x356)]
        void Version(out int major, out int minor);
    }

    /// <summary>
    /// A reference of a C++ project. The Guid must be the engine's interface id, because engine
    /// objects are cast to this type through COM by that id. TypeIdentifier lets other assemblies'
    /// definitions with the same Guid count as the same type. FullPath here has its own DispId,
    /// 0x7d5, which is separate from the 0x191 used by VCFile.FullPath.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("E303B117-E45B-41D7-97BE-C66F2E8386C5")]
    public interface VCReference : VCProjectItem
    {

        /// <summary>Absolute path of a reference.</summary>
        string FullPath { [DispId(0x7d5)] [return: MarshalAs(UnmanagedType.BStr)]
            get; }

    }

    /// <summary>
    /// Configuration settings for one project configuration. Unlike the other interfaces here, it
    /// does not derive from VCProjectItem. ConfigurationType, useOfMfc and useOfATL each use one
    /// DispId for both get and set, and the two ids have to stay equal. ConfigurationType returns
    /// the engine's own numbers, so the ConfigurationTypes values must not be renumbered. For
    /// example, typeStaticLibrary is 4 and typeGeneric is 10, so the values are not a dense
    /// sequence.
    /// </summary>
    [ComImport, TypeIdentifier, Guid("0168EA0D-6DB0-457E-BDDD-27FD7A3EDFBB")]
    public interface VCConfiguration
    {
        /// <summary>Returns the name of the executable or library</summary>
        string PrimaryOutput { [DispId(0x2d1)] [return: MarshalAs(UnmanagedType.BStr)]
            get; }

        /// <summary>
        /// Get/set the type of project or project item.
        /// </summary>
        ConfigurationTypes ConfigurationType { [DispId(0x2dc)]
            get; [DispId(0x2dc)] [param: In]
            set; }

        /// <summary>
        /// Get/set a value indicating whether an application, project item, or project configuration uses MFC.
        /// </summary>
        useOfMfc useOfMfc { [DispId(0x2e0)]
            get; [DispId(0x2e0)] [param: In]
            set; }

        /// <summary>Gets or sets the value indicating whether an  application project item or project configuration uses Active Template Library (ATL).</summary>
        /// <returns>Returns a <see cref="T:Microsoft.VisualStudio.VCProjectEngine.useOfATL" /> value: <see cref="F:Microsoft.VisualStudio.VCProjectEngine.useOfATL.useATLStatic" />, <see cref="F:Microsoft.VisualStudio.VCProjectEngine.useOfATL.useATLShared" />, or <see cref="F:Microsoft.VisualStudio.VCProjectEngine.useOfATL.useATLFalse" />.</returns>
        useOfATL useOfATL { [DispId(0x2e1)]
            get; [DispId(0x2e1)] [param: In]
            set; }

    }

    /// <summary>
    /// The engine's collection interface. DispId 0 marks Item as the default member for IDispatch
    /// clients, matching the DefaultMember attribute. Index is marshalled as a VARIANT, so the same
    /// call takes either a zero-based int position or a string name. For example, Item(0) and
    /// Item("Debug|Win32") both reach this method. Count reports how many items there are, so valid
    /// int positions run from 0 to Count - 1.
    /// </summary>
    [ComImport, 
        DefaultMember("Item"), 
        TypeIdentifier, Guid("CE4191C3-0F46-4F66-ACF2-BBFECE3B8B7B")]
    public interface IVCCollection : IEnumerable
    {
        /// <summary>Gets the object associated with the given item index.</summary>
        /// <param name="Index">A VARIANT value indicating the zero-based index (as type long) or name (as type string) of the specified collection item. If the collection is one where there are multiple item types, use the full name of the item.</param>
        /// <returns>The collection object.</returns>
        [return: MarshalAs(UnmanagedType.IDispatch)] [DispId(0)]
        object Item([MarshalAs(UnmanagedType.Struct)] object Index);

        /// <summary>Retrieves the count of objects in the collection.</summary>
        /// <returns>A long value showing the number of objects in the collection.</returns>
        int Count { [DispId(0x8fe)]
            get; }

    }


    /// <summary>Defines the target output file types that Visual C++ produces.</summary>
    [TypeIdentifier("0CD36BB6-D828-4DB9-91BF-AD493EE76B79", "Microsoft.VisualStudio.VCProjectEngine.ConfigurationTypes")]
    public enum ConfigurationTypes
    {
        /// <summary>.exe type project.</summary>
        typeApplication = 1,
        /// <summary>.dll type project.</summary>
        typeDynamicLibrary = 2,
        /// <summary>Generic project.</summary>
        typeGeneric = 10,
        /// <summary>.lib type project.</summary>
        typeStaticLibrary = 4,
        /// <summary>Type of project unknown.</summary>
        typeUnknown = 0
    }
    #endregion
}
