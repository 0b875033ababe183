namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    public interface ICaptureParameterPanoramaOverlap : IPanoramicCaptureParameter
    {
        /// <summary>
        /// Overlap of neighbouring images in percent.
        /// </summary>
        int Overlap { get; set; }
    }
}
