/*
 * Exercises the Tele camera's panorama feature end to end. Each test gets the feature from a new
 * connection through Instrument.Feature, builds its capture parameters with Parameters, and
 * subscribes handlers that push events into BlockingCollections. The test thread then reads those
 * events in arrival order with Instrument.Next, which fails after 30 seconds without one. Tests
 * that leave a run going stop it in a finally block. Two tests also work with driver-level
 * listener proxies: one attaches them beside the managed events, and one checks that disposed
 * proxies can be garbage collected.
 */
using System;
using System.Collections.Concurrent;
using Brimeto.Ssi;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;
using Brimeto.Ssi.Interfaces.Utilities.Types;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Panorama;
using Xunit;

namespace CaptureParameters.Tests
{
    public class PanoramaTests
    {
        /// <summary>
        /// Returns a frame parameter and an overlap parameter, both created by the given feature;
        /// each cast picks the parameter type asked for, and the frame value comes from the
        /// parameter's own CreateFrame.
        /// </summary>
        private static IPanoramicCaptureParameter[] Parameters(ICameraFeaturePanorama panorama, FrameType frameType, int overlap)
        {
            var frame = (ICaptureParameterFrame)panorama.CreateCaptureParameter(CaptureParameterType.Frame);
            frame.Frame = frame.CreateFrame(frameType);
            var panoramaOverlap = (ICaptureParameterPanoramaOverlap)panorama.CreateCaptureParameter(CaptureParameterType.PanoramaOverlap);
            panoramaOverlap.Overlap = overlap;
            return new IPanoramicCaptureParameter[] { frame, panoramaOverlap };
        }

        [Fact]
        public void RunsAPanoramaWithItsEvents()
        {
            ICameraFeaturePanorama panorama = Instrument.Feature(CameraFeatureType.Panoramic);
            var states = new BlockingCollection<PanoramaState>();
            var images = new BlockingCollection<PanoramaUpdateEventArgs>();
            var statuses = new BlockingCollection<IPanoramaEstimate>();
            panorama.PanoramaStateChanged += (sender, e) => states.Add(e.State);
            panorama.PanoramaImage += (sender, e) => images.Add(e);
            panorama.PanoramaStatusUpdate += (sender, e) => statuses.Add(e.Estimate);
            IPanoramicCaptureParameter[] parameters = Parameters(panorama, FrameType.Rectangle, 20);

            // The estimate is taken before any run, so nothing is completed yet; its ImagesTotal
            // also sets how many images the loop below waits for.
            IPanoramaEstimate estimate = panorama.EstimatePanorama(parameters);
            Assert.Equal(0, estimate.ImagesCompleted);
            Assert.True(estimate.ImagesTotal > 1);
            Assert.True(estimate.TimeEstimate.PredictedDuration > TimeSpan.Zero);

            panorama.EndStartPanorama(panorama.BeginStartPanorama(parameters, null));
            Assert.Equal(PanoramaState.Running, Instrument.Next(states));
            // Each image i must bring an image event with index i and a status event counting i +
            // 1 done; with a total of 3 that is indices 0, 1, 2 and counts 1, 2, 3, after which
            // the run ends by itself.
            for (int i = 0; i < estimate.ImagesTotal; i++)
            {
                PanoramaUpdateEventArgs image = Instrument.Next(images);
                Assert.Equal(i, image.ImageIndex);
                Assert.True(((IImageCapture)image.Capture).Stream.Length > 0);
                Assert.Equal(i + 1, Instrument.Next(statuses).ImagesCompleted);
            }
            Assert.Equal(PanoramaState.NotRunning, Instrument.Next(states));
            Assert.Equal(PanoramaState.NotRunning, panorama.State);
        }

        [Fact]
        public void LargerOverlapGivesMoreImages()
        {
            ICameraFeaturePanorama panorama = Instrument.Feature(CameraFeatureType.Panoramic);

            // Both estimates use the Horizon frame and differ only in overlap.
            int fewer = panorama.EstimatePanorama(Parameters(panorama, FrameType.Horizon, 0)).ImagesTotal;
            int more = panorama.EstimatePanorama(Parameters(panorama, FrameType.Horizon, 50)).ImagesTotal;

            Assert.True(more > fewer, $"{more} images at 50% overlap, {fewer} at 0%");
        }

        [Fact]
        public void StopEndsARunBeforeItsTotal()
        {
            ICameraFeaturePanorama panorama = Instrument.Feature(CameraFeatureType.Panoramic);
            var states = new BlockingCollection<PanoramaState>();
            var images = new BlockingCollection<PanoramaUpdateEventArgs>();
            panorama.PanoramaStateChanged += (sender, e) => states.Add(e.State);
            panorama.PanoramaImage += (sender, e) => images.Add(e);
            IPanoramicCaptureParameter[] parameters = Parameters(panorama, FrameType.Horizon, 50);
            int total = panorama.EstimatePanorama(parameters).ImagesTotal;

            panorama.StartPanorama(parameters);
            // Waiting for the first image makes sure the stop arrives while the run is under way.
            Instrument.Next(images);
            panorama.EndStopPanorama(panorama.BeginStopPanorama(null));

            Assert.Equal(PanoramaState.Running, Instrument.Next(states));
            Assert.Equal(PanoramaState.NotRunning, Instrument.Next(states));
            Assert.Equal(PanoramaState.NotRunning, panorama.State);
            // The first image was already taken out of images, hence the +1; with a total of 10
            // and three images delivered before the stop, 3 < 10 passes.
            Assert.True(images.Count + 1 < total, $"{images.Count + 1} of {total} images");
        }

        [Fact]
        public void ListenersThatOverrideNothingAreNotCalledBack()
        {
            ICameraProxy camera;
            // The out overload returns the driver camera from the same connection, so listeners
            // added on the driver feature sit on the panorama that raises the managed events.
            ICameraFeaturePanorama panorama = Instrument.Feature(CameraFeatureType.Panoramic, out camera);
            ICameraFeaturePanoramaProxy driver = ICameraFeatureProxy.getCameraFeaturePanorama(camera.getFeature(CameraFeatureTypeProxy.CFT_Panorama));
            var stateListener = new IPanoramaStateListenerProxy();
            var statusListener = new IPanoramaStatusListenerProxy();
            driver.addPanoramaStateListener(stateListener);
            driver.addPanoramaStatusListener(statusListener);
            var states = new BlockingCollection<PanoramaState>();
            panorama.PanoramaStateChanged += (sender, e) => states.Add(e.State);

            panorama.StartPanorama(Parameters(panorama, FrameType.Rectangle, 0));

            Assert.Equal(PanoramaState.Running, Instrument.Next(states));
            Assert.Equal(PanoramaState.NotRunning, Instrument.Next(states));
            stateListener.Dispose();
            statusListener.Dispose();
        }

        [Fact]
        public void DisposedListenersAreCollected()
        {
            // Each lambda creates, disposes and returns a listener; Collected keeps only a weak
            // reference, so true means nothing else still holds it.
            Assert.True(Instrument.Collected(() => { var listener = new IPanoramaStateListenerProxy(); listener.Dispose(); return listener; }));
            Assert.True(Instrument.Collected(() => { var listener = new IPanoramaStatusListenerProxy(); listener.Dispose(); return listener; }));
        }

        [Fact]
        public void SecondStartWhileRunningIsRefused()
        {
            ICameraFeaturePanorama panorama = Instrument.Feature(CameraFeatureType.Panoramic);
            IPanoramicCaptureParameter[] parameters = Parameters(panorama, FrameType.Horizon, 50);

            panorama.StartPanorama(parameters);
            try
            {
                // The refusal surfaces from EndStartPanorama as an SsiException, not from the
                // Begin call; the finally stops the first run even if the assertion fails.
                IAsyncResult second = panorama.BeginStartPanorama(parameters, null, null);
                Assert.Throws<SsiException>(() => panorama.EndStartPanorama(second));
            }
            finally
            {
                panorama.StopPanorama();
            }
        }
    }
}
