/*
 * A disposable frame exposing its media coding, timestamp, and bytes as an array or stream.
 */
using System;

namespace TorreVio
{
    public interface IFrame : IDisposable
    {
        MediaCoding Type { get; }

        DateTime Timestamp { get; }

        byte[] GetAsArray();
        System.IO.Stream GetAsStream();
    }
}
