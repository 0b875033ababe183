using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.DriverProxy.Common.Wrapper;
using Brimeto.Ssi.DriverProxy.Vision.Bridge.Features.Vision;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;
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
        /// The Tele camera's feature, and the driver's camera behind it, from one connection.
        /// </summary>
        public static TFeature Feature<TFeature>(CameraFeatureType<TFeature> type, out ICameraProxy driverCamera) where TFeature : class, ICameraFeature
        {
            ProxySensor sensor = new ProxySensor();
            sensor.Connect();
            ISsiInterfaceProxy vision = sensor.GetInterfaceProxy(InterfaceTypeVision.Vision);
            driverCamera = ISsiVisionProxy.getSsiVision(vision).getCamera(CameraInformationProxy.CI_Tele);
            return new SsiVision(sensor, vision).GetCamera(CameraInformation.Tele).GetFeature(type);
        }

        /// <summary>
        /// Whether what make returns is collected once nothing else refers to it.
        /// </summary>
        public static bool Collected(Func<object> make)
        {
            WeakReference reference = Weakly(make);
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            return !reference.IsAlive;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static WeakReference Weakly(Func<object> make)
        {
            return new WeakReference(make());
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
