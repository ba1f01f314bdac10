/*
 * Lets a frame such as IFrameImageRaw hand out its content as a Bitmap.
 */
using System.Drawing;

namespace TorreVio
{
    public interface IFrameBitmapRepresentation
    {
        Bitmap GetBitmap();
    }
}
