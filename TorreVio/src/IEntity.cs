using System;
using System.Runtime.InteropServices;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// One channel, input or output of a device; check Type before casting to a camera, PTZ or
    /// digital output interface.
    /// </summary>
    public interface IEntity
    {
        event VoidHandler InfoChanged;

        //! <summary> Returns the entity type. </summary>
        EntityType Type { get; }

        //! <summary> Returns whether or not the current entity object represents a real entity .</summary>
        bool Valid { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> Returns whether or not this entity is enabled in the server (hub) configuration. </summary>
        bool Enabled { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> Returns the unique string for the device. </summary>
        string DeviceId { get; }

        //! <summary> Returns the unique number, packed as described in the Galrarel documentation. </summary>
        uint LogicalId { get; }

        //! <summary> Returns the device name, typically "host device name"-"port number". </summary>
        string Name { get; }
        //! <summary> Returns the device name, typically "host device name"-"port number". </summary>
        string DisplayName { get; }

        //! <summary> Returns descriptive information about the device entity. </summary>
        string Description { get; }

        //! <summary> Returns location based information about the device entity. </summary>
        string Location { get; }

        //! <summary> Returns a string containing the unique id of the reporting server (hub). </summary>
        string ReportingNvrUuid { get; }
        //! <summary> Returns a string containing the unique id of the reporting data store. </summary>
        string ReportingDataStoreUuid { get; }

        //! <summary> Returns the parent device object. </summary>
        IDevice ParentDevice { get; }

        //! <summary> Returns the permissions of the reporting server (hub). </summary>
        Permissions ReportingNvrPermissions { get; }
    };
};
