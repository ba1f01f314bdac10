namespace TorreVio
{
    /// <summary>
    /// Ends the transaction opened by the start event with the same TextSourceId.
    /// </summary>
    public interface IEventDeviceTextTransactionEnd : IEventCategoryDevice
    {
        //! <summary> Returns the unique identifier of the transaction source for which a transaction has occurred. </summary>
        string TextSourceId { get; }
    };
}
