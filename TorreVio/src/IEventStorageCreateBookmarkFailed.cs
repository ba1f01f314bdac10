namespace TorreVio
{
    /// <summary>
    /// Gives the bookmark name whose creation failed.
    /// </summary>
    public interface IEventStorageCreateBookmarkFailed : IEventCategoryStorage
    {
        //! <summary> Returns the name of the backup bookmark name that failed. </summary>
        string BookmarkName { get; }
    };
}
