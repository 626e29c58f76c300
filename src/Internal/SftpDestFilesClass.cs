/*
 * Wraps a COM class, found by its GUID, that holds a list of file names. Every member is extern,
 * so the runtime passes each call on to the COM object. Callers can walk the list with the
 * restricted Next, Reset, Skip and Clone cursor calls, or with foreach through GetEnumerator. The
 * cursor keeps its position inside the COM object between calls.
 */
using System;
using System.Runtime.InteropServices;


namespace CrystalDecisions.Enterprise.Dest.Internal
{
    [ComImport, ClassInterface(ClassInterfaceType.None), 
        Guid("6798DC95-A484-4586-8CFB-904C70BA654E")]
    public class SftpDestFilesClass : ISDestinationFiles, SftpDestFiles, System.Collections.IEnumerable
    {
        /// <summary>
        /// FileName can carry only one name, so read NumReturned to learn how many names this call
        /// produced.
        /// </summary>
        [DispId(0x60020000), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        public extern virtual void Next([In] int NumRequested, [MarshalAs(UnmanagedType.BStr)] out string FileName, out int NumReturned);

        [DispId(0x60020001), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        public extern virtual void Reset();

        [DispId(0x60020002), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        public extern virtual void Skip([In] int NumFiles);

        [DispId(0x60020003), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.Interface)]
        public extern virtual SftpDestFiles Clone();

        [TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")] 
        public extern virtual System.Collections.IEnumerator GetEnumerator();

        [DispId(0x60020005)]
        public extern virtual string this[[MarshalAs(UnmanagedType.Struct), In] object index]
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(0x60020006)]
        public extern virtual int Count
        {
            get;
        }

        [DispId(0x60020007)]
        public extern virtual void Add([MarshalAs(UnmanagedType.BStr), In] string FileName);

        [DispId(0x60020008)]
        public extern virtual void Delete([MarshalAs(UnmanagedType.Struct), In] object FileToDelete);
    }
}
