using System;
using System.Collections.Concurrent;
using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.DriverProxy.Vision.Bridge.Features.Vision;
using Brimeto.Ssi.Interfaces.Vision;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Xunit;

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

        /// <summary>
        /// The next event that a handler put into items; fails when none comes in time.
        /// </summary>
        public static T Next<T>(BlockingCollection<T> items)
        {
            T item;
            Assert.True(items.TryTake(out item, TimeSpan.FromSeconds(30)), "nothing arrived in time");
            return item;
        }
    }
}
