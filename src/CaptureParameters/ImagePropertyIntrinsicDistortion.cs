/*
 * Distortion property backed by a driver proxy. K1 and K2 each request the proxy's contract
 * property again and read one coefficient, so the pair comes from two separate driver calls and
 * nothing is stored here.
 */
using Brimeto.Ssi.Interfaces.Vision.Property;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;

namespace CaptureParameters
{
    internal class ImagePropertyIntrinsicDistortion : ProxyImagingProperty, IImagePropertyIntrinsicDistortion
    {
        private readonly IImagePropertyIntrinsicDistortionProxy mProxy;

        public ImagePropertyIntrinsicDistortion(IImagePropertyIntrinsicDistortionProxy proxy)
            : base(proxy)
        {
            mProxy = proxy;
        }

        public double K1
        {
            get { return IImagePropertyIntrinsicDistortionProxy.getContractProperty(mProxy).getK1(); }
        }

        public double K2
        {
            get { return IImagePropertyIntrinsicDistortionProxy.getContractProperty(mProxy).getK2(); }
        }
    }
}
