/*
 * Wraps a COM class that holds connection settings: a server name, port, user name, password,
 * account and fingerprint, each stored as a BSTR or int property. Every member is extern, so each
 * get, set and call goes straight to the COM object. Initialize takes a Properties object and a
 * locale. DestinationFiles returns the file list as ISDestinationFiles, the interface
 * SftpDestFilesClass also implements.
 */
using System;
using System.Runtime.InteropServices;
using CrystalDecisions.Enterprise;
using CrystalDecisions.Enterprise.Internal;


namespace CrystalDecisions.Enterprise.Dest.Internal
{
    /// <summary>
    /// ClassInterfaceType.None adds no class interface, so members are reached only through
    /// ISSftpOptions and SftpOptions.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), 
        Guid("B1744C3E-65CF-4AD3-A006-2EA2F8CD9235")]
    public class SftpOptionsClass : ISSftpOptions, SftpOptions
    {
        [DispId(0x65)]
        public extern virtual string ServerName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// The port is a plain int with no check on the managed side, so any range limit is left to
        /// the COM object.
        /// </summary>
        [DispId(0x66)]
        public extern virtual int Port
        {
            get;
            set;
        }

        [DispId(0x67)]
        public extern virtual string UserName
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        [DispId(0x68)]
        public extern virtual string Password
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        [DispId(0x69)]
        public extern virtual string Account
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        [DispId(0x6a)]
        public extern virtual string Fingerprint
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [param: MarshalAs(UnmanagedType.BStr), In]
            set;
        }

        /// <summary>
        /// The flags mark this member restricted and hidden from scripting clients, and the locale
        /// is passed as an unsigned 32-bit value.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FRestricted | TypeLibFuncFlags.FHidden), DispId(0x6b)]
        public extern virtual void Initialize(
            [MarshalAs(UnmanagedType.Interface), In]
            Properties pProps, 
            [In]
            uint lLocale);

        /// <summary>
        /// There is no setter, so callers change the list through the returned object's Add and
        /// Delete instead of assigning a new list.
        /// </summary>
        [DispId(0x6c)]
        public extern virtual ISDestinationFiles DestinationFiles
        {
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// This is a separate COM call, so callers can test for a password without reading
        /// Password.
        /// </summary>
        [DispId(0x6d)]
        public extern virtual bool isPasswordNotEmpty();

        [DispId(0x6e)]
        public extern virtual void ClearServerInfo();
    }
}
