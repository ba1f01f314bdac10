using System.Linq;
using System.Runtime.InteropServices;
using Selriren;
using Galrarel;

namespace TorreVio
{
    /// <summary>
    /// An opened backup file read as a data store; after Close it leaves the instance list and can
    /// no longer be queried.
    /// </summary>
    public interface IFileArchive : IDataStore
    {
        /// <summary>
        /// Fires with no payload when the archive's state changes.
        /// </summary>
        event VoidHandler InfoChanged;
        //! <summary> Close this file archive.  The offending archive will be removed from the list of archives available in the instance, and file contents will no longer be queryable. </summary>
        AvgError Close();

        //! <summary> Returns whether or not the file archive is open for querying. </summary>
        bool IsOpen { [return: MarshalAs(UnmanagedType.U1)]get; }

        //! <summary> Returns the file name and path of the file archive. </summary>
        string FileArchivePath { get; }
    };
};
