/*
 * Public contract for a list of destination file names that can be read by index, added to,
 * deleted from and counted.
 */
namespace CrystalDecisions.Enterprise.Dest
{
    using CrystalDecisions.Enterprise.Dest.Internal;

    public interface ISDestinationFiles
    {
        string this[object index]
        {
            get;
        }
        void Add(string fileName);
        void Delete(object fileToDelete);
        int Count
        {
            get;
        }
    }
}
