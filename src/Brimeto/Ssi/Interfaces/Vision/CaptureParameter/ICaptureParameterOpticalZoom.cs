/*
 * Optical zoom chosen by integer step. GetMagnification reports the factor for any step, and
 * general, image, video and panorama captures all accept it.
 */
namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    public interface ICaptureParameterOpticalZoom : IGeneralCaptureParameter, IImageCaptureParameter, IVideoCaptureParameter, IPanoramicCaptureParameter
    {
        int NumberOfSteps { get; }

        int ZoomStep { get; set; }

        double GetMagnification(int zoomStep);
    }
}
