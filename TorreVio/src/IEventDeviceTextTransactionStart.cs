namespace TorreVio
{
    /// <summary>
    /// Pairs with the end event by TextSourceId.
    /// </summary>
    public interface IEventDeviceTextTransactionStart : IEventCategoryDevice
    {
        //! <summary> Returns the unique identifier of the transaction source for which a transaction has occurred. </summary>
        string TextSourceId { get; }
    };
}
