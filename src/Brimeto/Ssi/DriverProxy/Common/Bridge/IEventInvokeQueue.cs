namespace Brimeto.Ssi.DriverProxy.Common.Bridge
{
    /// <summary>
    /// Hands queued events to the handlers on a thread of its own, in order.
    /// </summary>
    public interface IEventInvokeQueue<T>
    {
        ProxySensor Sensor { get; }

        void Enqueue(T eventArgs);
    }
}
