using System;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// NewEvent fires only between Start and Stop; dispose when done.
    /// </summary>
    public interface IEventStreamer : IDisposable
    {
        //! <summary> New event notification - arrives after an event streamer is started. </summary>
        event EventStreamerEventHandler NewEvent;

        //! <summary> Starts the event data streamer with the hub. </summary>
        void Start();

        //! <summary> Stops the event data streamer with the hub. </summary>
        void Stop();
    };
}
