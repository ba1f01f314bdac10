using Selriren;

namespace TorreVio
{
    /// <summary>
    /// PercentOfTargetSize is the threshold that was crossed, not the space used.
    /// </summary>
    public interface IEventStorageLowDiskSpace : IEventCategoryStorage
    {
        //! <summary> Returns the volume path that we have low disk space on. </summary>
        string VolumeRoot { get; }
        //! <summary> Returns the low disk space percentage threshold. </summary>
        float PercentOfTargetSize { get; }
    };
}
