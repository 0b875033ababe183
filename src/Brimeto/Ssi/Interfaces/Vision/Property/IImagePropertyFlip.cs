/*
 * Imaging property carrying a FlipType value.
 */
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    public interface IImagePropertyFlip : IImagingProperty
    {
        FlipType FlipType { get; }
    }
}
