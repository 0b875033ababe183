using System;

namespace Brimeto.Ssi.DriverProxy.Common.Bridge
{
    /// <summary>
    /// A driver listener that turns the driver's callbacks into events for EventHandler, queued on
    /// EventInvokeQueue.
    /// </summary>
    public interface IListenerBridge<T>
    {
        IEventInvokeQueue<T> EventInvokeQueue { get; set; }

        EventHandler<T> EventHandler { get; set; }
    }
}
