namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    public interface IImagePropertyIntrinsic : IImagingProperty
    {
        /// <summary>
        /// Focal length in pixels.
        /// </summary>
        double FocalLength { get; }

        double PrincipalPointX { get; }

        double PrincipalPointY { get; }
    }
}
