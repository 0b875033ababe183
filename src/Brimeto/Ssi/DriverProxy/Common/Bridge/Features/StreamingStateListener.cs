/*
 * Receives streaming state changes from the driver and maps each driver value to the contract
 * value through a two-entry table. It queues the resulting event, so the handlers run later from
 * the queue and not inside the driver's callback.
 */
using System;
using Brimeto.ContractsProxy.Bridge;
using Brimeto.Ssi.DriverProxy.Common.Wrapper;
using Brimeto.Ssi.Interfaces;

namespace Brimeto.Ssi.DriverProxy.Common.Bridge.Features
{
    /// <summary>
    /// Driver listener for streaming state changes; queues each change as an event.
    /// </summary>
    public class StreamingStateListener : IStreamingStateChangedListenerProxy, IListenerBridge<StreamingStateChangedEventArgs>
    {
        public class StreamingStateMap : MappingTable<StreamingStateMap, StreamingState, StreamingStateProxy>
        {
            protected override void Fill()
            {
                Add(StreamingState.NotStreaming, StreamingStateProxy.SS_NotStreaming);
                Add(StreamingState.Streaming, StreamingStateProxy.SS_Streaming);
            }
        }

        public IEventInvokeQueue<StreamingStateChangedEventArgs> EventInvokeQueue { get; set; }

        public EventHandler<StreamingStateChangedEventArgs> EventHandler { get; set; }

        public override void onStreamingStateChanged(StreamingStateProxy state)
        {
            IEventInvokeQueue<StreamingStateChangedEventArgs> eventInvokeQueue = EventInvokeQueue;
            // With no queue attached, as after the listener is removed from its container, the
            // change is dropped.
            if (eventInvokeQueue == null)
            {
                return;
            }
            // A driver value missing from the table makes MapValueToKey throw ArgumentException
            // here, inside the driver's callback.
            eventInvokeQueue.Enqueue(new StreamingStateChangedEventArgs(StreamingStateMap.Map.MapValueToKey(state)));
        }
    }
}
