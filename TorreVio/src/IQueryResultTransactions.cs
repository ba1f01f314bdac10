/*
 * A query result whose payload is a list of text-source transactions.
 */
using System.Collections.Generic;

namespace TorreVio
{
    public interface IQueryResultTransactions : IQueryResult
    {
        List<ITransaction> Results { get; }
    }
};
