/*
 * Read-only imaging property exposing two distortion coefficients taken from the driver.
 */
namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    public interface IImagePropertyIntrinsicDistortion : IImagingProperty
    {
        /// <summary>
        /// Radial distortion coefficients.
        /// </summary>
        double K1 { get; }

        double K2 { get; }
    }
}
