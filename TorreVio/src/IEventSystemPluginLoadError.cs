using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Names the plugin that failed to load.
    /// </summary>
    public interface IEventSystemPluginLoadError : IEventCategorySystem
    {
        //! <summary> Returns the name of the plugin that failed to load. </summary>
        string PluginName { get; }
    };
}
