/*
 * Proxy-side flip states: unflipped is zero, flipped on both axes is one.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper
{
    public enum FlipTypeProxy
    {
        FT_NotFlipped = 0,
        FT_HorizontalAndVertical
    }
}
