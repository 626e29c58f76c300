// Stand-in for the report server's framework assembly, which can't be had here: only the types
// and members that the library in src/ uses, written from those callers.
namespace CrystalDecisions.Enterprise
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// A plugin as the server hands it to a caller: the server's COM object.
    /// </summary>
    public class PluginInterface
    {
        public PluginInterface(object comObject)
        {
            COM_INTERFACE = comObject;
        }

        public object COM_INTERFACE { get; }
    }

    /// <summary>
    /// A destination's options as the server hands them to a caller: the server's COM object.
    /// </summary>
    public class DestinationOptions
    {
        public DestinationOptions(object comObject)
        {
            COM_INTERFACE = comObject;
        }

        public object COM_INTERFACE { get; }
    }

    /// <summary>
    /// Base of the destination plugin wrappers. It takes a reference of its own on the plugin
    /// object, which Dispose releases.
    /// </summary>
    public class DestinationPlugin : IDisposable
    {
        private Internal.ISDestinationPlugin m_Impl;

        public DestinationPlugin(PluginInterface existingObject)
            : this((Internal.ISDestinationPlugin)existingObject.COM_INTERFACE)
        {
        }

        protected DestinationPlugin(Internal.ISDestinationPlugin impl)
        {
            IntPtr unknownForObject = Marshal.GetIUnknownForObject(impl);
            m_Impl = (Internal.ISDestinationPlugin)Marshal.GetTypedObjectForIUnknown(unknownForObject, impl.GetType());
            Marshal.Release(unknownForObject);
        }

        public virtual void Dispose()
        {
            if (m_Impl != null)
            {
                Marshal.ReleaseComObject(m_Impl);
                m_Impl = null;
            }
        }
    }

    /// <summary>
    /// A collection of files of an object.
    /// </summary>
    public class Files
    {
        private readonly Internal.ISFiles m_Impl;

        public Files(Internal.ISFiles impl)
        {
            m_Impl = impl;
        }
    }

    public enum CeLocaleOptions
    {
    }
}

namespace CrystalDecisions.Enterprise.Internal
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("6EE16D1F-2EDE-46D7-A111-3D4528BBFCE6")]
    public interface ISDestinationPlugin
    {
    }

    [ComImport, Guid("4267C070-63E2-4A6E-897E-3BC78205BB51")]
    public interface ISFiles
    {
    }

    [ComImport, Guid("4267C070-63E2-4A6E-897E-3BC78205BB51")]
    public interface Files : ISFiles
    {
    }

    public interface Properties
    {
    }

    public interface IWASRequest
    {
    }

    public interface InfoObject
    {
    }

    public enum CePictureState
    {
    }
}
