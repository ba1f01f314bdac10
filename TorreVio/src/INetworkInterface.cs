using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Selriren;
using System.Net;

namespace TorreVio
{
    /// <summary>
    /// Network interface described in network events; the speeds are advertised values, not
    /// measured ones.
    /// </summary>
    public interface INetworkInterface
    {
        //! <summary> Type of network interface - ethernet, loopback, tunnel etc. </summary>
        NetworkInterfaceType InterfaceType { get; }
        //! <summary> Advertised maximum bits/second of this interface. </summary>
        ulong InterfaceSpeedBitsPerSec { get; }
        //! <summary> Advertised 'MTU' size of this interface. </summary>
        ushort MTUBits { get; }
        //! <summary> Advertised maximum receipt bytes/second this interface can handle. </summary>
        ulong RxCapacityBytesPerSec { get; }
        //! <summary> Advertised maximum transmit bytes/second that this interface can handle. </summary>
        ulong TxCapacityBytesPerSec { get; }

        //! <summary> List of available IP addresses on this interface. </summary>
        List<NetworkInterfaceAddress> Addresses { get; }
        //! <summary> List of available IP gateways on this interface. </summary>
        List<IPAddress> Gateways { get; }
        //! <summary> Name of this interface. </summary>
        string Name { get; }
        //! <summary> Description of this interface. </summary>
        string Description { get; }
        //! <summary> Friendly name of this interface. </summary>
        string FriendlyName { get; }
        //! <summary> Interface physical address on this interface. </summary>
        string PhysicalAddress { get; }
        

        //! <summary> Network interface types. </summary>
        public enum NetworkInterfaceType
        {
            /// <summary>
            /// Values are fixed numbers; keep them stable.
            /// </summary>
            Other = 0,
            Localhost = 1,
            Ethernet = 2,
            IEEE80211 = 3,
            IEEE1394 = 4,
            Loopback = 5,
            TokenRing = 6,
            PPP = 7,
            ATM = 8,
            Tunnel = 9
        };
    };
};
