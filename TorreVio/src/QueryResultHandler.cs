/*
 * Public query result callback, passing the result and the managed QueryState.
 */
namespace TorreVio
{
    public delegate void QueryResultHandler(IQueryResult result, QueryState queryState);
}
