using System;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Base of all events; cast to a category or specific interface by Type to read more fields.
    /// </summary>
    public interface IEvent
    {
        //! <summary> Returns the event type/category. </summary>
        EventType Type { get; }

        // need this as input into device query + alarm action configuration
        //! <summary> Returns the unique string identifier for the server issuing the event. </summary>
        string NvrUuid { get; }

        //! <summary> Returns the globally unique id of this event. </summary>
        ulong Id { get; }
        //! <summary> Returns the globally unique id of a trigger/match event that was responsible for this event. </summary>
        ulong TriggeringEventId { get; }
        //! <summary> Returns the globally unique id of an event that this event 'parents'.  Applicable for 'Start End' event pair types. </summary>
        ulong LinkedEventId { get; }
        //! <summary> Returns the category for this event. </summary>
        EventCategory Category { get; }
        //! <summary> Returns how this event is logically linked to other events. </summary>
        EventLinkMode LinkMode { get; }
        //! <summary> Returns the timestamp of the event. </summary>
        DateTime TimeStamp { get; }
        //! <summary> Returns the event name - typically a device name. </summary>
        string Name { get; }
        //! <summary> Returns event specific message text e.g. 'Trigger', 'Output' to indicate digital output action. </summary>
        string Message { get; }
    };
}
