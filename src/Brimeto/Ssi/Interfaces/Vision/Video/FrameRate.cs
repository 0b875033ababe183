/*
 * Selectable video frame rates, named by frames per second.
 */
namespace Brimeto.Ssi.Interfaces.Vision.Video
{
    public enum FrameRate
    {
        Fps05,
        Fps10,
        Fps15,
        Fps20,
        Fps25
    }
}
