/*
 * Event data for one panorama image: the capture and its index within the run. Both are fixed at
 * construction, and callers can only read them.
 */
using System;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.Interfaces.Vision.Panorama
{
    public class PanoramaUpdateEventArgs : EventArgs
    {
        public PanoramaUpdateEventArgs(ICapture capture, int imageIndex)
        {
            Capture = capture;
            ImageIndex = imageIndex;
        }

        public ICapture Capture { get; private set; }

        public int ImageIndex { get; private set; }
    }
}
