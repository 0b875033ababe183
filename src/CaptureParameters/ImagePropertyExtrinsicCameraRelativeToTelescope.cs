/*
 * Camera-to-telescope offset property backed by a driver proxy. X, Y and Z each fetch the proxy's
 * contract property again and read one component, so a full offset takes three separate driver
 * round trips and nothing is cached here.
 */
using Brimeto.Ssi.Interfaces.Vision.Property;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;

namespace CaptureParameters
{
    internal class ImagePropertyExtrinsicCameraRelativeToTelescope : ProxyImagingProperty, IImagePropertyExtrinsicCameraRelativeToTelescope
    {
        /// <summary>
        /// Typed reference kept so the getters can call the proxy's static contract accessor; the
        /// same object is also handed to the base.
        /// </summary>
        private readonly IImagePropertyExtrinsicCameraRelativeToTelescopeProxy mProxy;

        public ImagePropertyExtrinsicCameraRelativeToTelescope(IImagePropertyExtrinsicCameraRelativeToTelescopeProxy proxy)
            : base(proxy)
        {
            mProxy = proxy;
        }

        public double X
        {
            get { return IImagePropertyExtrinsicCameraRelativeToTelescopeProxy.getContractProperty(mProxy).getX(); }
        }

        public double Y
        {
            get { return IImagePropertyExtrinsicCameraRelativeToTelescopeProxy.getContractProperty(mProxy).getY(); }
        }

        public double Z
        {
            get { return IImagePropertyExtrinsicCameraRelativeToTelescopeProxy.getContractProperty(mProxy).getZ(); }
        }
    }
}
