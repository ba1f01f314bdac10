using System;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Gives the device and the time its writes were blocked.
    /// </summary>
    public interface IEventStorageWritesBlocked : IEventCategoryStorage
    {
        //! <summary> Returns the serial number of the device that is blocking writes. </summary>
        string DeviceId { get; }
        //! <summary> Returns the time at which writing was blocked. </summary>
        DateTime BeginTime { get; }
    };
}
