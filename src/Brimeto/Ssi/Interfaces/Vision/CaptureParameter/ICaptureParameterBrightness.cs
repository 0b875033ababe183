/*
 * A brightness setting taken by all four capture kinds, with MinBrightness and MaxBrightness
 * giving its bounds.
 */
namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    public interface ICaptureParameterBrightness : IGeneralCaptureParameter, IImageCaptureParameter, IVideoCaptureParameter, IPanoramicCaptureParameter
    {
        int MinBrightness { get; }

        int MaxBrightness { get; }

        int Brightness { get; set; }
    }
}
