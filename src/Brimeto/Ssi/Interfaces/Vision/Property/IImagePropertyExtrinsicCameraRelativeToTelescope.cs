namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    public interface IImagePropertyExtrinsicCameraRelativeToTelescope : IImagingProperty
    {
        /// <summary>
        /// Offset of the camera's centre from the telescope's, in metres.
        /// </summary>
        double X { get; }

        double Y { get; }

        double Z { get; }
    }
}
