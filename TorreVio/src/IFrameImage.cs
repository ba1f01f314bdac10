/*
 * Adds image geometry to IFrame: exposure time, output size, and source region in integer and
 * float forms.
 */
using System;
using System.Drawing;

namespace TorreVio
{
    public interface IFrameImage : IFrame
    {
        TimeSpan ExposureTime { get; }

        Size Size { get; }                
        RectangleF SourceRoiF { get; }
        Rectangle SourceRoi { get; }
        Size SourceSize { get; }
    }
}
