/*
 * Progress of a panorama: images completed out of the total, plus a time estimate.
 */
using Brimeto.Ssi.Interfaces.Utilities.Time;

namespace Brimeto.Ssi.Interfaces.Vision.Panorama
{
    public interface IPanoramaEstimate
    {
        int ImagesCompleted { get; }

        int ImagesTotal { get; }

        TimeEstimate TimeEstimate { get; }
    }
}
