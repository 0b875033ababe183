using System;

namespace Brimeto.Ssi.Connection
{
    public class ConnectionStateChangedEventArgs : EventArgs
    {
        public ConnectionStateChangedEventArgs(Exception error, ConnectionState connectionState)
        {
            Error = error;
            ConnectionState = connectionState;
        }

        /// <summary>
        /// The failure that changed the state, or null.
        /// </summary>
        public Exception Error { get; private set; }

        public ConnectionState ConnectionState { get; private set; }
    }
}
