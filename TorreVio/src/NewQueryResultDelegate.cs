/*
 * Internal unsafe callback taking a Galrarel.cx pointer and the native IQuery query state.
 */
namespace TorreVio
{
    unsafe delegate void NewQueryResultDelegate(Galrarel.cx* queryResult, Galrarel.IQuery.QueryState_t queryState);
}
