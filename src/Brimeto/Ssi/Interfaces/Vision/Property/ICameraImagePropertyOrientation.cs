/*
 * Imaging property reporting a camera's orientation as a string.
 */
namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    public interface ICameraImagePropertyOrientation : IImagingProperty
    {
        ImagingPropertyType ImagingPropertyType { get; }

        string Orientation { get; }
    }
}
