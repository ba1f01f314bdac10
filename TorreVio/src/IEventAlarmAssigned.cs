using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Assignment event; UserId can be looked up in user management.
    /// </summary>
    public interface IEventAlarmAssigned : IEventCategoryAlarm
    {
        //! <summary> Returns the id of the user assigned to the alarm - valid to pass into IUserManagement::UserGetById. </summary>
        uint UserId { get; }
        //! <summary> Returns the name of the user assigned to the alarm. </summary>
        string UserName { get; }
    };
}
