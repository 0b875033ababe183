/*
 * White-balance property backed by a driver proxy. Its getter reads the driver's value and
 * converts it through WhiteBalanceParameter's map into the public enum. Unlike the other property
 * wrappers here, it reads the proxy directly rather than through a contract property.
 */
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Property;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;

namespace CaptureParameters
{
    internal class ImagePropertyWhiteBalance : ProxyImagingProperty, IImagePropertyWhiteBalance
    {
        private readonly IImagePropertyWhiteBalanceProxy mProxy;

        public ImagePropertyWhiteBalance(IImagePropertyWhiteBalanceProxy proxy)
            : base(proxy)
        {
            mProxy = proxy;
        }

        public WhiteBalanceType WhiteBalanceType
        {
            get { return WhiteBalanceParameter.WhiteBalanceMap.Map.MapValueToKey(mProxy.getWhiteBalanceType()); }
        }
    }
}
