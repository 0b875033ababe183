/*
 * Intrinsic camera property backed by a driver proxy. The focal length and both principal point
 * coordinates are each read through a fresh call for the proxy's contract property, so the three
 * values come from three separate calls.
 */
using Brimeto.Ssi.Interfaces.Vision.Property;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;

namespace CaptureParameters
{
    internal class ImagePropertyIntrinsic : ProxyImagingProperty, IImagePropertyIntrinsic
    {
        /// <summary>
        /// Same proxy object that is handed to the base, kept typed for the contract accessor.
        /// </summary>
        private readonly IImagePropertyIntrinsicProxy mProxy;

        public ImagePropertyIntrinsic(IImagePropertyIntrinsicProxy proxy)
            : base(proxy)
        {
            mProxy = proxy;
        }

        public double FocalLength
        {
            get { return IImagePropertyIntrinsicProxy.getContractProperty(mProxy).getFocalLength(); }
        }

        public double PrincipalPointX
        {
            get { return IImagePropertyIntrinsicProxy.getContractProperty(mProxy).getPrincipalPointX(); }
        }

        public double PrincipalPointY
        {
            get { return IImagePropertyIntrinsicProxy.getContractProperty(mProxy).getPrincipalPointY(); }
        }
    }
}
