/*
 * Encodings that an image capture's Format property can report.
 */
namespace Brimeto.Ssi.Interfaces.Vision.Image
{
    public enum ImageFormatType
    {
        IFT_Bmp,
        IFT_Jpg,
        IFT_Raw,
        IFT_TIF,
        IFT_RGBA,
        IFT_H264
    }
}
