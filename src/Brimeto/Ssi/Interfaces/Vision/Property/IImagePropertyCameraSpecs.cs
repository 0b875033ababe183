namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    public interface IImagePropertyCameraSpecs : IImagingProperty
    {
        /// <summary>
        /// Focal length of the lens in millimetres.
        /// </summary>
        double FocalLength { get; }

        /// <summary>
        /// Edge of one sensor pixel in micrometres.
        /// </summary>
        double PixelSize { get; }
    }
}
