using System;
using System.Linq;
using System.Drawing;
using System.Runtime.InteropServices;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// Base of window and callback streams; Enable turns decoding on and off, and the object must
    /// be disposed.
    /// </summary>
    public interface IStream : IDisposable
    {
        //! <summary> Fires for each as yet undelivered audio sample.  If the handler is not defined, decode and playback of audio samples will still occur. </summary>
        event VoidHandler AudioAvailable;

        //! <summary> Fires for each as yet undelivered two-way audio sample.  If the handler is not defined, acquisition and encode of audio samples will still occur. </summary>
        event VoidHandler AudioOutAvailable;


        //! <summary> Toggle stream decode and present state. </summary>
        bool Enable { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        //! <summary> Returns the dimensions of the video to be displayed and the display format (for e.g. 320X240). </summary>
        Rectangle SourceImageDimensions { get; }

        //! <summary> Configure a source region of the original image to display instead of the entire source image. </summary>
        Rectangle DisplayedSourceRect { get; set; }

        //! <summary> Configure a source region of the original image to display instead of the entire source image. </summary>
        RectangleF DisplayedSourceRectF { get; set; }

        //! <summary> Instruct the decompressor of a change in *desired* image size. This can again be modified by the player constraints. </summary>
        Rectangle DisplayTargetRect { get; }

        //! <summary> Return whether or not the displayed video has accompanying audio data (associated audio device enabled). </summary>
        bool AudioPresent { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> Toggle playback of incoming audio. </summary>
        bool EnableAudio { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set;}

        //! Return whether or not the playing audio has an output channel .  If no speaker (C2000 series) or no sip/uplink (all other servers) is enabled in the device config, AudioOutPresent will return false.
        bool AudioOutPresent { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! Toggle acquisition of outgoing audio.
        bool EnableAudioOut { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set;}

        //! <summary> Best effort method to resolve the exact time that actually showed up on screen from a requested time (retrieved video may be preceded by i-frames). </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool AdjustPlaybackStartTime(DateTime startTime, out DateTime adjustedStartTime);

        //! <summary> Best effort method to resolve the exact time that actually showed up on screen from a requested time (retrieved video may be have i-frames). </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool AdjustPlaybackEndTime(DateTime endTime, out DateTime adjustedEndTime);
    };
}
