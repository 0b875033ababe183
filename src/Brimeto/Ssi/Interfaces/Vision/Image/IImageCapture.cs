using System.IO;

namespace Brimeto.Ssi.Interfaces.Vision.Image
{
    public interface IImageCapture : ICapture
    {
        /// <summary>
        /// The encoded image, in Format.
        /// </summary>
        Stream Stream { get; }

        int Width { get; }

        int Height { get; }

        ImageFormatType Format { get; }
    }
}
