using System.Runtime.InteropServices;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// License status event; each Remaining count is the unused part of the license and is a
    /// ushort, so it stays within 0 to 65535.
    /// </summary>
    public interface IEventApplicationLicenseExpiry : IEventCategoryApplication
    {
        //! <summary> Returns whether or not the server license is valid. </summary>
        bool IsValid { [return: MarshalAs(UnmanagedType.U1)] get; }
        //! <summary> Returns the number of days til expiry date arrives (mostly seen with Demo licenses). </summary>
        int DaysTillExpiry { get; }

        //! <summary> The number of unallocated device connections remaining in the installed license. </summary>
        ushort RemainingDeviceConnections { get; }
        //! <summary> The number of unallocated Galrarel Control Center clients (e.g. lan client) remaining in the installed license. </summary>
        ushort RemainingLANClients { get; }          
        //! <summary> The number of unallocated lpr channels remaining in the installed license. </summary>
        ushort RemainingLprChannels { get; }         
        //! <summary> The number of unallocated sdk clients remaining in the installed license. </summary>
        ushort RemainingSdkClients { get; }          
        //! <summary> The number of unallocated integration (e.g. access control system etc) clients remaining in the installed license. </summary>
        ushort RemainingIntegrationClients { get; }
        //! <summary> The number of unallocated audio channels remaining in the installed license. </summary>
        ushort RemainingAudioChannels { get; }       
        //! <summary> The number of unallocated text transaction sources remaining in the installed license. </summary>
        ushort RemainingTextTransactSources { get; }
    };
}
