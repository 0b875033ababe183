using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverProxy.Common.Wrapper;

namespace Brimeto.Ssi.DriverProxy.Common.Bridge.Connection
{
    /// <summary>
    /// Gives the driver a managed communicator: the driver's connect, disconnect and push calls go to
    /// it, and every message it receives goes to the driver.
    /// </summary>
    public class CommunicatorProxy : ICommunicatorProxy
    {
        private readonly ICommunicator mCommunicator;

        public CommunicatorProxy(ICommunicator communicator)
        {
            mCommunicator = communicator;
            mCommunicator.MessageReceived = (sender, e) => messageReceived(e.Message, e.Length);
        }

        public override bool connect()
        {
            return mCommunicator.Connect();
        }

        public override bool disconnect()
        {
            return mCommunicator.Disconnect();
        }

        public override void pushMessage(byte[] message)
        {
            mCommunicator.PushMessage(message);
        }
    }
}
