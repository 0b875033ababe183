/*
 * Capture sizes. Each member name carries its pixel width and height; for example, VGA640x480 is
 * 640 by 480.
 */
namespace Brimeto.Ssi.Interfaces.Vision.Image
{
    public enum Resolution
    {
        FiveMP2592x1944,
        QXGA2048x1536,
        XGA1024x768,
        XGA4TH512x384,
        XGA16TH256x192,
        WVGA752x480,
        WVGA4TH376x240,
        WVGA16TH184x120,
        VGA640x480,
        QQVGA160x120,
        QVGA320x240
    }
}
