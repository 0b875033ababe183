/*
 * Imaging property holding a digital zoom step index.
 */
namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    public interface IImagePropertyDigitalZoomStep : IImagingProperty
    {
        int ZoomStep { get; }
    }
}
