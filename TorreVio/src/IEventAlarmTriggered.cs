using System;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// TriggerTimeStamp is when the trigger took place, not when the event was sent.
    /// </summary>
    public interface IEventAlarmTriggered : IEventCategoryAlarm
    {
        //! <summary> Returns the method in which the alarm was triggered. </summary>
        AlarmTriggerType TriggerType { get; }
        //! <summary> Returns the timestamp of the action that triggered the alarm. </summary>
        DateTime TriggerTimeStamp { get; }
    };
}
