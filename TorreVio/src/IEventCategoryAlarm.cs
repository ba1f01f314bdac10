namespace TorreVio
{
    /// <summary>
    /// Base for alarm events; AlarmId matches INvr.GetAlarmById.
    /// </summary>
    public interface IEventCategoryAlarm : IEvent
    {
        //! <summary> Returns the unique identifier of the alarm associated with this event. </summary>
        string AlarmId { get; }
        //! <summary> Returns the name of the alarm associated with this event. </summary>
        string AlarmName { get; }
    };
};
