namespace TorreVio
{
    /// <summary>
    /// Base for database events; names the database that raised it.
    /// </summary>
    public interface IEventCategoryDatabase : IEvent
    {
        //! <summary> Returns the name of the database that was the source of this event. </summary>
        string DatabaseName { get; }
    };
}
