/*
 * Event arguments that carry one work item of any type to handlers.
 */
using System;

namespace Brimeto.Ssi.DriverProxy.Common.Bridge
{
    public class ProcessingQueueEventArgs<T> : EventArgs
    {
        public ProcessingQueueEventArgs(T work)
        {
            Work = work;
        }

        public T Work { get; private set; }
    }
}
