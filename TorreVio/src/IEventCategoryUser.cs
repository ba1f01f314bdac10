using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Base for user events; UserId and ClientUuid hold only for the current session, so do not
    /// store them for later.
    /// </summary>
    public interface IEventCategoryUser : IEvent
    {
        //! <summary> The (session-specific) user identifier for the user reporting this event. </summary>
        uint UserId { get; }
        //! <summary> The name of the user reporting this event. </summary>
        string UserName { get; }
        //! <summary> The (session-specific) client id for the user reporting this event. </summary>
        string ClientUuid { get; }
        //! <summary> The name of the client reporting this event. </summary>
        string ClientName { get; }
    };
}
