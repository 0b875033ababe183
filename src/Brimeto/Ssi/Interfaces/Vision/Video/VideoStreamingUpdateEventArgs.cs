/*
 * Event data for VideoUpdate, wrapping a single image capture that is set at construction and
 * never replaced.
 */
using System;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.Interfaces.Vision.Video
{
    public class VideoStreamingUpdateEventArgs : EventArgs
    {
        public VideoStreamingUpdateEventArgs(IImageCapture capture)
        {
            Capture = capture;
        }

        /// <summary>
        /// One video frame.
        /// </summary>
        public IImageCapture Capture { get; private set; }
    }
}
