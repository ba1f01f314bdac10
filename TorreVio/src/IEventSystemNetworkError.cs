using Selriren;

namespace TorreVio
{
    /// <summary>
    /// The interface and the hub port on which errors were seen.
    /// </summary>
    public interface IEventSystemNetworkError : IEventCategorySystem
    {
        //! <summary> Returns the network interface object involved in this event. </summary>
        INetworkInterface Interface { get; }
        //! <summary> Returns the server (hub) port on which network errors were encountered. </summary>
        ushort Port { get; }
    };
}
