/*
 * Sends and receives raw UDP datagrams on one local port behind the ICommunicator interface, and
 * UdpCommunicatorProxy hands a configured instance to CommunicatorProxy. Connect binds a UdpClient
 * to Port and starts a background task that loops on Receive, raising MessageReceived for each
 * datagram. Disconnect ends that loop by setting the shared _disconnecting flag and closing the
 * client, then waits for the task. Failures are swallowed and reported only through false return
 * values.
 */
using System;
using System.Net.Sockets;
using System.Threading.Tasks;
using System.Net;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverProxy.Common.Bridge.Connection;

namespace CaptureParameters
{
    internal class UdpCommunicator : ICommunicator
    {
        public UdpCommunicator()
        {
        }

        private UdpClient _udpClient;
        private Task _receiveWork;
        /// <summary>
        /// Starts true so no receive loop counts as running before Connect; volatile because the
        /// receive task reads it while Disconnect writes it from another thread.
        /// </summary>
        private volatile bool _disconnecting = true;

        public EventHandler<MessageReceivedArgs> MessageReceived { get; set; }

        public event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;

        private ConnectionState _connectionState;
        public ConnectionState ConnectionState
        {
            get { return _connectionState; }
            // Raises the event on every assignment, even when the state is unchanged; copying the
            // handler to a local first means a concurrent unsubscribe cannot null it between the
            // check and the call.
            private set
            {
                _connectionState = value;
                var connectionStateChanged = ConnectionStateChanged;
                if (connectionStateChanged == null)
                    return;
                connectionStateChanged(this, new ConnectionStateChangedEventArgs(null, value));
            }
        }

        public int Port
        {
            get { return _ipPort; }
            set { _ipPort = value; }
        }

        private int _ipPort;

        public bool Connect()
        {
            try
            {
                // Binds to the local port in Port, so Port must be set first; a bind failure goes
                // to the catch and returns false without changing ConnectionState.
                _udpClient = new UdpClient(Port);
                // Must be cleared before the task starts, otherwise Receive would see true and
                // exit at once.
                _disconnecting = false;
                _receiveWork = Task.Factory.StartNew(Receive);
                if (_receiveWork != null)
                {
                    ConnectionState = ConnectionState.Connected;
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }

        public bool CancelConnect()
        {
            Disconnect();
            return true;
        }

        public bool Disconnect()
        {
            try
            {
                UdpClient udpClientTmp = _udpClient;
                _disconnecting = true;
                // Closing the client makes the blocked Receive call in the task throw, which ends
                // the loop; the inner catch absorbs that exception when Wait rethrows it.
                udpClientTmp.Close();

                try
                {
                    _receiveWork.Wait();
                }
                catch (Exception) { }
                _receiveWork = null;

                _udpClient = null;
                ConnectionState = ConnectionState.Disconnected;
                return true;
            }
            catch (Exception) { }
            return false;
        }

        /// <summary>
        /// Exceptions from Send are swallowed, so a failed send gives no signal to the caller.
        /// </summary>
        public void PushMessage(byte[] message)
        {
            if (_udpClient == null)
                return;
            try
            {
                _udpClient.Send(message, message.Length);
            }
            catch (Exception) {}
        }

        private void Receive()
        {
            // Each Receive overwrites remoteEP with the sender's address.
            var remoteEP = new IPEndPoint(IPAddress.Any, Port);
            while (!_disconnecting)
            {
                byte[] receiveData = _udpClient.Receive(ref remoteEP);
                if (MessageReceived != null)
                {
                    try
                    {
                        // Handler exceptions are swallowed so one failing subscriber does not end
                        // the receive loop.
                        MessageReceived(this, new MessageReceivedArgs(receiveData, receiveData.Length));
                    }
                    catch (Exception) { }
                }
            }
        }
    }

    internal class UdpCommunicatorProxy : CommunicatorProxy
    {
        /// <summary>
        /// The port is set through the initializer before the base class gets the communicator, so
        /// a later Connect binds to ipPort.
        /// </summary>
        internal UdpCommunicatorProxy(int ipPort)
            : base(new UdpCommunicator { Port = ipPort })
        {
        }
    }
}
