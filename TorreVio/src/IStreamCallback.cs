using System;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;

namespace TorreVio
{
    // Callback stream interface
    public interface IStreamCallback : IStream
    {
        //! <summary> Enable calling the user callback with the next (non-blocking) available frame.  AsyncGetFrame/CancelGetFrame will block while this is enabled.  </summary>
        bool QueueingEnabled { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        //! <summary> Stream frame type as required for subsequent user callback delivery.  By default this value will match the stream compression type. </summary>
        MediaCoding StreamFrameType { get; set; }

        //! <summary> Stream output image size specification. </summary>
        Size OutputSize { get; set; }

        //! <summary> JPEG encode quality specification - on a scale from 0 to 1. </summary>
        float EncodeQuality { get; set; }

        // Synchronous, obsolete interface. Must call CancelGetFrame() method repeatedly to determine complete state.
        IFrame GetFrame(TimeSpan timeout);

        // Asynchronous interface. Must query CancelGetFrame with result when completed.
        IAsyncResult BeginGetFrame(TimeSpan timeout, AsyncCallback asyncCallback, Object asyncState);
        /// <summary>
        /// Call CancelGetFrame after this until it returns true.
        /// </summary>
        IFrame EndGetFrame(IAsyncResult asyncResult);

        // Ensure completion of the previously issued GetFrame() call. Must call until the method returns true.
        [return: MarshalAs(UnmanagedType.U1)]
        bool CancelGetFrame(IAsyncResult asyncResult);
    }
}
