/*
 * Wraps an orientation imaging property proxy. ImagingPropertyType is fixed to Orientation, and
 * the Orientation string is fetched from the proxy on each read rather than stored.
 */
using Brimeto.Ssi.Interfaces.Vision.Property;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;

namespace CaptureParameters
{
    internal class OrientationProperty : ProxyImagingProperty, ICameraImagePropertyOrientation
    {
        public OrientationProperty(IImagingPropertyProxy proxyImagingProperty)
            : base(proxyImagingProperty)
        { }

        public ImagingPropertyType ImagingPropertyType
        {
            get { return ImagingPropertyType.Orientation; }
        }

        public string Orientation
        {
            get
            {
                return IImagingPropertyProxy.getCameraImagePropertyOrientation(ProxyObject).getOrientation();
            }
        }
    }
}
