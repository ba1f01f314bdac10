using System;
using System.Drawing;

namespace TorreVio
{
    /// <summary>
    /// Kept only for older callers; use IFrame.
    /// </summary>
    [global::System.Obsolete("IImage has been replaced by the IFrame interfaces")]
    public interface IImage : IDisposable
    {
        //! <summary> Actual image capture time. </summary>
        DateTime Timestamp { get; }

        //! <summary> Image data in the form of a .NET/Monoproduct Bitmap. </summary>
        Bitmap Bitmap { get; }
    }
}
