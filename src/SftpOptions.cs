/*
 * Wraps the COM SFTP destination settings object in a managed, disposable class that implements
 * the public ISSftpOptions. It can be built from a DestinationOptions, whose COM interface is
 * re-read as Internal.ISSftpOptions, from an Internal.ISSftpOptions directly, or from another
 * SftpOptions. Each ISSftpOptions member checks that m_Impl is not null, forwards to the COM
 * member of the same name, and calls GC.KeepAlive on m_Impl afterwards. DestinationFiles builds a
 * new SftpDestFiles on every read, and each of those has its own Dispose.
 */
namespace CrystalDecisions.Enterprise.Dest
{
    using CrystalDecisions.Enterprise;
    using CrystalDecisions.Enterprise.Dest.Internal;
    using System;
    using System.Runtime.InteropServices;

    public partial class SftpOptions : MarshalByRefObject, IDisposable, ISSftpOptions
    {
        #region class wrapper
        /// <summary>
        /// Null after Dispose. Every ISSftpOptions member tests it and throws
        /// ObjectDisposedException.
        /// </summary>
        private Internal.ISSftpOptions m_Impl;

        internal ISSftpOptions Interface
        {
            get
            {
                // Takes an IUnknown, which adds a reference, and rebuilds a typed object of
                // m_Impl's runtime type from it. It then releases the added reference and wraps
                // the result in a new SftpOptions.
                IntPtr unknownForObject = Marshal.GetIUnknownForObject(m_Impl);
                object typedObjectForIUnknown = Marshal.GetTypedObjectForIUnknown(unknownForObject, m_Impl.GetType());
                Marshal.Release(unknownForObject);
                return new SftpOptions((Internal.ISSftpOptions)typedObjectForIUnknown);
            }
        }
        public Internal.SftpOptions COM_CLASS
        {
            get
            {
                // Does not test m_Impl, so it returns null after Dispose rather than throwing.
                return ((Internal.SftpOptions)m_Impl);
            }
        }

        public Internal.ISSftpOptions COM_INTERFACE
        {
            get
            {
                return m_Impl;
            }
        }

        public SftpOptions(CrystalDecisions.Enterprise.DestinationOptions existingObject)
        {
            // There is no base wrapper here, so existingObject is only read. The final cast
            // queries the COM object for ISSftpOptions and throws InvalidCastException if that
            // interface is not supported.
            IntPtr unknownForObject = Marshal.GetIUnknownForObject(existingObject.COM_INTERFACE);
            object typedObjectForIUnknown = Marshal.GetTypedObjectForIUnknown(unknownForObject, existingObject.COM_INTERFACE.GetType());
            Marshal.Release(unknownForObject);
            m_Impl = (Internal.ISSftpOptions)typedObjectForIUnknown;
        }
        /// <summary>
        /// Every explicit cast from DestinationOptions creates a new SftpOptions, and each one must
        /// be disposed separately.
        /// </summary>
        public static explicit operator SftpOptions(CrystalDecisions.Enterprise.DestinationOptions existingObject)
        {
            return new SftpOptions(existingObject);
        }
        internal SftpOptions(Internal.ISSftpOptions impl)
        {
            m_Impl = impl;
        }

        public SftpOptions(ISSftpOptions impl)
        {
            // impl must be an SftpOptions, or the cast throws InvalidCastException. Both wrappers
            // then share one COM reference, and ReleaseComObject runs on it when either one is
            // disposed.
            m_Impl = ((SftpOptions)impl).COM_INTERFACE;
        }

        /// <summary>
        /// Finalization calls Dispose, so a wrapper that was never disposed releases its COM
        /// reference when collected.
        /// </summary>
        ~SftpOptions()
        {
            this.Dispose();
        }


        /// <summary>
        /// After the first call m_Impl is null, so later calls skip the release and only suppress
        /// finalization again.
        /// </summary>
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
        #region ISSftpOptions Members

        public string ServerName
        {
            get
            {
                if (m_Impl == null)
                    throw new ObjectDisposedException(this.GetType().ToString());

                string _rtn = m_Impl.ServerName;
                // KeepAlive keeps m_Impl reachable until the COM call has returned, so the
                // collector cannot finalize it mid-call. Every member below repeats this step.
                GC.KeepAlive(m_Impl);
                return _rtn;
            }
            set
            {
                if (m_Impl == null)
                    throw new ObjectDisposedException(this.GetType().ToString());

                // A .NET null string is sent as a null BSTR, and the COM object decides how to
                // treat it.
                m_Impl.ServerName = value;
                GC.KeepAlive(m_Impl);
            }
        }

        public int Port
        {
            get
            {
                if (m_Impl == null)
                    throw new ObjectDisposedException(this.GetType().ToString());

                int _rtn = m_Impl.Port;
                GC.KeepAlive(m_Impl);
                return _rtn;
            }
            set
            {
                if (m_Impl == null)
                    throw new ObjectDisposedException(this.GetType().ToString());

                // No range check is made here; the value reaches the COM object as is.
                m_Impl.Port = value;
                GC.KeepAlive(m_Impl);
            }
        }

        public string UserName
        {
            get
            {
                if (m_Impl == null)
                    throw new ObjectDisposedException(this.GetType().ToString());

                string _rtn = m_Impl.UserName;
                GC.KeepAlive(m_Impl);
                return _rtn;
            }
            set
            {
                if (m_Impl == null)
                    throw new ObjectDisposedException(this.GetType().ToString());

                m_Impl.UserName = value;
                GC.KeepAlive(m_Impl);
            }
        }

        public string Password
        {
            get
            {
                if (m_Impl == null)
                    throw new ObjectDisposedException(this.GetType().ToString());

                string _rtn = m_Impl.Password;
                GC.KeepAlive(m_Impl);
                return _rtn;
            }
            set
            {
                if (m_Impl == null)
                    throw new ObjectDisposedException(this.GetType().ToString());

                // The password crosses the COM boundary as a plain BSTR in both directions.
                m_Impl.Password = value;
                GC.KeepAlive(m_Impl);
            }
        }

        public string Account
        {
            get
            {
                if (m_Impl == null)
                    throw new ObjectDisposedException(this.GetType().ToString());

                string _rtn = m_Impl.Account;
                GC.KeepAlive(m_Impl);
                return _rtn;
            }
            set
            {
                if (m_Impl == null)
                    throw new ObjectDisposedException(this.GetType().ToString());

                m_Impl.Account = value;
                GC.KeepAlive(m_Impl);
            }
        }

        public string Fingerprint
        {
            get
            {
                if (m_Impl == null)
                    throw new ObjectDisposedException(this.GetType().ToString());

                string _rtn = m_Impl.Fingerprint;
                GC.KeepAlive(m_Impl);
                return _rtn;
            }
            set
            {
                if (m_Impl == null)
                    throw new ObjectDisposedException(this.GetType().ToString());

                m_Impl.Fingerprint = value;
                GC.KeepAlive(m_Impl);
            }
        }
        public bool isPasswordNotEmpty()
        {
            if (m_Impl == null)
                throw new ObjectDisposedException(this.GetType().ToString());

            // Returns the COM method's bool unchanged and does not read Password itself.
            bool _rtn = m_Impl.isPasswordNotEmpty();
            GC.KeepAlive(m_Impl);
            return _rtn;
        }

        public void ClearServerInfo()
        {
            if (m_Impl == null)
                throw new ObjectDisposedException(this.GetType().ToString());

            // Forwards to ClearServerInfo on the COM object, which decides which settings are
            // reset.
            m_Impl.ClearServerInfo();
            GC.KeepAlive(m_Impl);
        }

        public SftpDestFiles DestinationFiles
        {
            get
            {
                if (m_Impl == null)
                    throw new ObjectDisposedException(this.GetType().ToString());

                CrystalDecisions.Enterprise.Dest.Internal.ISDestinationFiles pUnk = m_Impl.DestinationFiles;
                GC.KeepAlive(m_Impl);

                // A null list from COM gives null; otherwise each read wraps the list in a new
                // SftpDestFiles.
                if (pUnk == null)
                    return null;
                else
                    return new SftpDestFiles(pUnk);
            }
        }
        #endregion
    }
}
