/*
 * Imports the dual COM interface for SFTP destination settings, which SftpOptions wraps. String
 * properties travel as BSTRs in both directions and Port as a plain int. DestinationFiles returns
 * the raw COM file list, which the wrapper turns into SftpDestFiles. The DispIds run 0x65 to 110
 * in declaration order, which is also the vtable order, so members must not be reordered.
 */
namespace CrystalDecisions.Enterprise.Dest.Internal
{
    using CrystalDecisions.Enterprise.Internal;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("9D447FC6-D699-43DD-A2F2-B3B7F7B87404"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public partial interface ISSftpOptions
    {
        [DispId(0x65)]
        string ServerName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        [DispId(0x66)]
        int Port
        {
            get;
            set;
        }
        [DispId(0x67)]
        string UserName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        [DispId(0x68)]
        string Password
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        [DispId(0x69)]
        string Account
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        [DispId(0x6a)]
        string Fingerprint
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }
        /// <summary>
        /// Restricted, hidden, and not exposed by SftpOptions. It takes a Properties collection and
        /// a locale as an unsigned int.
        /// </summary>
        [DispId(0x6b), TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden)]
        void Initialize([MarshalAs(UnmanagedType.Interface), In] CrystalDecisions.Enterprise.Internal.Properties pProps, [In] uint lLocale);
        [DispId(0x6c)]
        ISDestinationFiles DestinationFiles
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        [DispId(0x6d)]
        bool isPasswordNotEmpty();
        [DispId(110)]
        void ClearServerInfo();
    }

    /// <summary>
    /// Same GUID as ISSftpOptions, so a cast to it queries the same interface.
    /// SftpOptions.COM_CLASS uses it.
    /// </summary>
    [ComImport, Guid("9D447FC6-D699-43DD-A2F2-B3B7F7B87404")]
    public interface SftpOptions : ISSftpOptions
    {
    }
}
