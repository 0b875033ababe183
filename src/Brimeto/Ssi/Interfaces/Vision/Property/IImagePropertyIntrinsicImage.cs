namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    public interface IImagePropertyIntrinsicImage : IImagingProperty
    {
        /// <summary>
        /// The part of the sensor that the image shows, in sensor pixels.
        /// </summary>
        int OffsetX { get; }

        int OffsetY { get; }

        int Width { get; }

        int Height { get; }
    }
}
