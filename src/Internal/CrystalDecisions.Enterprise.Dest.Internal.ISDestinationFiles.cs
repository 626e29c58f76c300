/*
 * Imports the COM interface for the destination file list, which SftpDestFiles wraps. The
 * restricted Next, Reset, Skip and Clone methods come first, then the enumerator, indexer, Count,
 * Add and Delete. SftpDestFiles here is an alias interface with the same GUID, and Clone returns
 * it.
 */
namespace CrystalDecisions.Enterprise.Dest.Internal
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("2D9D8922-09DD-439C-982D-16D84D32C27B"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public partial interface ISDestinationFiles : IEnumerable
    {
        /// <summary>
        /// In a ComImport interface the declaration order is the vtable order. These restricted
        /// methods must stay ahead of the others, and no member may be moved or inserted.
        /// </summary>
        [DispId(0x60020000), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        void Next([In] int NumRequested, [MarshalAs(UnmanagedType.BStr)] out string FileName, out int NumReturned);
        [DispId(0x60020001), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        void Reset();
        [DispId(0x60020002), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        void Skip([In] int NumFiles);
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(0x60020003), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        SftpDestFiles Clone();
        /// <summary>
        /// DispId -4 is the standard new-enum ID. The custom marshaler turns the returned COM
        /// enumerator into a .NET IEnumerator, which the wrapper's GetEnumerator passes on.
        /// </summary>
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4)]
        new IEnumerator GetEnumerator();
        /// <summary>
        /// The index is a VARIANT: a 1-based position or a file name.
        /// </summary>
        [DispId(0x60020005)]
        string this[[MarshalAs(UnmanagedType.Struct), In] object index]
        {
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        [DispId(0x60020006)]
        int Count
        {
            get;
        }
        [DispId(0x60020007)]
        void Add([MarshalAs(UnmanagedType.BStr), In] string FileName);
        [DispId(0x60020008)]
        void Delete([MarshalAs(UnmanagedType.Struct), In] object FileToDelete);
    }

    /// <summary>
    /// Shares the GUID of ISDestinationFiles, so a cast to it asks the COM object for the same
    /// interface. The wrapper's COM_CLASS returns this type.
    /// </summary>
    [ComImport, Guid("2D9D8922-09DD-439C-982D-16D84D32C27B")]
    public interface SftpDestFiles : ISDestinationFiles
    {
    }
}
