/*
 * An SsiException that carries a fixed not-connected message.
 */
namespace Brimeto.Ssi.Connection
{
    public class NotConnectedException : SsiException
    {
        public NotConnectedException()
            : base("The sensor is not connected")
        {
        }
    }
}
