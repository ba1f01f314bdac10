using System;
using System.Linq;
using Selriren;
using System.Runtime.InteropServices;

namespace TorreVio
{
    /// <summary>
    /// Requests images by id; the result handler carries the requestId that was passed.
    /// </summary>
    public interface IRequestor : IDisposable
    {
        //! <summary> Request result notification. </summary>
        [global::System.Obsolete("ResultReceived has been replaced by ResultFrameReceived")]
        event RequestResultHandler ResultReceived;

        //! <summary> Request result notification. </summary>
        event RequestResultFrameHandler ResultFrameReceived;

        //! <summary> Return the number of requests still waiting to be retrieved from the server.  </summary>
        uint OutstandingImageCount { get; }

        //! <summary> Query the server with the given id, using the provided parameters(for e.g. device, time, output image size). </summary>
        void Query(uint requestId, RequestParams @params);

        //! <summary> Return true if still waiting for server response. </summary>
        bool IsBusy { [return: MarshalAs(UnmanagedType.U1)] get; }
    };
};
