using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Gives the failed volume path and the reason it counts as failed.
    /// </summary>
    public interface IEventStorageVolumeFailed : IEventCategoryStorage
    {
        //! <summary> Returns the path of the volume that failed. </summary>
        string VolumePath { get; }
        //! <summary> Returns the reason why this volume is considered failed. </summary>
        StorageVolumeFailedReason Reason { get; }
    };
}
