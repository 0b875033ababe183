/*
 * Read-only camera specs property backed by a driver proxy. Each getter fetches the proxy's
 * contract property again and reads one value from it, so nothing is cached and every read goes to
 * the driver.
 */
using Brimeto.Ssi.Interfaces.Vision.Property;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;

namespace CaptureParameters
{
    internal class ImagePropertyCameraSpecs : ProxyImagingProperty, IImagePropertyCameraSpecs
    {
        private readonly IImagePropertyCameraSpecsProxy mProxy;

        public ImagePropertyCameraSpecs(IImagePropertyCameraSpecsProxy proxy)
            : base(proxy)
        {
            mProxy = proxy;
        }

        public double FocalLength
        {
            get { return IImagePropertyCameraSpecsProxy.getContractProperty(mProxy).getFocalLength(); }
        }

        public double PixelSize
        {
            get { return IImagePropertyCameraSpecsProxy.getContractProperty(mProxy).getPixelSize(); }
        }
    }
}
