namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    /// <summary>
    /// A setting that a capture, video stream or panorama is given; the marker interfaces below tell
    /// which of them take it.
    /// </summary>
    public interface ICaptureParameter
    {
        CaptureParameterType Type { get; }
    }

    public interface IGeneralCaptureParameter : ICaptureParameter
    {
    }

    public interface IImageCaptureParameter : ICaptureParameter
    {
    }

    public interface IVideoCaptureParameter : ICaptureParameter
    {
    }

    public interface IPanoramicCaptureParameter : ICaptureParameter
    {
    }
}
