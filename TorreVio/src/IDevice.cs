using System.Collections.Generic;
using System.Runtime.InteropServices;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Physical device reported by a hub or archive; its entities are the channels and IO, and they
    /// may arrive after the device through EntityListAdd.
    /// </summary>
    public interface IDevice
    {
        //! <summary> Add event will fire when more entities (e.g. channel/inputs/outputs) become available. </summary>
        event UuidHandler EntityListAdd;
        /// <summary>
        /// Fires with no payload; read the properties again to pick up the change.
        /// </summary>
        event VoidHandler InfoChanged;

        //! <summary> Returns true if this object represents a valid device object. </summary>
        bool Valid { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> Returns the globally unique identifier associated with this hardware. </summary>
        string DeviceId { get; }

        //! <summary> 
        //! The network visible device name.  
        //! This attribute is readonly as the device name is independent of the Galrarel Control Center system.
        //! </summary>
        string Name { get; }

        //! <summary> 
        //! The name of the device, for display purposes.  This is the name that shows in Galrarel Control Center.
        //! The name is independent of the network visible 'Name'.
        //! </summary>
        string DisplayName { get; }

        //! <summary> Descriptive text about the device. </summary>
        string Description { get; }

        //! <summary> Describes the physical location of the device. </summary>
        string Location { get; }

        //! <summary> The manufacturer serial number of the device. </summary>
        string SerialNumber { get; }

        //! <summary> The manufacturer of the device. </summary>
        string Manufacturer { get; }

        //! <summary> The model number of the device provided by the manufacturer. </summary>
        string Model { get; }

        //! <summary> Server (Hub) uuid of the server reporting this device. </summary>
        string ReportingNvrUuid { get; }
        //! <summary> The data store uuid of the server reporting this device. </summary>
        string ReportingDataStoreUuid { get; }

        //! <summary> Returns the permissions of the parent server (hub). </summary>
        Permissions ReportingNvrPermissions { get; }

        //! <summary> Returns whether this device is expected to be connected. </summary>
        bool Connected { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> Return the entity (child) object with the given device id. </summary>
        IEntity GetEntityById(string deviceId);
        //! <summary> Return the entity (child) object with the given logical id. </summary>
        IEntity GetEntityByLogicalId(uint logicalId);

        //! <summary> 
        //! All entity (child) objects available in this object - an entity is e.g.
        //! is analog and digital io, and a ptz controllable video channel.
        //!</summary>
        List<IEntity> Entities { get; }
    };
};
