/*
 * Kinds of query result: Events is 0 and Transactions is 1.
 */
namespace TorreVio
{
    public enum QueryResultType
    {
        Events,
        Transactions
    }
}
