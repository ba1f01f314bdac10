/*
 * A query result holding events, each in a Result that pairs the event with its linked event.
 */
using System.Collections.Generic;

namespace TorreVio
{
    public interface IQueryResultEvents : IQueryResult
    {
        public struct Result
        {
            public IEvent originalEvent;
            public IEvent linkedEvent;
        };

        List<Result> Results { get; }
    };
}
