/*
 * Public contract for SFTP destination settings. It covers server, port, credentials, account and
 * fingerprint, a password check, a call that clears server settings, and the list of destination
 * files.
 */
namespace CrystalDecisions.Enterprise.Dest
{
    using CrystalDecisions.Enterprise.Dest.Internal;

    public interface ISSftpOptions
    {
        string ServerName
        {
            get;
            set;
        }
        int Port
        {
            get;
            set;
        }
        string UserName
        {
            get;
            set;
        }
        string Password
        {
            get;
            set;
        }
        string Account
        {
            get;
            set;
        }
        string Fingerprint
        {
            get;
            set;
        }
        bool isPasswordNotEmpty();
        void ClearServerInfo();
        /// <summary>
        /// Returns the managed SftpDestFiles wrapper, not the raw COM list.
        /// </summary>
        SftpDestFiles DestinationFiles
        {
            get;
        }
    }
}
