/*
 * Image format setting: list or test the format types, build a format with CreateImageFormat, then
 * assign it to ImageFormat.
 */
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    public interface ICaptureParameterImageFormat : IImageCaptureParameter
    {
        IEnumerable<ImageFormatType> ListSupportedImageFormatTypes();

        bool IsSupported(ImageFormatType imageFormatType);

        IImageFormat CreateImageFormat(ImageFormatType type);

        IImageFormat ImageFormat { get; set; }
    }
}
