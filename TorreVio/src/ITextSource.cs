using Selriren;
using System.Runtime.InteropServices;

namespace TorreVio
{
    /// <summary>
    /// A transaction text source; check Valid before use.
    /// </summary>
    public interface ITextSource
    {
        /// <summary>
        /// Fires with no payload when the source changes.
        /// </summary>
        event VoidHandler InfoChanged;
          
        //! <summary> Returns true if this object represents a valid transaction source object. </summary>
        bool Valid { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> Returns the unique uuid string associated with the server (hub) for this transaction source. </summary>
        string ReportingNvrUuid { get; }
        //! <summary> Returns the unique uuid string associated with the datastore for this transaction source (could be reporting server or a file archive). </summary>
        string ReportingDataStoreUuid { get; }
         
        //! <summary> Returns the unique identifier associated with this source, typically a port number. </summary>
        string TextSourceId { get; }

        //! <summary> Returns a user defined textual name for this source. </summary>
        string Name { get; }

        //! <summary> Returns the state of this text source, defined as a 'numbered' port number collision, 'disconnected', the name of the device table or extended serial device in the device configuration that this 'numbered' port has been associated with. </summary>
        TextSourceState State { get; }
    };
};
