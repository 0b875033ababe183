using System;
using System.IO;

namespace Brimeto.Ssi.DriverProxy.Common.Bridge
{
    /// <summary>
    /// Tells of exceptions that event handlers threw, which would otherwise end on a queue's thread.
    /// </summary>
    public class EventHandlerExceptionNotifier
    {
        public static EventHandlerExceptionNotifier Instance { get; } = new EventHandlerExceptionNotifier();

        public event EventHandler<ErrorEventArgs> ExceptionOccured;

        public void OnExceptionOccured(object sender, Exception exception)
        {
            EventHandler<ErrorEventArgs> exceptionOccured = ExceptionOccured;
            if (exceptionOccured != null)
            {
                exceptionOccured(sender, new ErrorEventArgs(exception));
            }
        }
    }
}
