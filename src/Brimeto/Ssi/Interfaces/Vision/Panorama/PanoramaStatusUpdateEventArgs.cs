/*
 * Event data wrapping a progress estimate for a panorama run. The estimate is fixed at
 * construction.
 */
using System;

namespace Brimeto.Ssi.Interfaces.Vision.Panorama
{
    public class PanoramaStatusUpdateEventArgs : EventArgs
    {
        public PanoramaStatusUpdateEventArgs(IPanoramaEstimate estimate)
        {
            Estimate = estimate;
        }

        public IPanoramaEstimate Estimate { get; private set; }
    }
}
