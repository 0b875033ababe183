/*
 * Video feature of a camera. StartVideo begins streaming with a set of video parameters,
 * ChangeVideo passes a new set, and StopVideo ends the stream; each is also offered as a Begin/End
 * pair for asynchronous use. Frames arrive one per VideoUpdate event, and
 * VideoStreamingStateChanged reports changes of VideoStreamingState. Unlike the panorama feature,
 * the Begin methods here have no overload that omits the state argument.
 */
using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;

namespace Brimeto.Ssi.Interfaces.Vision.Video
{
    public interface ICameraFeatureVideo : ICameraFeature
    {
        event EventHandler<VideoStreamingUpdateEventArgs> VideoUpdate;

        event EventHandler<StreamingStateChangedEventArgs> VideoStreamingStateChanged;

        StreamingState VideoStreamingState { get; }

        void StartVideo(IEnumerable<IVideoCaptureParameter> captureParameters);

        IAsyncResult BeginStartVideo(IEnumerable<IVideoCaptureParameter> videoCaptureParameters, AsyncCallback callback, object state);

        void EndStartVideo(IAsyncResult asyncResult);

        void StopVideo();

        IAsyncResult BeginStopVideo(AsyncCallback callback, object state);

        void EndStopVideo(IAsyncResult asyncResult);

        void ChangeVideo(IEnumerable<IVideoCaptureParameter> captureParameters);

        IAsyncResult BeginChangeVideo(IEnumerable<IVideoCaptureParameter> captureParameters, AsyncCallback callback, object state);

        void EndChangeVideo(IAsyncResult asyncResult);
    }
}
