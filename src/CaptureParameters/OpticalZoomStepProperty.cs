/*
 * Exposes an optical zoom step from an imaging property proxy. ZoomStep goes through the
 * optical-zoom accessor on ProxyObject on every read, with no caching.
 */
using Brimeto.Ssi.Interfaces.Vision.Property;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;

namespace CaptureParameters
{
    internal class OpticalZoomStepProperty : ProxyImagingProperty, IImagePropertyOpticalZoomStep
    {
        public OpticalZoomStepProperty(IImagingPropertyProxy proxyImagingProperty)
            : base(proxyImagingProperty)
        { }

        public int ZoomStep
        {
            get
            {
                return IImagingPropertyProxy.getImagePropertyOpticalZoomStep(ProxyObject).getZoomStep();
            }
        }
    }
}
