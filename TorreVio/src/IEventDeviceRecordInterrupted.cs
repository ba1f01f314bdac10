using System;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Gives the time boxed as ValueType; unbox before use.
    /// </summary>
    public interface IEventDeviceRecordInterrupted : IEventCategoryDevice
    {
        //! <summary> Returns the last known instant that the device was recording. </summary>
        ValueType LastRecordingTime { get; }
    };
}
