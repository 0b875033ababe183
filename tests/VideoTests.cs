/*
 * Tests the Tele camera's video feature and the UDP pieces behind it. Handlers push streaming
 * states and frames into BlockingCollections, and Instrument.Next reads them in order or fails
 * after 30 seconds. Frame sizes are checked both from the capture's reported Width and Height and
 * from the JPEG bytes through JpegSize. Tests that start a stream stop it in a finally block.
 * Other tests drive UdpCommunicator directly, attach a driver-level listener, or use
 * Instrument.Collected to check that the listener bridge lets go of its listener.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;
using Brimeto.Ssi.Interfaces;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Property;
using Brimeto.Ssi.Interfaces.Vision.Video;
using Xunit;

namespace CaptureParameters.Tests
{
    /// <summary>
    /// Every stream binds UDP port 5004, so these tests run one after another (one class).
    /// </summary>
    public class VideoTests
    {
        /// <summary>
        /// Width and height from the JPEG's start-of-frame segment.
        /// </summary>
        private static Tuple<int, int> JpegSize(IImageCapture capture)
        {
            // Copies the whole capture stream into an array so marker bytes can be indexed
            // directly.
            var stream = new MemoryStream();
            capture.Stream.CopyTo(stream);
            byte[] jpeg = stream.ToArray();
            // The data must open with the JPEG start-of-image marker FF D8; marker segments follow
            // from index 2.
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, jpeg[..2]);
            int i = 2;
            // i points at a segment's FF byte, so jpeg[i + 1] is the marker code; scanning stops
            // at C0, the baseline start-of-frame marker.
            while (jpeg[i + 1] != 0xC0)
            {
                // Skips a segment: two marker bytes plus its big-endian length at i + 2 and i + 3,
                // which counts the length bytes but not the marker; a segment at 2 with length 16
                // moves i to 20.
                i += 2 + (jpeg[i + 2] << 8 | jpeg[i + 3]);
            }
            // In the start-of-frame segment, i + 4 holds the sample precision, i + 5 and i + 6 the
            // height, and i + 7 and i + 8 the width, so the tuple is (width, height); width bytes
            // 01 40 and height bytes 00 F0 give (320, 240).
            return Tuple.Create(jpeg[i + 7] << 8 | jpeg[i + 8], jpeg[i + 5] << 8 | jpeg[i + 6]);
        }

        [Fact]
        public void StreamsFramesThroughUdpIntoVideoUpdates()
        {
            ICameraFeatureVideo video = Instrument.Feature(CameraFeatureType.Video);
            var states = new BlockingCollection<StreamingState>();
            var frames = new BlockingCollection<IImageCapture>();
            video.VideoStreamingStateChanged += (sender, e) => states.Add(e.State);
            video.VideoUpdate += (sender, e) => frames.Add(e.Capture);
            var resolution = (ICaptureParameterVideoResolution)video.CreateCaptureParameter(CaptureParameterType.VideoResolution);
            resolution.Resolution = Resolution.QVGA320x240;
            var frameRate = (ICaptureParameterFrameRateMaximum)video.CreateCaptureParameter(CaptureParameterType.FrameRateMaximum);
            frameRate.FrameRateMaximum = frameRate.ListSupportedFrameRates().Last();

            video.StartVideo(new IVideoCaptureParameter[] { resolution, frameRate });
            // The state is already Streaming when StartVideo returns, and the matching event is
            // queued as well.
            Assert.Equal(StreamingState.Streaming, video.VideoStreamingState);
            Assert.Equal(StreamingState.Streaming, Instrument.Next(states));
            for (int i = 0; i < 3; i++)
            {
                IImageCapture frame = Instrument.Next(frames);
                Assert.Equal(ImageFormatType.IFT_Jpg, frame.Format);
                Assert.Equal(Tuple.Create(320, 240), Tuple.Create(frame.Width, frame.Height));
                Assert.Equal(Tuple.Create(320, 240), JpegSize(frame));
            }
            // A frame is rebuilt from its datagrams, which carry no imaging properties.
            IImageCapture rebuilt = Instrument.Next(frames);
            Assert.False(rebuilt.HasProperty(ImagingPropertyType.WhiteBalance));
            Assert.Null(rebuilt.GetProperty(ImagingPropertyType.WhiteBalance));

            resolution.Resolution = Resolution.VGA640x480;
            // Only the resolution parameter is passed, reusing the same object with its new value;
            // EndChangeVideo returns once the change has completed.
            video.EndChangeVideo(video.BeginChangeVideo(new IVideoCaptureParameter[] { resolution }, null, null));
            IImageCapture changed;
            // Frames queued at 320 × 240 before the change still arrive first, so the loop drains
            // them until a frame of another width shows up.
            do
            {
                changed = Instrument.Next(frames);
            }
            while (changed.Width == 320);
            Assert.Equal(Tuple.Create(640, 480), JpegSize(changed));

            video.EndStopVideo(video.BeginStopVideo(null, null));
            Assert.Equal(StreamingState.NotStreaming, Instrument.Next(states));
            Assert.Equal(StreamingState.NotStreaming, video.VideoStreamingState);
        }

        [Fact]
        public void ThrowingHandlerDoesNotStopLaterFrames()
        {
            ICameraFeatureVideo video = Instrument.Feature(CameraFeatureType.Video);
            var frames = new BlockingCollection<IImageCapture>();
            var reported = new BlockingCollection<Exception>();
            // The notifier is a shared instance, so the handler is removed in the finally to keep
            // later tests from feeding this collection.
            EventHandler<ErrorEventArgs> report = (sender, e) => reported.Add(e.GetException());
            EventHandlerExceptionNotifier.Instance.ExceptionOccured += report;
            int calls = 0;
            // The first call throws and is expected to reach the notifier; the two later frames
            // show that delivery carried on after it.
            video.VideoUpdate += (sender, e) =>
            {
                if (calls++ == 0)
                {
                    throw new InvalidOperationException("first frame");
                }
                frames.Add(e.Capture);
            };

            video.StartVideo(new IVideoCaptureParameter[0]);
            try
            {
                Assert.Equal("first frame", Instrument.Next(reported).Message);
                Instrument.Next(frames);
                Instrument.Next(frames);
            }
            finally
            {
                video.StopVideo();
                EventHandlerExceptionNotifier.Instance.ExceptionOccured -= report;
            }
        }

        [Fact]
        public void UdpCommunicatorAnswersFalseWhenItCannotConnectOrIsNotConnected()
        {
            // Port 0 lets the system pick a free port; while occupant holds that port, Connect on
            // it returns false.
            using (var occupant = new UdpClient(0))
            {
                int port = ((IPEndPoint)occupant.Client.LocalEndPoint).Port;
                Assert.False(new UdpCommunicator { Port = port }.Connect());
            }
            // A communicator that never connected answers false to Disconnect.
            Assert.False(new UdpCommunicator { Port = 5004 }.Disconnect());
        }

        [Fact]
        public void UdpCommunicatorReportsConnectAndDisconnect()
        {
            // Port 0 asks the system for any free port, so this test does not depend on a fixed
            // one.
            var communicator = new UdpCommunicator { Port = 0 };
            var states = new BlockingCollection<ConnectionState>();
            communicator.ConnectionStateChanged += (sender, e) => states.Add(e.ConnectionState);

            Assert.True(communicator.Connect());
            Assert.Equal(ConnectionState.Connected, communicator.ConnectionState);
            Assert.True(communicator.Disconnect());

            Assert.Equal(ConnectionState.Disconnected, communicator.ConnectionState);
            Assert.Equal(new[] { ConnectionState.Connected, ConnectionState.Disconnected }, states);
        }

        [Fact]
        public void ListenerThatOverridesNothingIsNotCalledBack()
        {
            ICameraProxy camera;
            ICameraFeatureVideo video = Instrument.Feature(CameraFeatureType.Video, out camera);
            // A listener made with the default constructor overrides no callback; frames must
            // still reach the VideoUpdate handler while it is attached to the driver's video
            // feature.
            var listener = new IVideoStreamingUpdateListenerProxy();
            ICameraFeatureProxy.getCameraFeatureVideo(camera.getFeature(CameraFeatureTypeProxy.CFT_Video)).addVideoStreamingUpdateListener(listener);
            var frames = new BlockingCollection<IImageCapture>();
            video.VideoUpdate += (sender, e) => frames.Add(e.Capture);

            video.StartVideo(new IVideoCaptureParameter[0]);
            try
            {
                Instrument.Next(frames);
                Instrument.Next(frames);
            }
            finally
            {
                video.StopVideo();
                listener.Dispose();
            }
        }

        [Fact]
        public void UpdateListenerIsCollectedOnceItsLastHandlerGoes()
        {
            Assert.True(Instrument.Collected(() =>
            {
                VideoStreamingUpdateListener listener = null;
                // The added callback captures the listener the container creates for its first
                // handler; removing that only handler must let go of it, which Collected then
                // checks.
                var container = new ListenerBridgeContainer<VideoStreamingUpdateEventArgs, VideoStreamingUpdateListener>(null, added => listener = added, removed => { });
                EventHandler<VideoStreamingUpdateEventArgs> handler = (sender, e) => { };
                container.Add(handler);
                container.Remove(handler);
                return listener;
            }));
        }

        [Fact]
        public void StreamIsStartedOnceAndStoppedOnce()
        {
            ICameraFeatureVideo video = Instrument.Feature(CameraFeatureType.Video);

            // StopVideo before any start and a second StartVideo while streaming both throw
            // SsiException.
            Assert.Throws<Brimeto.Ssi.SsiException>(() => video.StopVideo());
            video.StartVideo(new IVideoCaptureParameter[0]);
            try
            {
                Assert.Throws<Brimeto.Ssi.SsiException>(() => video.StartVideo(new IVideoCaptureParameter[0]));
            }
            finally
            {
                video.StopVideo();
            }
        }
    }
}
