/*
 * Event data carrying the streaming state after a change; the state is fixed at construction.
 */
using System;

namespace Brimeto.Ssi.Interfaces
{
    public class StreamingStateChangedEventArgs : EventArgs
    {
        public StreamingStateChangedEventArgs(StreamingState state)
        {
            State = state;
        }

        public StreamingState State { get; private set; }
    }
}
