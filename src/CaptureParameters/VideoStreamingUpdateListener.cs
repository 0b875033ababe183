/*
 * Receives video streaming updates from the driver proxy and raises them as public events. Each
 * update's capture is cloned, wrapped in an ImageCapture and queued on a ProcessingQueue. The
 * queue's DoWork handler, OnWork, invokes the assigned EventHandler with a
 * VideoStreamingUpdateEventArgs built from the capture. Handler exceptions are logged through the
 * sensor and passed to EventHandlerExceptionNotifier instead of propagating.
 */
using System;
using Brimeto.Ssi;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Vision.Video;

namespace CaptureParameters
{
    internal class VideoStreamingUpdateListener : IVideoStreamingUpdateListenerProxy, IListenerBridge<VideoStreamingUpdateEventArgs>
    {
        private ProcessingQueue<ImageCapture> mProxyVideoStreamingUpdateListenerProcessingQueue;
        private IEventInvokeQueue<VideoStreamingUpdateEventArgs> mEventInvokeQueue;
        private EventHandler<VideoStreamingUpdateEventArgs> mEventHandler;

        public VideoStreamingUpdateListener()
        {
            mProxyVideoStreamingUpdateListenerProcessingQueue = new ProcessingQueue<ImageCapture>();
            mProxyVideoStreamingUpdateListenerProcessingQueue.DoWork += OnWork;
            mProxyVideoStreamingUpdateListenerProcessingQueue.MaxQueueSize = 2;
        }

        private void OnWork(Object sender, ProcessingQueueEventArgs<ImageCapture> e)
        {
            try
            {
                // Copying the handler to a local first keeps a concurrent reset to null between
                // the check and the call from throwing.
                EventHandler<VideoStreamingUpdateEventArgs> eventHandler = EventHandler;

                if (eventHandler == null)
                {
                    return;
                }
                eventHandler(this, new VideoStreamingUpdateEventArgs(e.Work));
            }
            catch (Exception ex)
            {
                // EventInvokeQueue must be assigned before a handler can throw, since the sensor
                // used for logging is read from it.
                EventInvokeQueue.Sensor.ErrorLog(string.Format("EventHandler<{0}>", typeof(VideoStreamingUpdateEventArgs).FullName), ex, string.Format("Triggering Event handler with {0}", typeof(VideoStreamingUpdateEventArgs).FullName));
                EventHandlerExceptionNotifier.Instance.OnExceptionOccured(this, ex);
            }
        }

        public IEventInvokeQueue<VideoStreamingUpdateEventArgs> EventInvokeQueue
        {
            get { return mEventInvokeQueue; }
            set { mEventInvokeQueue = value; }
        }

        public EventHandler<VideoStreamingUpdateEventArgs> EventHandler
        {
            get { return mEventHandler; }
            set { mEventHandler = value; }
        }

        public override void videoStreamigUpdate(VideoStreamingUpdateEventProxy arg0)
        {
            // Wraps the clone() result rather than the event's own capture object before queuing
            // it for later processing.
            ImageCapture capture = new ImageCapture(arg0.getImageCapture().clone());
            mProxyVideoStreamingUpdateListenerProcessingQueue.QueueForWork(capture);
        }
    }
}
