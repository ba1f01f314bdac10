/*
 * The common base of the events and transactions results that IQuery returns.
 */
using System;

namespace TorreVio
{
    public interface IQueryResult
    {
        QueryResultType Type { get; }
    };
};
