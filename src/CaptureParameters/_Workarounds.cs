/*
 * Wraps a driver-side capture parameter proxy as two public capture parameters, one for video
 * resolution and one for white balance. Each reads and writes its value through the proxy on every
 * access, so nothing is stored locally. A nested two-way mapping table converts between the public
 * enum and the proxy enum in both directions. Supported values come lazily from the proxy's list.
 */
using System.Collections.Generic;
using Brimeto.ContractsProxy.Bridge;
using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace CaptureParameters
{
    internal class ResolutionParameter : ICaptureParameterVideoResolution, IVideoCaptureParameter, ICaptureParameter, IProxyObjectHolder<ICaptureParameterProxy>
    {
        /// <summary>
        /// The proxy is kept for the object's lifetime, and every member below calls through it, so
        /// a null proxy fails at first use rather than here.
        /// </summary>
        public ResolutionParameter(ICaptureParameterProxy proxy)
        {
            ProxyObject = proxy;
        }

        public CaptureParameterType Type { get; } = CaptureParameterType.VideoResolution;

        /// <summary>
        /// This is an iterator, so the proxy is not queried until enumeration starts. It is queried
        /// again for each new enumeration, and each proxy value is translated back to its public
        /// Resolution.
        /// </summary>
        public IEnumerable<Resolution> ListSupportedResolutions()
        {
            foreach (ResolutionProxy videoResolution in ProxyObject.getCaptureParameterVideoResolution().listSupportedResolutions())
                yield return ResolutionMap.Map.MapValueToKey(videoResolution);
        }

        public bool IsSupported(Resolution videoResolution)
        {
            // The public value is translated before the driver is asked, so VGA640x480 is checked
            // as R_VGA.
            return ProxyObject.getCaptureParameterVideoResolution().isSupported(ResolutionMap.Map.MapKeyToValue(videoResolution));
        }

        public Resolution Resolution
        {
            // The getter asks the driver each time, and the setter forwards immediately, so two
            // reads can differ if the driver changes the value in between.
            get { return ResolutionMap.Map.MapValueToKey(ProxyObject.getCaptureParameterVideoResolution().getResolution()); }
            set { ProxyObject.getCaptureParameterVideoResolution().setResolution(ResolutionMap.Map.MapKeyToValue(value)); }
        }

        public ICaptureParameterProxy ProxyObject { get; }

        /// <summary>
        /// Has nothing to refresh because no value is cached; the properties always go to the
        /// proxy.
        /// </summary>
        public void UpdateFromProxy()
        {
        }

        /// <summary>
        /// Pairs each public Resolution with its proxy counterpart. MapKeyToValue goes from public
        /// to proxy and MapValueToKey goes back. A value added to either enum needs a row here
        /// before it can pass through this class.
        /// </summary>
        internal class ResolutionMap : MappingTable<ResolutionMap, Resolution, ResolutionProxy>
        {
            protected override void Fill()
            {
                Add(Resolution.FiveMP2592x1944, ResolutionProxy.R_FiveMP);
                Add(Resolution.QQVGA160x120, ResolutionProxy.R_QQVGA160x120);
                Add(Resolution.QVGA320x240, ResolutionProxy.R_QVGA320x240);
                Add(Resolution.QXGA2048x1536, ResolutionProxy.R_QXGA);
                Add(Resolution.VGA640x480, ResolutionProxy.R_VGA);
                Add(Resolution.WVGA16TH184x120, ResolutionProxy.R_WVGA16TH184x120);
                Add(Resolution.WVGA4TH376x240, ResolutionProxy.R_WVGA4TH376x240);
                Add(Resolution.WVGA752x480, ResolutionProxy.R_WVGA752x480);
                Add(Resolution.XGA1024x768, ResolutionProxy.R_XGA);
                Add(Resolution.XGA16TH256x192, ResolutionProxy.R_XGA16TH);
                Add(Resolution.XGA4TH512x384, ResolutionProxy.R_XGA4TH);
            }
        }
    }

    internal class WhiteBalanceParameter : ICaptureParameterWhiteBalance, IGeneralCaptureParameter, IImageCaptureParameter, ICaptureParameter, IPanoramicCaptureParameter, IVideoCaptureParameter, IProxyObjectHolder<ICaptureParameterProxy>
    {
        public WhiteBalanceParameter(ICaptureParameterProxy proxy)
        {
            ProxyObject = proxy;
        }

        public CaptureParameterType Type { get; } = CaptureParameterType.WhiteBalance;

        /// <summary>
        /// Uses the same lazy, re-queried enumeration as the resolution list, translating each
        /// proxy type through WhiteBalanceMap.
        /// </summary>
        public IEnumerable<WhiteBalanceType> ListSupportedWhiteBalanceTypes()
        {
            foreach (WhiteBalanceTypeProxy whiteBalanceType in ProxyObject.getCaptureParameterWhiteBalance().listSupportedWhiteBalanceTypes())
                yield return WhiteBalanceMap.Map.MapValueToKey(whiteBalanceType);
        }

        public bool IsSupported(WhiteBalanceType whiteBalanceType)
        {
            return ProxyObject.getCaptureParameterWhiteBalance().isSupported(WhiteBalanceMap.Map.MapKeyToValue(whiteBalanceType));
        }

        public WhiteBalanceType WhiteBalanceType
        {
            // Like Resolution, this reads and writes the driver value directly, so Cloudy is sent
            // as WBT_Cloudy.
            get { return WhiteBalanceMap.Map.MapValueToKey(ProxyObject.getCaptureParameterWhiteBalance().getWhiteBalanceType()); }
            set { ProxyObject.getCaptureParameterWhiteBalance().setWhiteBalanceType(WhiteBalanceMap.Map.MapKeyToValue(value)); }
        }

        public ICaptureParameterProxy ProxyObject { get; }

        /// <summary>
        /// Left empty for the same reason as the resolution parameter: there is no local state.
        /// </summary>
        public void UpdateFromProxy()
        {
        }

        /// <summary>
        /// Holds six pairs, one for each listed white balance type, used in both directions by the
        /// members above.
        /// </summary>
        internal class WhiteBalanceMap : MappingTable<WhiteBalanceMap, WhiteBalanceType, WhiteBalanceTypeProxy>
        {
            protected override void Fill()
            {
                Add(WhiteBalanceType.Automatic, WhiteBalanceTypeProxy.WBT_Automatic);
                Add(WhiteBalanceType.AutomaticSimple, WhiteBalanceTypeProxy.WBT_AutomaticSimple);
                Add(WhiteBalanceType.Cloudy, WhiteBalanceTypeProxy.WBT_Cloudy);
                Add(WhiteBalanceType.Daylight, WhiteBalanceTypeProxy.WBT_Daylight);
                Add(WhiteBalanceType.LightBulb, WhiteBalanceTypeProxy.WBT_LightBulb);
                Add(WhiteBalanceType.Manual, WhiteBalanceTypeProxy.WBT_Manual);
            }
        }
    }
}
