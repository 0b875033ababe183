/*
 * Proxy-side video encoding choices: none at zero, then H264 at one.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper
{
    public enum EncodingProxy
    {
        E_None = 0,
        H264
    }
}
