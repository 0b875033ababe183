/*
 * Adapts a driver proxy's video feature to the public ICameraFeatureVideo interface. The
 * constructor keeps the proxy wrapper and builds two listener bridge containers from the sensor
 * and the wrapper's add and remove listener methods. Subscribing to or removing a handler from the
 * public events therefore goes through those containers to the proxy. Start, stop and change calls
 * pass straight to the proxy, with capture parameters converted by
 * CameraAdapter.ToCaptureParameterVector. Each of these calls has a Begin/End pair that runs the
 * synchronous method through AsyncHelper. StartVideo hands the proxy a UDP communicator, created
 * once per feature instance, before starting.
 */
using System;
using System.Collections.Generic;
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.DriverProxy.Common.Bridge.Features;
using Brimeto.Ssi.DriverProxy.Common.Wrapper;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Video;

namespace CaptureParameters
{
    internal class CameraVideoFeature : CameraFeatureAdapter, ICameraFeatureVideo
    {
        /// <summary>
        /// Routes VideoUpdate subscriptions to the proxy's video streaming update listener
        /// registration methods.
        /// </summary>
        private readonly ListenerBridgeContainer<VideoStreamingUpdateEventArgs, VideoStreamingUpdateListener> mVideoStreamingUpdateListenerContainer;
        private readonly ListenerBridgeContainer<StreamingStateChangedEventArgs, StreamingStateListener> mVideoStreamingStateChangedListenerContainer;
        private readonly ICommunicatorProxy mCommunicator;
        private ICameraFeatureVideoProxy mProxy;

        public CameraVideoFeature(ProxySensor sensor, ICameraFeatureVideoProxy wrapper)
            : base(CameraFeatureType.Video, wrapper)
        {
            mProxy = wrapper;

            mVideoStreamingUpdateListenerContainer = new ListenerBridgeContainer<VideoStreamingUpdateEventArgs, VideoStreamingUpdateListener>(sensor, wrapper.addVideoStreamingUpdateListener, wrapper.removeVideoStreamingUpdateListener);
            mVideoStreamingStateChangedListenerContainer = new ListenerBridgeContainer<StreamingStateChangedEventArgs, StreamingStateListener>(sensor, wrapper.addStreamingStateChangedListener, wrapper.removeStreamingStateChangedListener);

            // Built once here and reused by every StartVideo call; 5004 is passed through to
            // UdpCommunicatorProxy as given.
            mCommunicator = new UdpCommunicatorProxy(5004);
        }

        public event EventHandler<VideoStreamingUpdateEventArgs> VideoUpdate
        {
            add { mVideoStreamingUpdateListenerContainer.Add(value); }
            remove { mVideoStreamingUpdateListenerContainer.Remove(value); }
        }

        public event EventHandler<StreamingStateChangedEventArgs> VideoStreamingStateChanged
        {
             add { mVideoStreamingStateChangedListenerContainer.Add(value); }
             remove { mVideoStreamingStateChangedListenerContainer.Remove(value); }
        }

        public StreamingState VideoStreamingState
        {
            get
            {
                StreamingStateProxy proxy = mProxy.getVideoStreamingState();
                // Translates the proxy state back to the public enum through the StreamingStateMap
                // nested in StreamingStateListener.
                return MappingTable<StreamingStateListener.StreamingStateMap, StreamingState, StreamingStateProxy>.Map.MapValueToKey(proxy);
            }
        }

        public void StartVideo(IEnumerable<IVideoCaptureParameter> captureParameters)
        {
            if (mCommunicator != null)
            {
                // The communicator is set before startVideo on every start, so the proxy has it
                // when streaming begins.
                mProxy.setCommunicator(mCommunicator);
            }

            mProxy.startVideo(CameraAdapter.ToCaptureParameterVector(captureParameters));
        }


        public IAsyncResult BeginStartVideo(IEnumerable<IVideoCaptureParameter> videoCaptureParameters, AsyncCallback callback, object state)
        {
            // Runs StartVideo through AsyncHelper; pass the returned IAsyncResult to
            // EndStartVideo.
            return AsyncHelper.BeginMethod(() => StartVideo(videoCaptureParameters), callback, state);
        }

        public void EndStartVideo(IAsyncResult asyncResult)
        {
            AsyncHelper.EndMethod(asyncResult);
        }

        public void StopVideo()
        {
            mProxy.stopVideo();
        }

        public IAsyncResult BeginStopVideo(AsyncCallback callback, object state)
        {
            return AsyncHelper.BeginMethod(StopVideo, callback, state);
        }

        public void EndStopVideo(IAsyncResult asyncResult)
        {
            AsyncHelper.EndMethod(asyncResult);
        }

        public void ChangeVideo(IEnumerable<IVideoCaptureParameter> captureParameters)
        {
            // Unlike StartVideo, only the converted parameters are sent; the communicator is not
            // set again here.
            mProxy.changeVideo(CameraAdapter.ToCaptureParameterVector(captureParameters));
        }

        public IAsyncResult BeginChangeVideo(IEnumerable<IVideoCaptureParameter> captureParameters, AsyncCallback callback, object state)
        {
            return AsyncHelper.BeginMethod(() => ChangeVideo(captureParameters), callback, state);
        }

        public void EndChangeVideo(IAsyncResult asyncResult)
        {
            AsyncHelper.EndMethod(asyncResult);
        }
    }
}
