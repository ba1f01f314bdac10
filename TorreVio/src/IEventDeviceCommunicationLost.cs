using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Reason holds why the device went away.
    /// </summary>
    public interface IEventDeviceCommunicationLost : IEventCategoryDevice
    {
        //! <summary> Returns the reason why the device is no longer available. </summary>
        RebootReason Reason { get; }
    };
}
