/*
 * Wraps the COM destination file list in a managed, enumerable, disposable class that implements
 * the public ISDestinationFiles. SftpOptions.DestinationFiles normally builds it from the raw COM
 * list. The indexer, Add, Delete and Count check for disposal and then forward to that list.
 * GetEnumerator returns the COM enumerator as converted by its custom marshaler.
 */
namespace CrystalDecisions.Enterprise.Dest
{
    using CrystalDecisions.Enterprise.Dest.Internal;
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    public partial class SftpDestFiles : MarshalByRefObject, IDisposable, IEnumerable, ISDestinationFiles
    {
        #region class wrapper
        /// <summary>
        /// Null after Dispose, which the list members treat as disposed.
        /// </summary>
        private Internal.ISDestinationFiles m_Impl;

        internal ISDestinationFiles Interface
        {
            get
            {
                // The reference that GetIUnknownForObject added is released as soon as the typed
                // object exists.
                IntPtr unknownForObject = Marshal.GetIUnknownForObject(m_Impl);
                object typedObjectForIUnknown = Marshal.GetTypedObjectForIUnknown(unknownForObject, m_Impl.GetType());
                Marshal.Release(unknownForObject);
                return new SftpDestFiles((Internal.ISDestinationFiles)typedObjectForIUnknown);
            }
        }

        public Internal.SftpDestFiles COM_CLASS
        {
            get
            {
                return ((Internal.SftpDestFiles)m_Impl);
            }
        }

        public Internal.ISDestinationFiles COM_INTERFACE
        {
            get
            {
                return m_Impl;
            }
        }

        internal SftpDestFiles(Internal.ISDestinationFiles impl)
        {
            m_Impl = impl;
        }

        public SftpDestFiles(ISDestinationFiles impl)
        {
            // impl must be an SftpDestFiles instance, or the cast throws InvalidCastException. The
            // new wrapper then holds the very same COM reference, so disposing either wrapper
            // calls ReleaseComObject on that shared reference.
            m_Impl = ((SftpDestFiles)impl).COM_INTERFACE;
        }

        /// <summary>
        /// The finalizer runs the same Dispose, so a wrapper that was never disposed still releases
        /// its COM reference when collected.
        /// </summary>
        ~SftpDestFiles()
        {
            this.Dispose();
        }

        public IEnumerator GetEnumerator()
        {
            IEnumerator enumerator = m_Impl.GetEnumerator();
            GC.KeepAlive(m_Impl);

            return enumerator;
        }

        public virtual void Dispose()
        {
            if (m_Impl != null)
            {
                Marshal.ReleaseComObject(m_Impl);
                m_Impl = null;
            }
            GC.SuppressFinalize(this);
        }
        #endregion
        #region ISDestinationFiles Members
        public string this[object index]
        {
            get
            {
                if (m_Impl == null)
                    throw new ObjectDisposedException(this.GetType().ToString());

                return m_Impl[index];
            }
        }
        public void Add(string fileName)
        {
            if (m_Impl == null)
                throw new ObjectDisposedException(this.GetType().ToString());

            m_Impl.Add(fileName);
            // KeepAlive keeps m_Impl reachable until the COM call has returned; Delete and Count
            // repeat this step.
            GC.KeepAlive(m_Impl);
        }
        public void Delete(object fileToDelete)
        {
            if (m_Impl == null)
                throw new ObjectDisposedException(this.GetType().ToString());

            // The argument goes to COM as a VARIANT, so it can be a position or a name, as with
            // the indexer.
            m_Impl.Delete(fileToDelete);
            GC.KeepAlive(m_Impl);
        }
        public int Count
        {
            get
            {
                if (m_Impl == null)
                    throw new ObjectDisposedException(this.GetType().ToString());

                int _rtn = m_Impl.Count;
                GC.KeepAlive(m_Impl);
                return _rtn;
            }
        }
        #endregion
    }
}
