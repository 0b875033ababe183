using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Image;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace CaptureParameters
{
    /// <summary>
    /// A JPEG format whose quality is read and written straight through to the driver.
    /// </summary>
    internal class ImageFormatJpeg : ImageFormat, IImageFormatJpeg
    {
        public ImageFormatJpeg(IImageFormatProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// Proxy Object associated with this Bridge. Casts this's ProxyObject to the correct proxy type (IImageFormatJpegProxy).
        /// </summary>
        public IImageFormatJpegProxy JpegProxy
        {
            // The proxy is cast again on every access, so quality always reflects the driver's
            // current value.
            get { return IImageFormatProxy.getIImageFormatJpeg(ProxyObject); }
        }

        public double Quality
        {
            get { return JpegProxy.getQuality(); }
            set { JpegProxy.setQuality(value); }
        }
    }
}
