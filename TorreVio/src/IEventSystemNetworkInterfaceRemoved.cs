using Selriren;

namespace TorreVio
{
    /// <summary>
    /// The interface object that no longer exists.
    /// </summary>
    public interface IEventSystemNetworkInterfaceRemoved : IEventCategorySystem
    {
        //! <summary> Returns the network interface object that no longer exists. </summary>
        INetworkInterface Interface { get; }
    };
}
