/*
 * Exposes a digital zoom step from an imaging property proxy. ZoomStep goes through the
 * digital-zoom accessor on ProxyObject on every read, so nothing is cached here.
 */
using Brimeto.Ssi.Interfaces.Vision.Property;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;


namespace CaptureParameters
{
    internal class DigitalZoomStepProperty : ProxyImagingProperty, IImagePropertyDigitalZoomStep
    {
        public DigitalZoomStepProperty(IImagingPropertyProxy proxyImagingProperty)
            : base(proxyImagingProperty)
        { }
        public int ZoomStep
        {
            get 
            {
                return IImagingPropertyProxy.getImagePropertyDigitalZoomStep(ProxyObject).getZoomStep();
            }
        }
    }
}
