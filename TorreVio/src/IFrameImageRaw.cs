using System;
using Galrarel;

namespace TorreVio
{
    /// <summary>
    /// Intermediate object that gets the native decoded format
    /// Limited formats.  Do not use 422RGB.
    /// </summary>
    public interface IFrameImageRaw : IFrameImage, IFrameBitmapRepresentation
    {
        /// <summary>
        /// Format used by the parameterless getters.
        /// </summary>
        PixelFormat DefaultPixelFormat { get; }

        /// <summary>
        /// Stride is a UInt16, so rows longer than 65535 bytes cannot be asked for.
        /// </summary>
        byte[] GetAsArray(PixelFormat format, UInt16 stride);

        System.IO.Stream GetAsStream(PixelFormat format, UInt16 stride);
    }
}
