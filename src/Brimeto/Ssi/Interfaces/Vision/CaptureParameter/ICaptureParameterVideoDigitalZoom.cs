/*
 * Digital zoom for video only, set by step, with a magnification lookup for each step.
 */
namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    public interface ICaptureParameterVideoDigitalZoom : IVideoCaptureParameter
    {
        int NumberOfSteps { get; }

        int ZoomStep { get; set; }

        double GetMagnification(int zoomStep);
    }
}
