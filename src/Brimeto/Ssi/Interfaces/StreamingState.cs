/*
 * The two states a stream can be in, carried by StreamingStateChangedEventArgs.
 */
namespace Brimeto.Ssi.Interfaces
{
    public enum StreamingState
    {
        NotStreaming,
        Streaming
    }
}
