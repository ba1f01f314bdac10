// Stand-in for the host program's types that a plug-in reports device states with.
using System;

namespace PluginSupport
{
    /// <summary>
    /// A device's new state, as a plug-in reports it to the host.
    /// </summary>
    public class StateChangedEventArgs : EventArgs
    {
        public short StateId { get; set; }
    }
}

namespace PluginSupport.Enums
{
    public enum DeviceStates : short
    {
        NORMAL = 0
    }
}
