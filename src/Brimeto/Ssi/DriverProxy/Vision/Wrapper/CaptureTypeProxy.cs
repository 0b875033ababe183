/*
 * Holds the single proxy-side capture kind, image, with value zero.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper
{
    public enum CaptureTypeProxy
    {
        CT_Image = 0,
    }
}
