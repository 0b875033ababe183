/*
 * An image format that carries only its format type, fixed at construction.
 */
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Image
{
    public class ImageFormatBasic : IImageFormat
    {
        public ImageFormatBasic(ImageFormatType formatType)
        {
            FormatType = formatType;
        }

        public ImageFormatType FormatType { get; private set; }
    }
}
