/*
 * Read-only view of a text transaction: its source id and name, its start and end times, and its
 * lines.
 */
using System;
using System.Collections.Generic;

namespace TorreVio
{
    public interface ITransaction
    {
        string TextSourceId { get; }
        string TextSourceName { get; }
        DateTime TransactionStart { get; }
        DateTime TransactionEnd { get; }
        List<ITransactionLine> Lines { get; }
    }
}
