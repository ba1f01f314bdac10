/*
 * Reasons a storage volume failed; Missing is 0, the default value.
 */
namespace TorreVio
{
    public enum StorageVolumeFailedReason
    {
        Missing,
        IoError,
        FileSystem,
        Conflicting
    }
}
