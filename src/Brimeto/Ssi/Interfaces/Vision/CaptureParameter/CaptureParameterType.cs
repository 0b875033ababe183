/*
 * Keys for the capture parameter kinds, used by ICameraFeature to list, test and create parameters
 * and reported by ICaptureParameter.Type.
 */
namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    public enum CaptureParameterType
    {
        Brightness,
        FrameRateMaximum,
        ImageFormat,
        ImageResolution,
        OpticalZoom,
        Sharpness,
        VideoDigitalZoom,
        VideoQuality,
        WhiteBalance,
        Frame,
        VideoResolution,
        PanoramaOverlap
    }
}
