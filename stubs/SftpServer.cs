// Stand-in for the report server's SFTP destination plugin objects, which can't be had here.
// Each object is a COM object laid out in unmanaged memory: a pointer to a vtable of function
// pointers made from delegates (IUnknown, IDispatch, then the interface's members in declaration
// order), so that a caller gets a real RCW of it. Its creator sets and reads its values through
// plain members. The slots that the library never calls answer E_NOTIMPL.
namespace SftpServer
{
    using CrystalDecisions.Enterprise;
    using CrystalDecisions.Enterprise.Internal;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Threading;

    public abstract class ServerObject
    {
        protected const int S_OK = 0;
        protected const int E_NOTIMPL = unchecked((int)0x80004001);
        protected const int E_NOINTERFACE = unchecked((int)0x80004002);
        protected const int E_INVALIDARG = unchecked((int)0x80070057);
        private static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
        private const int FirstMemberSlot = 7;

        // Native code calls these delegates through their function pointers, so they must live as
        // long as the objects do.
        private static readonly List<Delegate> KeptAlive = new List<Delegate>();

        protected delegate int Method(IntPtr self);
        protected delegate int QueryInterfaceMethod(IntPtr self, ref Guid iid, out IntPtr result);
        protected delegate int GetString(IntPtr self, [MarshalAs(UnmanagedType.BStr)] out string value);
        protected delegate int SetString(IntPtr self, [MarshalAs(UnmanagedType.BStr)] string value);
        protected delegate int GetInt(IntPtr self, out int value);
        protected delegate int SetInt(IntPtr self, int value);
        protected delegate int GetBool(IntPtr self, [MarshalAs(UnmanagedType.VariantBool)] out bool value);
        protected delegate int GetInterface(IntPtr self, out IntPtr value);

        private readonly IntPtr m_Vtable;
        // The object itself: a pointer to its vtable.
        private readonly IntPtr m_Pointer;
        private readonly Guid[] m_Iids;
        // The creator's own reference, never released: the object lives as long as the process.
        private int m_RefCount = 1;

        protected ServerObject(int memberCount, params Guid[] iids)
        {
            m_Iids = iids;
            m_Vtable = Marshal.AllocHGlobal((FirstMemberSlot + memberCount) * IntPtr.Size);
            m_Pointer = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(m_Pointer, m_Vtable);
            SetSlot(0, new QueryInterfaceMethod(QueryInterface));
            SetSlot(1, new Method(self => Interlocked.Increment(ref m_RefCount)));
            SetSlot(2, new Method(self => Interlocked.Decrement(ref m_RefCount)));
            Method notImplemented = self => E_NOTIMPL;
            for (int slot = 3; slot < FirstMemberSlot + memberCount; slot++)
                SetSlot(slot, notImplemented);
        }

        /// <summary>
        /// Puts a member into the vtable; slot 0 is the interface's first member.
        /// </summary>
        protected void Implement(int slot, Delegate member)
        {
            SetSlot(FirstMemberSlot + slot, member);
        }

        private void SetSlot(int slot, Delegate member)
        {
            lock (KeptAlive)
                KeptAlive.Add(member);
            Marshal.WriteIntPtr(m_Vtable, slot * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(member));
        }

        /// <summary>
        /// The pointer as an interface result: the receiver owns the reference added here.
        /// </summary>
        protected static IntPtr HandOut(ServerObject value)
        {
            if (value == null)
                return IntPtr.Zero;
            Interlocked.Increment(ref value.m_RefCount);
            return value.m_Pointer;
        }

        /// <summary>
        /// A runtime callable wrapper of the object, as the server hands it to a caller.
        /// </summary>
        protected object ToComObject()
        {
            return Marshal.GetObjectForIUnknown(m_Pointer);
        }

        private int QueryInterface(IntPtr self, ref Guid iid, out IntPtr result)
        {
            if (iid == IID_IUnknown || Array.IndexOf(m_Iids, iid) >= 0)
            {
                result = HandOut(this);
                return S_OK;
            }
            result = IntPtr.Zero;
            return E_NOINTERFACE;
        }
    }

    /// <summary>
    /// A destination plugin of a kind other than SFTP: it answers ISDestinationPlugin alone.
    /// </summary>
    public class ServerPlugin : ServerObject
    {
        public ServerPlugin() : base(0, typeof(ISDestinationPlugin).GUID)
        {
        }

        protected ServerPlugin(int memberCount, Guid iid) : base(memberCount, typeof(ISDestinationPlugin).GUID, iid)
        {
        }

        public PluginInterface ToPluginInterface()
        {
            return new PluginInterface(ToComObject());
        }
    }

    /// <summary>
    /// The SFTP destination plugin: ISSftp's members that the library calls.
    /// </summary>
    public class SftpPlugin : ServerPlugin
    {
        private delegate int GetText(IntPtr self, int value, [MarshalAs(UnmanagedType.BStr)] out string text);
        private delegate int GetTextEx(IntPtr self, int value, [MarshalAs(UnmanagedType.VariantBool)] bool fallBack, [MarshalAs(UnmanagedType.BStr)] out string text);
        private delegate int GetLocaleFiles(IntPtr self, [MarshalAs(UnmanagedType.BStr)] string locale, int options, out IntPtr files);
        private delegate int GetFiles(IntPtr self, int options, out IntPtr files);

        public SftpPlugin() : base(25, new Guid("4A811F2B-DA3A-429F-8218-DCFA06E8513D"))
        {
            Implement(15, new GetText((IntPtr self, int flags, out string text) => { text = Text(Deltas, flags, false); return S_OK; }));
            Implement(17, new GetText((IntPtr self, int locale, out string text) => { text = Text(Titles, locale, false); return S_OK; }));
            Implement(18, new GetTextEx((IntPtr self, int locale, bool fallBack, out string text) => { text = Text(Titles, locale, fallBack); return S_OK; }));
            Implement(19, new GetText((IntPtr self, int locale, out string text) => { text = Text(Descriptions, locale, false); return S_OK; }));
            Implement(20, new GetTextEx((IntPtr self, int locale, bool fallBack, out string text) => { text = Text(Descriptions, locale, fallBack); return S_OK; }));
            Implement(21, new GetLocaleFiles((IntPtr self, string locale, int options, out IntPtr files) =>
            {
                FileCollection found = null;
                if (locale != null)
                    Files.TryGetValue(locale, out found);
                files = HandOut(found);
                return S_OK;
            }));
            Implement(22, new GetFiles((IntPtr self, int options, out IntPtr files) => { files = HandOut(SourceFiles); return S_OK; }));
        }

        /// <summary>
        /// Titles by locale id.
        /// </summary>
        public Dictionary<int, string> Titles { get; } = new Dictionary<int, string>();

        /// <summary>
        /// Descriptions by locale id.
        /// </summary>
        public Dictionary<int, string> Descriptions { get; } = new Dictionary<int, string>();

        /// <summary>
        /// The locale whose text the Ex forms fall back to.
        /// </summary>
        public int DefaultLocale { get; set; }

        /// <summary>
        /// Delta texts by delta flags.
        /// </summary>
        public Dictionary<int, string> Deltas { get; } = new Dictionary<int, string>();

        /// <summary>
        /// Files collections by locale name.
        /// </summary>
        public Dictionary<string, FileCollection> Files { get; } = new Dictionary<string, FileCollection>();

        public FileCollection SourceFiles { get; set; }

        private string Text(Dictionary<int, string> texts, int key, bool fallBack)
        {
            string text;
            if (texts.TryGetValue(key, out text) && !string.IsNullOrEmpty(text))
                return text;
            if (fallBack && texts.TryGetValue(DefaultLocale, out text))
                return text;
            return "";
        }
    }

    /// <summary>
    /// The SFTP options: ISSftpOptions' members that the library calls.
    /// </summary>
    public class SftpPluginOptions : ServerObject
    {
        public SftpPluginOptions() : base(16, new Guid("9D447FC6-D699-43DD-A2F2-B3B7F7B87404"))
        {
            StringProperty(0, () => ServerName, value => ServerName = value);
            Implement(2, new GetInt((IntPtr self, out int value) => { value = Port; return S_OK; }));
            Implement(3, new SetInt((self, value) => { Port = value; return S_OK; }));
            StringProperty(4, () => UserName, value => UserName = value);
            StringProperty(6, () => Password, value => Password = value);
            StringProperty(8, () => Account, value => Account = value);
            StringProperty(10, () => Fingerprint, value => Fingerprint = value);
            Implement(13, new GetInterface((IntPtr self, out IntPtr value) => { value = HandOut(DestinationFiles); return S_OK; }));
            Implement(14, new GetBool((IntPtr self, out bool value) => { value = !string.IsNullOrEmpty(Password); return S_OK; }));
            Implement(15, new Method(self =>
            {
                ServerName = UserName = Password = Account = Fingerprint = "";
                Port = 0;
                return S_OK;
            }));
        }

        public string ServerName { get; set; } = "";
        public int Port { get; set; }
        public string UserName { get; set; } = "";
        public string Password { get; set; } = "";
        public string Account { get; set; } = "";
        public string Fingerprint { get; set; } = "";
        public DestinationFileList DestinationFiles { get; } = new DestinationFileList();

        public DestinationOptions ToDestinationOptions()
        {
            return new DestinationOptions(ToComObject());
        }

        private void StringProperty(int getSlot, Func<string> get, Action<string> set)
        {
            Implement(getSlot, new GetString((IntPtr self, out string value) => { value = get(); return S_OK; }));
            Implement(getSlot + 1, new SetString((self, value) => { set(value); return S_OK; }));
        }
    }

    /// <summary>
    /// The list of destination files: ISDestinationFiles' members that the library calls. An index
    /// is a 1-based position or a file name.
    /// </summary>
    public class DestinationFileList : ServerObject
    {
        private delegate int GetItem(IntPtr self, [MarshalAs(UnmanagedType.Struct)] object index, [MarshalAs(UnmanagedType.BStr)] out string fileName);
        private delegate int SetItem(IntPtr self, [MarshalAs(UnmanagedType.Struct)] object index);

        public DestinationFileList() : base(9, new Guid("2D9D8922-09DD-439C-982D-16D84D32C27B"))
        {
            Implement(5, new GetItem((IntPtr self, object index, out string fileName) =>
            {
                int position = Find(index);
                fileName = position < 0 ? null : Names[position];
                return position < 0 ? E_INVALIDARG : S_OK;
            }));
            Implement(6, new GetInt((IntPtr self, out int value) => { value = Names.Count; return S_OK; }));
            Implement(7, new SetString((self, fileName) => { Names.Add(fileName); return S_OK; }));
            Implement(8, new SetItem((self, index) =>
            {
                int position = Find(index);
                if (position < 0)
                    return E_INVALIDARG;
                Names.RemoveAt(position);
                return S_OK;
            }));
        }

        public List<string> Names { get; } = new List<string>();

        private int Find(object index)
        {
            if (index is string fileName)
                return Names.IndexOf(fileName);
            if (index is int position && position >= 1 && position <= Names.Count)
                return position - 1;
            return -1;
        }
    }

    /// <summary>
    /// A files collection: it answers ISFiles, whose members the library never calls.
    /// </summary>
    public class FileCollection : ServerObject
    {
        public FileCollection() : base(0, typeof(ISFiles).GUID)
        {
        }
    }
}
