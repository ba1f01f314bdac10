/*
 * Read-only view of one transaction line: its text and its timestamp.
 */
using System;

namespace TorreVio
{
    public interface ITransactionLine
    {
        string Text { get; }
        DateTime Timestamp { get; }
    }
}
