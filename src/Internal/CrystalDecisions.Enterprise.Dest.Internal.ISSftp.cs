/*
 * Imports the dual COM interface of the SFTP destination plugin object. It covers picture,
 * actions, property query, save, delete and lock calls, delta and serialization strings, localized
 * title and description, and file lists by locale. The Sftp wrapper calls only the localized text,
 * delta and file-list getters; the rest are reached through its COM_INTERFACE. Declaration order
 * sets the vtable layout and each DispId sets the late-bound ID, so both must match the COM type.
 */
namespace CrystalDecisions.Enterprise.Dest.Internal
{
    using CrystalDecisions.Enterprise.Internal;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("4A811F2B-DA3A-429F-8218-DCFA06E8513D"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ISSftp
    {
        /// <summary>
        /// SpecialName marks the get_ methods as property accessors that take arguments, which C#
        /// can only declare as methods. The default argument asks for picture state 0.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [SpecialName]
        [DispId(10)]
        object get_Picture([In] CePictureState RequestedPicture = 0);
        [DispId(11)]
        void DoAction([In] int WindowHandle, [In] int ActionId, [MarshalAs(UnmanagedType.Struct), In] object Argument);
        [DispId(13)]
        void QueryProperties([MarshalAs(UnmanagedType.Struct), In] object Properties);
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(0x11), SpecialName]
        object get_PluginInterface([MarshalAs(UnmanagedType.BStr), In, Optional] string InterfaceName);
        /// <summary>
        /// Restricted and hidden, so type-library browsers and scripting clients do not list it,
        /// but .NET code can still call it.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden), DispId(0x12)]
        void DoHTMLAction([In, MarshalAs(UnmanagedType.Interface)] IWASRequest Request, [In] int IID, [MarshalAs(UnmanagedType.BStr), In] string SubmitData);
        /// <summary>
        /// Takes an InfoObject, so it is a separate overload and does not replace object.Equals on
        /// the runtime wrapper.
        /// </summary>
        [DispId(0x13)]
        bool Equals([In, MarshalAs(UnmanagedType.Interface)] InfoObject pTargetObj);
        [DispId(0x1c)]
        void Save();
        [DispId(0x1d)]
        void DeleteNow();
        [DispId(0x23)]
        void ReleaseLock();
        [DispId(0x28)]
        void ApplyDelta([MarshalAs(UnmanagedType.BStr), In] string storedDelta);
        [DispId(0x2a)]
        void UnlockNow();
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x2b)]
        string Serialize();
        [DispId(0x2c)]
        void Deserialize([MarshalAs(UnmanagedType.BStr), In] string SerialString);
        /// <summary>
        /// The COM DATE value is marshaled into a .NET DateTime.
        /// </summary>
        [DispId(0x2d)]
        DateTime GetUpdateTimeStamp();
        [DispId(0x2e)]
        bool IsNew();
        /// <summary>
        /// Sftp.GetDeltaEx forwards to this accessor, passing the flags unchanged.
        /// </summary>
        [SpecialName, DispId(0x2f)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_DeltaEx([In] int nDeltaFlags);
        [DispId(0x30)]
        void ApplyDeltaEx([MarshalAs(UnmanagedType.BStr), In] string storedDelta, [In] int nDeltaFlags);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x31), SpecialName]
        string get_MLTitle([In] int lLocaleVal);
        [return: MarshalAs(UnmanagedType.BStr)]
        [SpecialName, DispId(50)]
        string get_MLTitleEx([In] int lLocaleVal, [In] bool bFallBack);
        [return: MarshalAs(UnmanagedType.BStr)]
        [SpecialName, DispId(0x34)]
        string get_MLDescription([In] int lLocaleVal);
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(0x35), SpecialName]
        string get_MLDescriptionEx([In] int lLocaleVal, [In] bool bFallBack);
        [return: MarshalAs(UnmanagedType.Interface)]
        [SpecialName, DispId(0x38)]
        CrystalDecisions.Enterprise.Internal.Files get_FilesEx([MarshalAs(UnmanagedType.BStr), In] string bstrLocale, [In] CeLocaleOptions locOptions);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x39), SpecialName]
        CrystalDecisions.Enterprise.Internal.Files get_SourceFiles([In] CeLocaleOptions locOptions);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x3b)]
        CrystalDecisions.Enterprise.Internal.Files RemoveFiles([MarshalAs(UnmanagedType.BStr), In] string Locale);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(60)]
        CrystalDecisions.Enterprise.Internal.Files RemoveSourceFiles();
    }

    /// <summary>
    /// Alias with the same GUID as ISSftp, so a cast to it queries the same interface. The
    /// wrapper's COM_CLASS casts to it.
    /// </summary>
    [ComImport, Guid("4A811F2B-DA3A-429F-8218-DCFA06E8513D")]
    public interface Sftp : ISSftp
    {
    }
}
