/*
 * Imaging property carrying the integer ID of a camera.
 */
namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    public interface ICameraImagePropertyCameraId : IImagingProperty
    {
        ImagingPropertyType PropertyType { get; }

        int ID { get; }
    }
}
