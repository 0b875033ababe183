/*
 * Holds a panorama's progress: the images completed, the images in total and a time estimate. All
 * three are set once in the constructor and stored without any range check.
 */
using Brimeto.Ssi.Interfaces.Utilities.Time;
using Brimeto.Ssi.Interfaces.Vision.Panorama;

namespace Brimeto.Ssi.DriverCommon.Interfaces.Vision.Panorama
{
    public class PanoramaEstimate : IPanoramaEstimate
    {
        public PanoramaEstimate(int imagesCompleted, int imagesTotal, TimeEstimate timeEstimate)
        {
            ImagesCompleted = imagesCompleted;
            ImagesTotal = imagesTotal;
            TimeEstimate = timeEstimate;
        }

        public int ImagesCompleted { get; private set; }

        public int ImagesTotal { get; private set; }

        public TimeEstimate TimeEstimate { get; private set; }
    }
}
