using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Async query; results arrive through ResultReceived or GetQueryResults, and the object must
    /// be disposed.
    /// </summary>
    public interface IQuery : IDisposable
    {
        //! <summary> Fires each time a result list is available. </summary>
        event QueryResultHandler ResultReceived;

        //! <summary> Fires if an error occurs during query execution. </summary>
        event VoidHandler ErrorOccurred;

        //! <summary> Begins an asynchronous query, with any errors or failures to start the query being reported via the return value. </summary>
        AvgError Execute();

        //! <summary> Halts an existing query. </summary>
        AvgError Cancel();

        //! <summary> Returns whether or not a query has been executed, is complete, or required modification. </summary>
        QueryState State { get; }

        //! <summary> Returns whether or not a query has executed successfully, or has been terminated with an error.  </summary>
        AvgError Error { get; }

        //! <summary> Returns any results currently in the retrieval buffer. </summary>
        List<IQueryResult> GetQueryResults([MarshalAs(UnmanagedType.U1)] bool bFlush);
    };
};
