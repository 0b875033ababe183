/*
 * Imaging property carrying a WhiteBalanceType value.
 */
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    public interface IImagePropertyWhiteBalance : IImagingProperty
    {
        WhiteBalanceType WhiteBalanceType { get; }
    }
}
