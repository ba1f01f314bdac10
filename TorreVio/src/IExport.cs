using System;
using Selriren;

namespace TorreVio
{
    /// <summary>
    /// One clip export set at creation; Stop leaves partial files on disk, Pause can be undone with
    /// Resume, and Error holds the result.
    /// </summary>
    public interface IExport : IDisposable
    {
        //! <summary> Progress changed event. </summary>
        event ExportProgressHandler ProgressChanged;

        //! <summary> Commences an export using the arguments supplied at instance creation. </summary>
        AvgError Start();

        //! <summary> Stops a clip export process.  Partial files will remain on disk after this operation has been called. </summary>
        AvgError Stop();

        //! <summary> Pauses a clip export process - restart using IExport::Resume. </summary>
        AvgError Pause();

        //! <summary> Resumes a paused export process. </summary>
        AvgError Resume();

        //! <summary> Return the current value of the exporter state. </summary>
        ExportState State { get; }

        //! <summary> Return the current value of the exporter progress. Is an aggregention of file size export, and when, if required, live data export has been completed, file size is incremented...</summary>
        ExportProgress Progress { get; }

        //! <summary> Return a code representing the result of export. </summary>
        AvgError Error { get; }
    };
};
