using System;
using System.Threading.Tasks;

namespace Brimeto.Ssi.DriverCommon
{
    /// <summary>
    /// Begin/End pairs over synchronous methods: Begin runs the method on the thread pool and calls the
    /// callback when it ends; End waits for it and gives its result or throws its exception.
    /// </summary>
    public static class AsyncHelper
    {
        public static IAsyncResult BeginMethod<TResult>(Func<TResult> method, AsyncCallback callback, object state)
        {
            return WithCallback(Task.Factory.StartNew(s => method(), state), callback);
        }

        public static IAsyncResult BeginMethod(Action method, AsyncCallback callback, object state)
        {
            return WithCallback(Task.Factory.StartNew(s => method(), state), callback);
        }

        public static IAsyncResult BeginMethod<TArgument>(Action<TArgument> method, TArgument argument, AsyncCallback callback, object state)
        {
            return BeginMethod(() => method(argument), callback, state);
        }

        public static TResult EndMethod<TResult>(IAsyncResult asyncResult)
        {
            return ((Task<TResult>)asyncResult).GetAwaiter().GetResult();
        }

        public static void EndMethod(IAsyncResult asyncResult)
        {
            ((Task)asyncResult).GetAwaiter().GetResult();
        }

        private static TTask WithCallback<TTask>(TTask task, AsyncCallback callback) where TTask : Task
        {
            if (callback != null)
            {
                task.ContinueWith(t => callback(t));
            }
            return task;
        }
    }
}
