/*
 * Sharpness modifier with a MaxSharpnessValue, accepted by general, image, video and panorama
 * captures.
 */
namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    public interface ICaptureParameterSharpness : IGeneralCaptureParameter, IImageCaptureParameter, IVideoCaptureParameter, IPanoramicCaptureParameter
    {
        int MaxSharpnessValue { get; }

        int SharpnessModifier { get; set; }
    }
}
