/*
 * Event data carrying the new panorama state. It is set once in the constructor and is read-only
 * afterwards.
 */
using System;

namespace Brimeto.Ssi.Interfaces.Vision.Panorama
{
    public class PanoramaStateChangedEventArgs : EventArgs
    {
        public PanoramaStateChangedEventArgs(PanoramaState state)
        {
            State = state;
        }

        public PanoramaState State { get; private set; }
    }
}
