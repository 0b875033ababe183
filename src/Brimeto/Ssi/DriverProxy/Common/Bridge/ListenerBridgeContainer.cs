/*
 * Shares one driver listener among all handlers of an event and hands events from that listener to
 * the handlers on a queue thread. Add and Remove work under one lock. The first handler makes Add
 * create and register the listener, and Remove unregisters, detaches and disposes it once the
 * handler list becomes empty. The listener enqueues into this container, and the queue's DoWork
 * calls Invoke for each event in order.
 */
using System;

namespace Brimeto.Ssi.DriverProxy.Common.Bridge
{
    /// <summary>
    /// Holds the handlers of one event: registers one driver listener when the first handler is added,
    /// removes and disposes it when the last one goes, and invokes the handlers from its queue, off the
    /// driver's callback. A handler that throws is logged and reported; later events still arrive.
    /// </summary>
    public class ListenerBridgeContainer<TArgs, TListener> : IEventInvokeQueue<TArgs> where TListener : class, IListenerBridge<TArgs>, IDisposable, new()
    {
        private readonly Action<TListener> mAddListener;
        private readonly Action<TListener> mRemoveListener;
        private readonly ProcessingQueue<TArgs> mQueue = new ProcessingQueue<TArgs>();
        private readonly object mLock = new object();
        private TListener mListener;

        public ListenerBridgeContainer(ProxySensor sensor, Action<TListener> addListener, Action<TListener> removeListener)
        {
            Sensor = sensor;
            mAddListener = addListener;
            mRemoveListener = removeListener;
            mQueue.DoWork += Invoke;
        }

        public ProxySensor Sensor { get; private set; }

        public void Add(EventHandler<TArgs> handler)
        {
            lock (mLock)
            {
                if (mListener != null)
                {
                    mListener.EventHandler += handler;
                    return;
                }

                // The listener is registered through mAddListener before it is stored, so if
                // registration throws, nothing is kept and the next Add tries again.
                TListener listener = new TListener();
                listener.EventInvokeQueue = this;
                listener.EventHandler = handler;
                mAddListener(listener);
                mListener = listener;
            }
        }

        public void Remove(EventHandler<TArgs> handler)
        {
            lock (mLock)
            {
                if (mListener == null)
                {
                    return;
                }

                mListener.EventHandler -= handler;
                if (mListener.EventHandler == null)
                {
                    mRemoveListener(mListener);
                    // Detaching the queue before disposing lets a listener that checks its queue,
                    // as StreamingStateListener does, drop any late callbacks.
                    mListener.EventInvokeQueue = null;
                    mListener.Dispose();
                    mListener = null;
                }
            }
        }

        public void Enqueue(TArgs eventArgs)
        {
            mQueue.QueueForWork(eventArgs);
        }

        private void Invoke(object sender, ProcessingQueueEventArgs<TArgs> e)
        {
            // mListener is read without the lock, so events still queued after the last handler is
            // removed find it null and are dropped.
            TListener listener = mListener;
            EventHandler<TArgs> handlers = (listener == null) ? null : listener.EventHandler;
            if (handlers == null)
            {
                return;
            }

            // Each handler runs on its own, so one that throws is logged and reported while the
            // remaining handlers still get the event.
            foreach (EventHandler<TArgs> handler in handlers.GetInvocationList())
            {
                try
                {
                    handler(listener, e.Work);
                }
                catch (Exception ex)
                {
                    Sensor.ErrorLog(string.Format("EventHandler<{0}>", typeof(TArgs).FullName), ex, string.Format("Triggering Event handler with {0}", typeof(TArgs).FullName));
                    EventHandlerExceptionNotifier.Instance.OnExceptionOccured(this, ex);
                }
            }
        }
    }
}
