/*
 * Public callback for a request result, carrying its id, an AvgError and an IFrame.
 */
using System;

namespace TorreVio
{
    public delegate void RequestResultFrameHandler(UInt32 requestId, AvgError error, IFrame frame);
}
