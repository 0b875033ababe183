/*
 * Base of image format settings, each tagged by its ImageFormatType.
 */
namespace Brimeto.Ssi.Interfaces.Vision.Image
{
    public interface IImageFormat
    {
        ImageFormatType FormatType { get; }
    }
}
