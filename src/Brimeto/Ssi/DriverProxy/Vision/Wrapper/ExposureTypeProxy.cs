/*
 * Proxy-side exposure modes: automatic is zero, manual is one.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper
{
    public enum ExposureTypeProxy
    {
        ET_Automatic = 0,
        ET_Manual
    }
}
