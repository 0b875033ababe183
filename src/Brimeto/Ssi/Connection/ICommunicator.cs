using System;

namespace Brimeto.Ssi.Connection
{
    /// <summary>
    /// A message transport: connects, sends messages and hands each received message to MessageReceived.
    /// </summary>
    public interface ICommunicator
    {
        EventHandler<MessageReceivedArgs> MessageReceived { get; set; }

        event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;

        ConnectionState ConnectionState { get; }

        bool Connect();

        bool CancelConnect();

        bool Disconnect();

        void PushMessage(byte[] message);
    }
}
