/*
 * Declares marker interfaces that add no members. There are three category interfaces that derive
 * from IEvent, and each event interface derives from exactly one category, so code tells events
 * apart by type tests.
 */
namespace TorreVio
{
    /// <summary>
    /// The application, storage and system event categories, and the events that carry nothing
    /// beyond their category's members.
    /// </summary>
    public interface IEventCategoryApplication : IEvent
    {
    }

    public interface IEventCategoryStorage : IEvent
    {
    }

    public interface IEventCategorySystem : IEvent
    {
    }

    /// <summary>
    /// The three alarm events below derive from IEventCategoryAlarm, so a test for that category
    /// matches all of them.
    /// </summary>
    public interface IEventAlarmRecordEnd : IEventCategoryAlarm
    {
    }

    public interface IEventAlarmRecordStart : IEventCategoryAlarm
    {
    }

    public interface IEventAlarmUnassigned : IEventCategoryAlarm
    {
    }

    /// <summary>
    /// This is the only event here under IEventCategoryApplication. No event in this file derives
    /// from the storage or system categories.
    /// </summary>
    public interface IEventApplicationServerStop : IEventCategoryApplication
    {
    }

    /// <summary>
    /// The five database events below share IEventCategoryDatabase, so a single category test
    /// catches any of them.
    /// </summary>
    public interface IEventDatabaseEnvironmentDeleted : IEventCategoryDatabase
    {
    }

    public interface IEventDatabaseEnvironmentDeletedWithDbs : IEventCategoryDatabase
    {
    }

    public interface IEventDatabaseEnvironmentRecovered : IEventCategoryDatabase
    {
    }

    public interface IEventDatabaseLost : IEventCategoryDatabase
    {
    }

    public interface IEventDatabaseReindex : IEventCategoryDatabase
    {
    }

    /// <summary>
    /// The eight device events below share IEventCategoryDevice. The pairs such as MotionStart and
    /// MotionStop are separate types rather than one event with a state.
    /// </summary>
    public interface IEventDeviceConnectionError : IEventCategoryDevice
    {
    }

    public interface IEventDeviceDigitalInputOff : IEventCategoryDevice
    {
    }

    public interface IEventDeviceDigitalInputOn : IEventCategoryDevice
    {
    }

    public interface IEventDeviceFwUpgradeError : IEventCategoryDevice
    {
    }

    public interface IEventDeviceMotionStart : IEventCategoryDevice
    {
    }

    public interface IEventDeviceMotionStop : IEventCategoryDevice
    {
    }

    public interface IEventDeviceVideoSignalLost : IEventCategoryDevice
    {
    }

    public interface IEventDeviceVideoSignalRestored : IEventCategoryDevice
    {
    }
}
