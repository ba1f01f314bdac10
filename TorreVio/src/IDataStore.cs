using System;
using System.Collections.Generic;
using System.Linq;
using Selriren;
using Galrarel;
using System.Runtime.InteropServices;

namespace TorreVio
{
    /// <summary>
    /// Shared base for a hub and a file archive; DataStoreUuid tells them apart, and NvrUuid names
    /// the hub that reports the store.
    /// </summary>
    public interface IDataStore
    {
        //! <summary> Add event will fire when more cameras become available. </summary>
        event UuidHandler DeviceListAdd;
        //! <summary> Add event will fire when a new text source is added to this reporting file archive. </summary>
        event UuidHandler TextSourceAdd;
        //! <summary> Remove event will fire when a new text source is removed from this reporting file archive. </summary>
        event UuidHandler TextSourceRemove;

        //! <summary> Returns the unique string identifying this particular data store. </summary>
        string DataStoreUuid { get; }

        //! <summary> Returns the unique string identifying the server (hub) reporting this data store. </summary>
        string NvrUuid { get; }

        //! <summary> Returns true if this object represents a valid data store object. </summary>
        bool Valid { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> Returns the current Permissions object of the server this datastore reports. </summary>
        Permissions CurrentPermissions { get; }

        //! <summary> Returns whether or not there are some devices available to query from. </summary>
        bool HasDevices { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> Return the device corresponding to the given device id/serial number. </summary>
        IDevice GetDeviceById(string deviceId);

        //! <summary> Return the entity corresponding to the given device id/serial number. </summary>
        IEntity GetEntityById(string deviceId);

        //! <summary> Return the entity corresponding to the given logical id (packed port/index number). </summary>
        IEntity GetEntityByLogicalId(uint logicalId);

        //! <summary> Returns a list of all devices available from this data store. </summary>
        List<IDevice> Devices { get; }

        //! <summary> Returns the transaction source corresponding to the given transaction source id/serial number. </summary>
        ITextSource GetTextSourceById(string textSourceId);

        //! <summary> Returns a list of all transaction sources available from this data store. </summary>
        List<ITextSource> TextSources { get; }

        //! <summary> Create a query object that retrieves events greater than a particular event id. </summary>
        IQuery QueryEventsGreaterThanId(ulong eventId, EventLinkMode eventLinkMode, [MarshalAs(UnmanagedType.U1)] bool bIncludeLinkedEvents);

        //! <summary> Query for events between the supplied dates. </summary>
        IQuery QueryEventsTimeStamp(DateTime timeStampBegin, DateTime timeStampEnd, EventLinkMode eventLinkMode, [MarshalAs(UnmanagedType.U1)] bool bIncludeLinkedEvents);

        //! <summary> Query for events of a particular type(s) between the supplied dates. </summary>
        IQuery QueryEventsType(DateTime timeStampBegin, DateTime timeStampEnd, EventLinkMode eventLinkMode, [MarshalAs(UnmanagedType.U1)] bool bIncludeLinkedEvents, List<EventType> eventTypes);

        //! <summary> Query for events of a particular event categories between the supplied dates. </summary>
        IQuery QueryEventsCategory(DateTime timeStampBegin, DateTime timeStampEnd, EventLinkMode eventLinkMode, [MarshalAs(UnmanagedType.U1)] bool bIncludeLinkedEvents, List<EventCategory> categories, List<EventType> filteredEvents);

        //! <summary> Query for events of a particular devices between the supplied dates. </summary>
        IQuery QueryEventsDeviceId(DateTime timeStampBegin, DateTime timeStampEnd, EventLinkMode eventLinkMode, [MarshalAs(UnmanagedType.U1)] bool bIncludeLinkedEvents, List<string> deviceIds);

        //! <summary> Query for alarm events where the alarm is currently in an 'active' state. </summary>
        IQuery QueryEventsActive();

        //! <summary> Query for device recording start/stop events between the supplied dates. </summary>
        IQuery QueryRecordingEvents(DateTime timeStampBegin, DateTime timeStampEnd, List<string> deviceIds);

        //! <summary> Query for transaction source data between the supplied dates. </summary>
        IQuery QueryTransactions(DateTime timeStampBegin, DateTime timeStampEnd, List<string> textSourceIds);
    };
};
