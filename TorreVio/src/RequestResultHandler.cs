/*
 * Obsolete image callback; because the error flag is false, using it gives a warning but still
 * compiles.
 */
using System;

namespace TorreVio
{
    [Obsolete("RequestResultHandler has been replaced by RequestResultFrameHandler", false)]
    public delegate void RequestResultHandler(UInt32 requestId, AvgError error, IImage image);
}
