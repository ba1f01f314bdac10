using System;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Acknowledgement event; Note may be empty, and AcknowledgementTimeStamp is when the ack
    /// happened, not when the event was logged.
    /// </summary>
    public interface IEventAlarmAcknowledged : IEventCategoryAlarm
    {
        //! <summary> Returns the method in which the alarm was acknowledged. </summary>
        AlarmAcknowledgeType AcknowledgementType { get; }
        //! <summary> Returns the optional user-supplied note associated with the alarm acknowledgement. </summary>
        string Note { get; }
        //! <summary> Returns the timestamp of the acknowledgement of the alarm. </summary>
        DateTime AcknowledgementTimeStamp { get; }
    };
};
