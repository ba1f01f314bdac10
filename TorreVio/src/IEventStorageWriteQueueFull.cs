using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// IsBlocked tells whether the full queue has gone on to block writes; BeginTime is when the
    /// queue became full.
    /// </summary>
    public interface IEventStorageWriteQueueFull : IEventCategoryStorage
    {
        //! <summary> Returns the serial number of the device that has a full write queue. </summary>
        string DeviceId { get; }
        //! <summary> Returns the time at which this device entered the 'Write Queue Full' state. </summary>
        DateTime BeginTime { get; }
        //! <summary> Returns whether or not the device's writes are blocked. </summary>
        bool IsBlocked { [return: MarshalAs(UnmanagedType.U1)] get; }
    };
}
