using System;
using System.Collections.Generic;
using System.Linq;
using Selriren;
using System.Net;
using System.Runtime.InteropServices;

namespace TorreVio
{
    /// <summary>
    /// Root object of the sdk instance; it owns hubs, file archives and the factories for streams,
    /// exports, queries and backups, so dispose it last.
    /// </summary>
    public interface IGalrarelControlCenter : IDisposable
    {
        //! <summary> Add event will fire when more servers/hubs become available. </summary>
        event UuidHandler NvrListAdd;
        //! <summary> Add event will fire when more file archives become available. </summary>
        event Uuid2Handler FileArchiveListAdd;

        //! <summary> Returns the default hub port number. </summary>
        int DefaultNvrPortNumber { get; }

        //! <summary> Returns whether or not there are some servers (hubs) available to query from. </summary>
        bool HasNvrs { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> Attempt to add a hub at the given address/port to the sdk instance without authenticating. </summary>
        AvgError AddNvr(string hostname, int port);

        //! <summary> Attempt to add a hub at the given address/port to the sdk instance. </summary>
        AvgError AddNvr(IPEndPoint endPoint);

        //! <summary> Attempt to remove a hub with the given uuid from the sdk instance. </summary>
        AvgError RemoveNvr(string nvrUuid);

        //! <summary>Returns the hub reference for this operation.</summary>
        INvr GetNvr(string nvrUuid);
        //! <summary>Returns the hub reference for this operation.</summary>
        INvr GetNvr(IPAddress address);

        //! <summary> Retrieves the current list of available hubs in this sdk instance. </summary>
        List<INvr> Nvrs { get; }

        //! <summary> Returns whether or not there are some file archives available to query from. </summary>
        bool HasFileArchives { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> Retrieves the object for the given file archive. </summary>
        IFileArchive GetFileArchive(string dataStoreUuid);

        //! <summary> Retrieves the current list of available file archives in the sdk instance. </summary>
        List<IFileArchive> FileArchives { get; }

        //! <summary> 
        //! Create a stream group instance.  A stream group instance is required to create streams of various types.  This object contains common information for all streams of
        //! the same type e.g. a group level playback speed control. 
        //! </summary>
        IStreamGroup CreateStreamGroup(PlaybackMode playbackMode);

        //! <summary> 
        //! Create a stream object that does not yet render any data to anywhere.  To render data to a winform control, use IStreamWindow::StreamControl property with this function.  
        //! To render data to a user-defined callback, use IStreamCallback::Exec with this function.
        //! </summary>
        [Obsolete("Please use CreateStreamWindow to create a stream with a window target and CreateStreamCallback to create a stream with a callback target")]
        AvgError CreateStreamCamera(IEntityCamera camera, IStreamGroup streamGroup, out IStream stream);

        //! <summary> 
        //! Create a stream object that does not yet render any data to anywhere.  Streams created with this object use an arbitrary callback supplied by the user as their target.
        //! The user can specify the mediacoding used for that callback - preferably jpeg or bitmap
        //! </summary>
        AvgError CreateStreamCallback(IEntityCamera camera, IStreamGroup streamGroup, MediaCoding streamFrameType, out IStreamCallback stream);

        //! <summary> 
        //! Create a stream object that does not yet render any data to anywhere.  Streams created with this object contain a winform window as their target.
        //! </summary>
        AvgError CreateStreamWindow(IEntityCamera camera, IStreamGroup streamGroup, out IStreamWindow stream);
        //! <summary> Creates a new export object. </summary>
        AvgError CreateExport(ExportParams exportParams, IEntityCamera camera, DateTime startTime, DateTime endTime, string outputName, out IExport exportInf);

        //! <summary> Create a requestor instance. </summary>
        IRequestor CreateRequestor();

        //! <summary> Create an eventstreamer instance. </summary>
        IEventStreamer CreateEventStreamer();

        /// <summary>
        ///  Create a backup object from the specified hub that will backup the specified devices within the specified time range.
        /// </summary>
        /// <param name="bDeleteOldest">
        /// When the backup target fills to capacity, if this flag is set then oldest video will be deleted from the hub
        /// in order to make room for more of the video being presently backed-up.
        /// If this flag is not set, then the backup will abort if the target fills to capacity.
        /// </param>
        IBackup CreateBackup(string nvrUuid, List<string> deviceIds, DateTime startTime, DateTime endTime, [MarshalAs(UnmanagedType.U1)] bool bDeleteOldest);

        //! <summary> 
        //! Open a file archive located at the specified path.  For each such file archive that is successfully opened, an IFileArchive object is made available in this instance's
        //! list of file archives.  To retrieve that object using the data store uuid provided via the dataStoreUuid output argument.
        //! </summary>
        AvgError OpenFileArchive(string backupFile, out string dataStoreUuid);

        //! <summary> Close all file archives opened by this sdk instance. </summary>
        void CloseAllFileArchives();

        //! <summary> 
        //! Returns or sets the total bytes per second allocation for all aggregate low or reduced rate streaming from the 
        //! server. 0 (zero) means high-rate streaming. 
        //! </summary>
        ulong SystemLimitedRxDataRate { get; set; }

        //! <summary> 
        //! Returns or sets the decompression bias for low or reduced rate stream decompression. 1 means high quality, 4 means low
        //! decompression and max speed
        //! </summary>
        ImageQuality DecompressionBias { get; set; }

        //! <summary> Returns or sets the by-field playback of all H264 interlaced content. </summary>
        bool Deinterlacing { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        //! <summary> 
        //! Returns or sets the greyscale only playback of all H264 colour content. For cameras that are capable of 
        //! providing CODEC H264 'Monochrome' output this setting will try to enable greyscale only output. 
        //! </summary>
        bool Monochrome { [return: MarshalAs(UnmanagedType.U1)] get; [param: MarshalAs(UnmanagedType.U1)] set; }

        //! <summary>
        //! Returns or sets the global audio volume, affecting all streams which use audio.  A value of 0.0f is mute, while a value of 1.0f is max volume.
        //! </summary>
        float GlobalAudioVolume { get; set; }
    };
};
