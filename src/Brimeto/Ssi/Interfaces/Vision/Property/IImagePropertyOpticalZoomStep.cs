/*
 * Imaging property holding an optical zoom step index.
 */
namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    public interface IImagePropertyOpticalZoomStep : IImagingProperty
    {
        int ZoomStep { get; }
    }
}
