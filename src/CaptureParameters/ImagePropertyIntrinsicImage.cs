/*
 * Sensor-window property backed by a driver proxy. Each of the four getters, offset X and Y, width
 * and height, requests the proxy's contract property again and reads one field, so a whole window
 * takes four driver calls and no value is kept in this object between reads.
 */
using Brimeto.Ssi.Interfaces.Vision.Property;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;

namespace CaptureParameters
{
    internal class ImagePropertyIntrinsicImage : ProxyImagingProperty, IImagePropertyIntrinsicImage
    {
        private readonly IImagePropertyIntrinsicImageProxy mProxy;

        public ImagePropertyIntrinsicImage(IImagePropertyIntrinsicImageProxy proxy)
            : base(proxy)
        {
            mProxy = proxy;
        }

        public int OffsetX
        {
            get { return IImagePropertyIntrinsicImageProxy.getContractProperty(mProxy).getOffsetX(); }
        }

        public int OffsetY
        {
            get { return IImagePropertyIntrinsicImageProxy.getContractProperty(mProxy).getOffsetY(); }
        }

        public int Width
        {
            get { return IImagePropertyIntrinsicImageProxy.getContractProperty(mProxy).getWidth(); }
        }

        public int Height
        {
            get { return IImagePropertyIntrinsicImageProxy.getContractProperty(mProxy).getHeight(); }
        }
    }
}
