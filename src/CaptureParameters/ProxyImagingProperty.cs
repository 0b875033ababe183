using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;
using Brimeto.Ssi.Interfaces.Vision.Property;

namespace CaptureParameters
{
    /// <summary>
    /// Base of the properties that read their values from a driver property on each access; the
    /// driver property belongs to the camera or capture it came from.
    /// </summary>
    internal abstract class ProxyImagingProperty : ImagingPropertyBase, IImagingProperty
    {
        protected ProxyImagingProperty(IImagingPropertyProxy proxyImagingProperty)
        {
            ProxyObject = proxyImagingProperty;
        }

        public IImagingPropertyProxy ProxyObject { get; private set; }
    }
}
