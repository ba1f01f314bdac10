namespace TorreVio
{
    /// <summary>
    /// VolumePath matches the path in the earlier volume failed event.
    /// </summary>
    public interface IEventStorageVolumeRestored : IEventCategoryStorage
    {
        //! <summary> Returns the path of the volume that failed. </summary>
        string VolumePath { get; }
    };
}
