/*
 * Flip state of a capture: not flipped, or flipped along both axes.
 */
namespace Brimeto.Ssi.Interfaces.Vision.Image
{
    public enum FlipType
    {
        NotFlipped,
        HorizontalAndVertical
    }
}
