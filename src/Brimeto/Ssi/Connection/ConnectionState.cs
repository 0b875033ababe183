/*
 * The two states a connection can be in.
 */
namespace Brimeto.Ssi.Connection
{
    public enum ConnectionState
    {
        Disconnected,
        Connected
    }
}
