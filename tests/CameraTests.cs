/*
 * Tests of how an SsiVision connection lists its cameras and hands out camera adapters, features
 * and properties. They also cover how it refuses an unconnected sensor and a camera the instrument
 * lacks. Each test but one opens its own connection through Instrument.Connect.
 * UnconnectedSensorIsRefused builds a ProxySensor directly so that it can stay disconnected.
 */
using System.Linq;
using Brimeto.Ssi;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.DriverProxy.Vision.Bridge.Features.Vision;
using Brimeto.Ssi.Interfaces.Vision;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Panorama;
using Brimeto.Ssi.Interfaces.Vision.Property;
using Brimeto.Ssi.Interfaces.Vision.Video;
using Xunit;

namespace CaptureParameters.Tests
{
    public class CameraTests
    {
        [Fact]
        public void ListsTheCamerasAndHandsOutOneAdapterEach()
        {
            SsiVision vision = Instrument.Connect();

            CameraInformation[] cameras = vision.ListAvailableCameras().ToArray();

            // Needs two or more cameras, since the next test asks for both Overview and Tele.
            Assert.True(cameras.Length >= 2);
            foreach (CameraInformation information in cameras)
            {
                Assert.True(vision.HasCamera(information));
                ICamera camera = vision.GetCamera(information);
                Assert.Equal(information, camera.CameraInfo);
                // Asking twice for the same information must give the very same adapter object,
                // not a new wrapper on each call.
                Assert.Same(camera, vision.GetCamera(information));
            }
        }

        [Fact]
        public void CameraGivesItsFeaturesAndProperties()
        {
            SsiVision vision = Instrument.Connect();
            ICamera overview = vision.GetCamera(CameraInformation.Overview);
            ICamera tele = vision.GetCamera(CameraInformation.Tele);

            Assert.IsAssignableFrom<ICameraFeatureImage>(tele.GetFeature(CameraFeatureType.Image));
            Assert.IsAssignableFrom<ICameraFeatureVideo>(tele.GetFeature(CameraFeatureType.Video));
            Assert.IsAssignableFrom<ICameraFeaturePanorama>(tele.GetFeature(CameraFeatureType.Panoramic));
            // Features are also handed out once per camera, so repeated calls return one instance.
            Assert.Same(tele.GetFeature(CameraFeatureType.Image), tele.GetFeature(CameraFeatureType.Image));
            // A feature the camera lacks comes back as null rather than raising an exception,
            // unlike a missing camera.
            Assert.Null(tele.GetFeature(CameraFeatureType.Focus));

            Assert.True(tele.HasProperty(ImagingPropertyType.CameraID));
            Assert.True(tele.HasTypedProperty(ImagingPropertyType.Orientation));
            Assert.NotEqual(overview.GetProperty(ImagingPropertyType.CameraID).ID, tele.GetProperty(ImagingPropertyType.CameraID).ID);
            // GetProperty returns the base property type, so the result is cast to the orientation
            // interface before its text is read.
            Assert.False(string.IsNullOrEmpty(((ICameraImagePropertyOrientation)tele.GetProperty((ImagingPropertyType)ImagingPropertyType.Orientation)).Orientation));
            // Flip is not a camera property here, though image captures do report it.
            Assert.False(tele.HasProperty(ImagingPropertyType.Flip));
        }

        [Fact]
        public void UnconnectedSensorIsRefused()
        {
            ProxySensor sensor = new ProxySensor();

            Assert.Equal(ConnectionState.Disconnected, sensor.ConnectionState);
            // The SsiVision constructor checks the sensor's connection state and raises
            // NotConnectedException while it is Disconnected.
            Assert.Throws<NotConnectedException>(() => new SsiVision(sensor, sensor.GetInterfaceProxy(InterfaceTypeVision.Vision)));
        }

        [Fact]
        public void CameraTheInstrumentLacksIsRefusedByTheDriver()
        {
            SsiVision vision = Instrument.Connect();

            Assert.False(vision.HasCamera(CameraInformation.Plummet));
            // HasCamera answers false, but GetCamera raises SsiException instead of returning
            // null.
            Assert.Throws<SsiException>(() => vision.GetCamera(CameraInformation.Plummet));
        }
    }
}
