using System;
using System.Collections.Generic;
using System.Linq;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Created by CreateBackup with fixed hub, devices and time range; Start runs it, and the
    /// object must be disposed.
    /// </summary>
    public interface IBackup : IDisposable
    {
        //! <summary> Progress changed event. </summary>
        event BackupProgressChange ProgressChanged;

        //! <summary> Commences a backup using the arguments supplied at instance creation. </summary>
        AvgError Start();

        //! <summary> Aborts/stops a backup that is presently in progress. </summary>
        AvgError Abort();

        //! <summary> Returns the current backup state. </summary>
        BackupState State { get; }

        //! <summary> Returns the overall percent complete. </summary>
        float PercentComplete { get; }

        //! <summary> The server (Hub) uuid from which this backup will be created. </summary>
        string NvrUuid { get; }
        //! <summary> The uuids/serialnumbers of the devices that this backup will comprise. </summary>
        List<string> DeviceIds { get; }
        //! <summary> The time (inclusive) from which to start performing the backup. </summary>
        DateTime StartTime { get; }
        //! <summary> The time (exclusive) from which to stop performing the backup. </summary>
        DateTime EndTime { get; }
    };
}
