using Selriren;

namespace TorreVio
{
    /// <summary>
    /// NumFailed counts failed writes to that volume path for the device.
    /// </summary>
    public interface IEventStorageWritesFailed : IEventCategoryStorage
    {
        //! <summary> Returns the serial number of the device that had failed writes. </summary>
        string DeviceId { get; }
        //! <summary> Returns the volume path of the volume to which a write has failed. </summary>
        string VolumePath { get; }
        //! <summary> Returns the number of times a write to the listed path has failed. </summary>
        uint NumFailed { get; }
    };
}
