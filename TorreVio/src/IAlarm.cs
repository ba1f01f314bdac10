using System;
using System.Linq;
using System.Runtime.InteropServices;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// An alarm held by a hub; check Valid before use, since the object can outlive the alarm it
    /// stands for.
    /// </summary>
    public interface IAlarm
    {
        /// <summary>
        /// Fires on any change to the alarm's fields with no payload, so read State and
        /// TimeOfLastStateChange again in the handler.
        /// </summary>
        event VoidHandler InfoChanged;

        //! <summary> Returns true if this object represents a valid alarm object. </summary>
        bool Valid { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> Returns the server (hub) uuid for this alarm. </summary>
        string ReportingNvrUuid { get; }
        //! <summary> Returns the unique identifier for this alarm. </summary>
        string AlarmId { get; }
        //! <summary> Returns the object name. </summary>
        string Name { get; }
        //! <summary> Returns the object type. </summary>
        AlarmType Type { get; }

        //! <summary> Returns the alarm's current state. </summary>
        AlarmState State { get; }
        //! <summary> Returns the timestamp of the time of the last state change, or of the alarm creation if no state change has occurred. </summary>
        DateTime TimeOfLastStateChange { get; }

        //! <summary> Deletes this alarm object from the server, perhaps with a comment. </summary>
        void PurgeAlarm(string note);

        //! <summary> Change the alarm state to the alarm triggered state, perhaps with a reason/comment. </summary>
        void TriggerAlarm(string note);

        //! <summary> Acknowledge the alarm with the given type, perhaps with a comment. </summary>
        void AcknowledgeAlarm(AlarmAcknowledgePermission ackPermission, string note);

        //! <summary> Assign the alarm to the current user. </summary>
        void AssignAlarm();
        //! <summary> Unassign the alarm from all users. </summary>
        void UnassignAlarm();
    };
}
