using System;
using System.Linq;
using System.Runtime.InteropServices;
using Selriren;

namespace TorreVio
{
    // Streaming group interface
    public interface IStreamGroup : IDisposable
    {
        /// <summary>
        /// Fires when group settings change; TimeChanged fires when the position moves.
        /// </summary>
        event VoidHandler InfoChanged;
        event VoidHandler TimeChanged;

        //! <summary> Specify which stream in this grouping should request 'full rate' image data. Other members of the group will request 'group rate' image data. </summary>
        IStream FocusedStream { set; }

        //! <summary> Get the playback mode for this stream group </summary>
        PlaybackMode Mode { get; }

        //! <summary> Toggle stream looping. </summary>
        bool Repeat { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        //! <summary> Unpause playback from a paused state. </summary>
        void Play();

        //! <summary> Seek and hold a particular frame indefinitely. </summary>
        void Pause();

        //! <summary> Return whether or not the stream group is paused. </summary>
        bool IsPaused { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> Force a replay exactly one frame forward or backward. </summary>
        void Step([MarshalAs(UnmanagedType.U1)] bool bFwd);

        //! <summary> Specify a replay speed other than 1.0 where 1.0 is approximately real time. 0 causes a pause, 0.1 is very slow, and 2.0 is very fast. </summary>
        double Speed { get; set;}

        //! <summary> Jump playback to a particular time - replay need not be paused.  </summary>
        AvgError SetCurrentPosition(DateTime dateTime);

        //! <summary> Jump existing playback to a particular time with a periphery of minTime and maxTime. </summary>
        AvgError SetCurrentPositionWithBounds(DateTime minTime, DateTime maxTime, DateTime currentTime);

        //! <summary> Returns the min and max replay times supported by this group of streams. </summary>
        void GetCurrentTimeBounds(out DateTime minTime, out DateTime maxTime);
        //! <summary> Returns the current replay time. </summary>
        DateTime CurrentPosition { get; }
    };
}
