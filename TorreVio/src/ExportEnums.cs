using Selriren;

namespace TorreVio
{
    //! Export types.
    public enum ExportType
    {
        /// <summary>
        /// Numeric values may cross to native code or be stored, so keep each number fixed and add
        /// new formats only with new values.
        /// </summary>
        AVE = 0,
        AVI = 1,    //! AVI supports H264 only
        PNG = 2,    //! PNG exports support JPEG2000 only
        JPEG = 3,  //! JPEG exports support JPEG2000 only
        TIFF = 4,  //! TIFF exports support JPEG2000 only
        PGM = 5,
        PDF = 6,    //! PDF exports support JPEG2000 only
        WAV = 7
    };

    //! Export states
    public enum ExportState
    {
        /// <summary>
        /// Values are fixed numbers; Completed, Stopped and Failure end an export, while Paused can
        /// go back to Executing through Resume.
        /// </summary>
        Initializing = 0,
        Executing = 1,
        Paused = 2,
        Completed = 3,
        Stopped = 4,
        Failure = 5
    };
}

namespace TorreVio
{
    /// <summary>
    /// The settings an export is created with.
    /// </summary>
    public class ExportParams
    {
    }

    /// <summary>
    /// The progress an export reports.
    /// </summary>
    public struct ExportProgress
    {
    }

    public delegate void ExportProgressHandler(ExportProgress progress);

    /// <summary>
    /// What a requestor asks the server for.
    /// </summary>
    public class RequestParams
    {
    }
}
