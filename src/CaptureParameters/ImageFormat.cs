/*
 * Bridges a proxy image format object to the public ImageFormatBasic type. The constructor reads
 * the proxy's format type and maps it to the public ImageFormatType through ImageFormatTypeMap. It
 * passes that value to the base class and then keeps the proxy, which ProxyObject returns.
 * ImageFormatJpeg builds on this to reach JPEG-specific proxy calls.
 */
using Brimeto.Ssi.DriverCommon;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Image;
using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.DriverProxy.Common.Wrapper;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace CaptureParameters
{
    internal class ImageFormat : ImageFormatBasic, IProxyObjectHolder<IImageFormatProxy>
    {
        private readonly IImageFormatProxy mProxy;

        public ImageFormat(IImageFormatProxy proxy)
            : base(MappingTable<ImageFormatTypeMap, ImageFormatType, ImageFormatTypeProxy>.Map.MapValueToKey(proxy.getFormatType()))
        {
            mProxy = proxy;
        }

        /// <summary>
        /// Six pairs, for example proxy IFT_RGB_Tiff to public IFT_TIF and IFT_Jpeg to IFT_Jpg.
        /// </summary>
        public class ImageFormatTypeMap : MappingTable<ImageFormatTypeMap, ImageFormatType, ImageFormatTypeProxy>
        {
            protected override void Fill()
            {
                Add(ImageFormatType.IFT_Bmp, ImageFormatTypeProxy.IFT_Bmp);
                Add(ImageFormatType.IFT_Jpg, ImageFormatTypeProxy.IFT_Jpeg);
                Add(ImageFormatType.IFT_Raw, ImageFormatTypeProxy.IFT_Raw);
                Add(ImageFormatType.IFT_TIF, ImageFormatTypeProxy.IFT_RGB_Tiff);                
                Add(ImageFormatType.IFT_RGBA, ImageFormatTypeProxy.IFT_RgbaPixels32NoHeader);
                Add(ImageFormatType.IFT_H264, ImageFormatTypeProxy.IFT_H264);
            }
        }

        /// <summary>
        /// Proxy Object associated with this Bridge.
        /// </summary>
        public IImageFormatProxy ProxyObject
        {
            get { return mProxy; }
        }

        /// <summary>
        /// Update the bridge object with data in the Proxy. Currently no updates needed on any IImageFormat().
        /// </summary>
        public void UpdateFromProxy()
        {
        }

    }
}
