namespace TorreVio
{
    /// <summary>
    /// The type each event wrapper reports through IEvent.Type.
    /// </summary>
    public enum EventType
    {
        ApplicationServerStop,
        ApplicationLicenseExpiry,
        DbEnvironmentRecovered,
        DbEnvironmentDeleted,
        DbEnvironmentDeleteWithDbs,
        DbReindex,
        DbLost,
        DeviceCommunicationLost,
        DeviceConnectionError,
        DeviceDigitalInputOff,
        DeviceDigitalInputOn,
        DeviceFwUpgradeError,
        DeviceLprMatch,
        DeviceLprPlateFound,
        DeviceLprPlateLost,
        DeviceMotionStart,
        DeviceMotionStop,
        DeviceNoData,
        DeviceRecordInterrupted,
        DeviceTextTransactionEnd,
        DeviceTextTransactionStart,
        DeviceVideoSignalLost,
        DeviceVideoSignalRestored,
        StorageBackupEnded,
        StorageCreateBookmarkFailed,
        StorageLowDiskSpace,
        StorageVolumeFailed,
        StorageVolumeRestored,
        StorageWriteQueueFull,
        StorageWritesBlocked,
        StorageWritesFailed,
        SystemEmailError,
        SystemHardwareError,
        SystemNetworkError,
        SystemNetInterfaceRemoved,
        SystemPluginLoadError,
        AlarmAcknowledged,
        AlarmAssigned,
        AlarmPurged,
        AlarmRecordEnd,
        AlarmRecordStart,
        AlarmTriggered,
        AlarmUnassigned
    }

    /// <summary>
    /// The category of an event, in the native numbering that Event.Category casts.
    /// </summary>
    public enum EventCategory
    {
    }

    /// <summary>
    /// How an event links to the event that triggered it, in the native numbering.
    /// </summary>
    public enum EventLinkMode
    {
    }

    /// <summary>
    /// Delivers each event an event streamer receives.
    /// </summary>
    public delegate void EventStreamerEventHandler(IEvent newEvent);
}
