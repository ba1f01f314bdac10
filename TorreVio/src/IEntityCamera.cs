using System.Runtime.InteropServices;
using Selriren;
using System.Drawing;

namespace TorreVio
{
    /// <summary>
    /// A video channel entity; manual recording changes and errors arrive through the two events
    /// below.
    /// </summary>
    public interface IEntityCamera : IEntity
    {
        /// <summary>
        /// Fires when manual recording turns on or off; a failed SetManualRecord is raised through
        /// ManualRecordError.
        /// </summary>
        event ManualRecordStateChangeHandler ManualRecordStateChange;
        event ManualRecordErrorHandler ManualRecordError;

        //! <summary> Returns the default still or video image size output - not a real size in pixels. </summary>
        Size DefaultImageSize { get; }

        //! <summary> Returns the ptz controllable object that controls this camera. </summary>
        IEntityPtz GetControllingPtz();

        //! <summary> Returns whether or not manual recording is enabled. </summary>
        bool IsManualRecord { [return: MarshalAs(UnmanagedType.U1)] get; }

        //! <summary> Enables or disables manual recording. </summary>
        void SetManualRecord([MarshalAs(UnmanagedType.U1)] bool bEnableManualRecord);

        //! <summary> Returns true if this camera contains any recorded data. </summary>
        bool HasRecordedData { [return: MarshalAs(UnmanagedType.U1)] get; }
    };
};
