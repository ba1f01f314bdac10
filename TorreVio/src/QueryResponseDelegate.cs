/*
 * Two internal unsafe response callbacks that share a request id and AvgError_t and differ only in
 * the result pointer type: Galrarel.dl or Galrarel.dk.
 */
using System;

namespace TorreVio
{
    unsafe delegate void QueryResponseFrameDelegate(UInt32 requestId, Galrarel.AvgError_t error, Galrarel.dl* pResult);
    unsafe delegate void QueryResponseDelegate(UInt32 requestId, Galrarel.AvgError_t error, Galrarel.dk* pResult);
}
