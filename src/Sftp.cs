/*
 * Wraps the COM SFTP destination plugin object in a managed class that derives from
 * DestinationPlugin and implements the public ISSftp. A wrapper is built from an existing
 * PluginInterface, whose COM object is re-read as Internal.ISSftp, or internally from an
 * Internal.ISSftp already at hand. Each ISSftp member checks for disposal, forwards to the
 * matching get_ method on m_Impl, and keeps m_Impl alive until the call returns. After Dispose,
 * those members throw ObjectDisposedException.
 */
namespace CrystalDecisions.Enterprise.Dest
{
    using CrystalDecisions.Enterprise;
    using Internal;
    using System;
    using System.Runtime.InteropServices;

    public partial class Sftp : DestinationPlugin, IDisposable, ISSftp
    {
        #region class wrapper
        /// <summary>
        /// The COM reference behind this wrapper. It is null after Dispose, and that null is the
        /// disposal test every member uses.
        /// </summary>
        private Internal.ISSftp m_Impl;

        internal ISSftp Interface
        {
            get
            {
                // GetIUnknownForObject adds a reference. The typed object of m_Impl's runtime type
                // is rebuilt from that pointer, then the added reference is released before the
                // result is wrapped in a new Sftp.
                IntPtr unknownForObject = Marshal.GetIUnknownForObject(m_Impl);
                object typedObjectForIUnknown = Marshal.GetTypedObjectForIUnknown(unknownForObject, m_Impl.GetType());
                Marshal.Release(unknownForObject);
                return new Sftp((Internal.ISSftp)typedObjectForIUnknown);
            }
        }

        public Internal.Sftp COM_CLASS
        {
            get
            {
                // The cast queries the same COM interface through the alias. Neither this property
                // nor COM_INTERFACE checks for disposal, so both return null after Dispose.
                return ((Internal.Sftp)m_Impl);
            }
        }

        public Internal.ISSftp COM_INTERFACE
        {
            get
            {
                return m_Impl;
            }
        }

        public Sftp(PluginInterface existingObject) : base(existingObject)
        {
            // The base class is initialized from existingObject first. Its COM object is then
            // fetched through IUnknown and cast to Internal.ISSftp, which queries for that
            // interface and throws InvalidCastException if the object lacks it.
            IntPtr unknownForObject = Marshal.GetIUnknownForObject(existingObject.COM_INTERFACE);
            object typedObjectForIUnknown = Marshal.GetTypedObjectForIUnknown(unknownForObject, existingObject.COM_INTERFACE.GetType());
            Marshal.Release(unknownForObject);
            m_Impl = (Internal.ISSftp)typedObjectForIUnknown;
        }
        /// <summary>
        /// Each cast builds a new wrapper, so each result must be disposed separately.
        /// </summary>
        public static explicit operator Sftp(PluginInterface existingObject)
        {
            return new Sftp(existingObject);
        }
        /// <summary>
        /// The base constructor receives the same object cast to ISDestinationPlugin, which issues
        /// a QueryInterface.
        /// </summary>
        internal Sftp(Internal.ISSftp impl) : base((CrystalDecisions.Enterprise.Internal.ISDestinationPlugin)impl)
        {
            m_Impl = impl;
        }


        ~Sftp()
        {
            this.Dispose();
        }


        /// <summary>
        /// A second call skips the release because m_Impl is null, but still calls base.Dispose.
        /// </summary>
        public override void Dispose()
        {
            if (m_Impl != null)
            {
                Marshal.ReleaseComObject(m_Impl);
                m_Impl = null;
            }
            base.Dispose();
            GC.SuppressFinalize(this);
        }
        #endregion
        #region ISSftp Members
        public string GetDeltaEx(int nDeltaFlags)
        {
            if (m_Impl == null)
                throw new ObjectDisposedException(this.GetType().ToString());

            string _rtn = m_Impl.get_DeltaEx(nDeltaFlags);
            GC.KeepAlive(m_Impl);
            return _rtn;
        }

        public string GetMLTitle(int lLocaleVal)
        {
            if (m_Impl == null)
                throw new ObjectDisposedException(this.GetType().ToString());

            string _rtn = m_Impl.get_MLTitle(lLocaleVal);
            GC.KeepAlive(m_Impl);
            return _rtn;
        }

        public string GetMLTitleEx(int lLocaleVal, bool bFallBack)
        {
            if (m_Impl == null)
                throw new ObjectDisposedException(this.GetType().ToString());

            string _rtn = m_Impl.get_MLTitleEx(lLocaleVal, bFallBack);
            GC.KeepAlive(m_Impl);
            return _rtn;
        }

        public string GetMLDescription(int lLocaleVal)
        {
            if (m_Impl == null)
                throw new ObjectDisposedException(this.GetType().ToString());

            string _rtn = m_Impl.get_MLDescription(lLocaleVal);
            GC.KeepAlive(m_Impl);
            return _rtn;
        }

        public string GetMLDescriptionEx(int lLocaleVal, bool bFallBack)
        {
            if (m_Impl == null)
                throw new ObjectDisposedException(this.GetType().ToString());

            string _rtn = m_Impl.get_MLDescriptionEx(lLocaleVal, bFallBack);
            GC.KeepAlive(m_Impl);
            return _rtn;
        }

        public Files GetFilesEx(string bstrLocale, CeLocaleOptions locOptions)
        {
            if (m_Impl == null)
                throw new ObjectDisposedException(this.GetType().ToString());

            CrystalDecisions.Enterprise.Internal.ISFiles pUnk = m_Impl.get_FilesEx(bstrLocale, locOptions);
            GC.KeepAlive(m_Impl);

            // A null list from COM comes back as null, not as an empty Files wrapper.
            if (pUnk == null)
                return null;
            else
                return new Files(pUnk);
        }

        public Files GetSourceFiles(CeLocaleOptions locOptions)
        {
            if (m_Impl == null)
                throw new ObjectDisposedException(this.GetType().ToString());

            CrystalDecisions.Enterprise.Internal.ISFiles pUnk = m_Impl.get_SourceFiles(locOptions);
            GC.KeepAlive(m_Impl);

            if (pUnk == null)
                return null;
            else
                return new Files(pUnk);
        }
        #endregion
    }
}
