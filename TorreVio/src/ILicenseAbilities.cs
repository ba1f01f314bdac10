using System;
using System.Runtime.InteropServices;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// License of a server; check Valid before reading counts.
    /// </summary>
    public interface ILicenseAbilities
    {
        /// <summary>
        /// Fires with no payload when the license changes.
        /// </summary>
        event VoidHandler InfoChanged;

        //! <summary> Returns true if the license object represents a valid license object. </summary>
        bool Valid { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> Returns the server's class (Demo, Commercial, Site, Enterprise or System). </summary>
        ServerClass Class { get; }

        //! <summary> Returns a partner identifier string describing the owner/vendor of this server license. </summary>
        string VendorId { get; }

        //! <summary> Returns the number of features for a particular ability (channels for 'Vchan', client for 'LanClient' etc). </summary>
        UInt16 GetFeatureCount(LicenseAbility ability);
    }
}
