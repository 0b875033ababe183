using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.DriverProxy.Vision.Bridge.Features.Vision;
using Brimeto.Ssi.Interfaces.Vision;
using Brimeto.Ssi.Interfaces.Vision.Camera;

namespace CaptureParameters.Tests
{
    /// <summary>
    /// The caller's start, against the instrument's stand-in.
    /// </summary>
    internal static class Instrument
    {
        public static SsiVision Connect()
        {
            ProxySensor sensor = new ProxySensor();
            sensor.Connect();
            return new SsiVision(sensor, sensor.GetInterfaceProxy(InterfaceTypeVision.Vision));
        }

        public static TFeature Feature<TFeature>(CameraFeatureType<TFeature> type) where TFeature : class, ICameraFeature
        {
            return Connect().GetCamera(CameraInformation.Tele).GetFeature(type);
        }
    }
}
