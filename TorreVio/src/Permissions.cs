/*
 * User permission flags in which each member is a single distinct bit, so a set of permissions is
 * the bitwise OR of its members: ViewLiveVideo | ExportVideo is 0x5, and None grants nothing. A
 * new member needs a bit that no other member uses.
 */
using System;

namespace TorreVio
{
    [Flags]
    public enum Permissions
    {
        None = 0x00000,
        ViewLiveVideo = 0x00001,
        ViewRecordedVideo = 0x00002,
        ExportVideo = 0x00004,
        AdministerUserGroups = 0x00010,
        ControlPtz = 0x00020,
        LockPtz = 0x00040,
        Backup = 0x00080,
        ManualRecord = 0x00100,
        SetupCameraGeneral = 0x00200,
        SetupCameraImageAndDisplay = 0x00800,
        SetupCameraImageDimensions = 0x02000,
        SetupCameraMotionDetection = 0x04000,
        SetupCameraPrivacyZones = 0x08000,
        SetupCameraManualRecording = 0x10000,
        SetupCameraDigitalIO = 0x20000,
        SetupCameraMicrophone = 0x40000,
        SetupServerGeneral = 0x80000,
        SetupServerSchedule = 0x100000,
        SetupServerRecordingAndBW = 0x200000,
        SetupServerAlarms = 0x400000,
        SetupServerScheduledBackup = 0x800000,
        SetupServerPOSTransactions = 0x1000000,
        SetupServerLPR = 0x2000000,
        SetupServerEmail = 0x4000000,
        SetupServerRules = 0x8000000,
        ViewSystemLogs = 0x10000000,
        ConnectDisconnectCamera = 0x20000000,
        /// <summary>
        /// These last two members are declared out of value order: 0x400 falls between
        /// SetupCameraGeneral (0x200) and 0x800, and 0x1000 falls between 0x800 and 0x2000.
        /// </summary>
        SetupCameraNetwork = 0x00400,
        SetupCameraCompressionImageRate = 0x1000,
    }
}
