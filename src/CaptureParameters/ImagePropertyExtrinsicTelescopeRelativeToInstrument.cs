/*
 * Telescope direction property backed by a driver proxy. Each angle getter asks the proxy for its
 * contract property again and reads one angle, so the horizontal and vertical angles come from
 * separate driver calls and no value is kept between reads.
 */
using Brimeto.Ssi.Interfaces.Vision.Property;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;

namespace CaptureParameters
{
    internal class ImagePropertyExtrinsicTelescopeRelativeToInstrument : ProxyImagingProperty, IImagePropertyExtrinsicTelescopeRelativeToInstrument
    {
        private readonly IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy mProxy;

        public ImagePropertyExtrinsicTelescopeRelativeToInstrument(IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy proxy)
            : base(proxy)
        {
            mProxy = proxy;
        }

        public double HorizontalAngle
        {
            get { return IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy.getContractProperty(mProxy).getHorizontalAngle(); }
        }

        public double VerticalAngle
        {
            get { return IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy.getContractProperty(mProxy).getVerticalAngle(); }
        }
    }
}
