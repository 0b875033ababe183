/*
 * Kinds of capture that a capture object reports; Image is the only member.
 */
namespace Brimeto.Ssi.Interfaces.Vision.Image
{
    public enum CaptureType
    {
        Image
    }
}
