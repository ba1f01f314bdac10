using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Base for device events; DeviceId matches IDataStore.GetDeviceById.
    /// </summary>
    public interface IEventCategoryDevice : IEvent
    {
        //! <summary> Returns the unique string identifier of the reporting device. </summary>
        string DeviceId { get; }
        //! <summary> Returns the name of the reporting device. </summary>
        string DeviceName { get; }
    };
}
