using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Purge event; the note is optional.
    /// </summary>
    public interface IEventAlarmPurged : IEventCategoryAlarm
    {
        //! <summary> Returns the optional user-supplied note associated with the alarm purge. </summary>
        string Note { get; }
    };
};
