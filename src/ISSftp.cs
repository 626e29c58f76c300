/*
 * Public contract for the SFTP destination plugin wrapper. It covers localized title and
 * description lookups, a delta string for given flags, and the plugin's file lists for a locale or
 * for the source.
 */
namespace CrystalDecisions.Enterprise.Dest
{
    using CrystalDecisions.Enterprise;
    using Internal;

    public interface ISSftp
    {
        string GetDeltaEx(int nDeltaFlags);
        string GetMLTitle(int lLocaleVal);
        string GetMLTitleEx(int lLocaleVal, bool bFallBack);
        string GetMLDescription(int lLocaleVal);
        string GetMLDescriptionEx(int lLocaleVal, bool bFallBack);
        Files GetFilesEx(string bstrLocale, CeLocaleOptions locOptions);
        Files GetSourceFiles(CeLocaleOptions locOptions);
    }
}
