using System;
using System.Collections.Generic;
using System.Threading;

namespace Brimeto.Ssi.DriverProxy.Common.Bridge
{
    /// <summary>
    /// Runs DoWork for each queued item, in order, on a background thread of its own that starts with
    /// the first item.
    /// </summary>
    public class ProcessingQueue<T>
    {
        private readonly Queue<T> mQueue = new Queue<T>();
        private Thread mThread;

        public event EventHandler<ProcessingQueueEventArgs<T>> DoWork;

        /// <summary>
        /// When this many items wait, the oldest is dropped for a new one; 0 keeps every item.
        /// </summary>
        public int MaxQueueSize { get; set; }

        public void QueueForWork(T work)
        {
            lock (mQueue)
            {
                if (MaxQueueSize > 0 && mQueue.Count >= MaxQueueSize)
                {
                    mQueue.Dequeue();
                }
                mQueue.Enqueue(work);
                if (mThread == null)
                {
                    mThread = new Thread(Process) { IsBackground = true, Name = "ProcessingQueue" };
                    mThread.Start();
                }
                Monitor.Pulse(mQueue);
            }
        }

        private void Process()
        {
            while (true)
            {
                T work;
                lock (mQueue)
                {
                    while (mQueue.Count == 0)
                    {
                        Monitor.Wait(mQueue);
                    }
                    work = mQueue.Dequeue();
                }

                EventHandler<ProcessingQueueEventArgs<T>> doWork = DoWork;
                if (doWork != null)
                {
                    doWork(this, new ProcessingQueueEventArgs<T>(work));
                }
            }
        }
    }
}
