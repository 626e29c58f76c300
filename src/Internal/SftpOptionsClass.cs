using System;
using System.Runtime.InteropServices;
using CrystalDecisions.Enterprise;
using CrystalDecisions.Enterprise.Internal;


namespace CrystalDecisions.Enterprise.Dest.Internal
{
    [ComImport, ClassInterface(ClassInterfaceType.None), 
        Guid("B1744C3E-65CF-4AD3-A006-2EA2F8CD9235")]
    public class SftpOptionsClass : ISSftpOptions, SftpOptions
    {
        /// <summary>
        /// Flags 0x41 mark this member restricted and hidden from scripting clients, and the locale
        /// is passed as an unsigned 32-bit value.
        /// </summary>
        [TypeLibFunc((short)0x41), DispId(0x6b)]
        public extern virtual void Initialize(
            [MarshalAs(UnmanagedType.Interface), In]
            Properties pProps, 
            [In]
            uint lLocale);

        [DispId(0x6d)]
        public extern virtual bool isPasswordNotEmpty();

        [DispId(0x6e)]
        public extern virtual void ClearServerInfo();
    }
}
