/*
 * Video-only quality setting held as a double, with no declared range.
 */
namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    public interface ICaptureParameterVideoQuality : IVideoCaptureParameter
    {
        double Quality { get; set; }
    }
}
