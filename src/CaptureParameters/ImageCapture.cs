/*
 * Wraps a proxy capture object as a public image capture, exposing its type, timestamp, pixel
 * data, size, format and imaging properties. Both constructors store the given proxy as
 * ProxyObject. Image-specific members reach it through mImageCaptureProxy, which converts
 * ProxyObject on every access. Enum values cross between the public and proxy sides through
 * MappingTable subclasses, read with Map.MapValueToKey and MapKeyToValue. Only the timestamp is
 * cached; the stream, size, format and properties are fetched from the proxy on each read.
 */
using System;
using System.IO;
using Brimeto.ContractsProxy.Bridge;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Image;
using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Property;

namespace CaptureParameters
{
    internal class ImageCapture : IImageCapture, IProxyObjectHolder<ICaptureProxy>
    {
        /// <summary>
        /// Null until TimeStamp is first read, then holds the converted value for every later read.
        /// </summary>
        private DateTime? mTimeStamp;
        private ICaptureProxy mProxyObject;
        
        public ImageCapture(IImageCaptureProxy proxy)
        {
            ProxyObject = proxy;
        }

        public ImageCapture(ICaptureProxy proxy)
        {
            ProxyObject = proxy;
        }

        /// <summary>
        /// Contains a single pair, so CaptureType can only map CT_Image back to CaptureType.Image.
        /// </summary>
        public class ImageCaptureTypeMap : MappingTable<ImageCaptureTypeMap, CaptureType, CaptureTypeProxy>
        {
            protected override void Fill()
            {
                Add(CaptureType.Image, CaptureTypeProxy.CT_Image);                
            }
        }

        /// <summary>
        /// Calls getIImageCapture on each access rather than storing the result, so it follows
        /// whatever ProxyObject currently holds.
        /// </summary>
        private IImageCaptureProxy mImageCaptureProxy { get { return IImageCaptureProxy.getIImageCapture(ProxyObject); } }

        #region ICapture Members

        public CaptureType CaptureType
        {
            get
            {                
                CaptureTypeProxy captureType = ProxyObject.getCaptureType();
                return ImageCaptureTypeMap.Map.MapValueToKey(captureType);
            }
        }

        public DateTime TimeStamp
        {
            get
            {
                if (!mTimeStamp.HasValue)
                {
                    long epoch = mImageCaptureProxy.getTimeStamp();
                    // The proxy value is treated as seconds since 1970-01-01 00:00:00; for example
                    // 86400 gives 1970-01-02 00:00:00.
                    mTimeStamp = new DateTime(1970, 1, 1, 0, 0, 0).AddSeconds(epoch);
                }
                return mTimeStamp.Value;
            }
        }

        #endregion

        #region IImagePropertyCapture

        public bool HasProperty(ImagingPropertyType type)
        {
            // Checking the map first lets types with no proxy counterpart return false without
            // asking the proxy.
            bool hasValue = ImagingPropertyBase.ImagingPropertyTypeMap.Map.HasValueForKey(type);

            if(!hasValue)
            {
                return false;
            }

            ImagingPropertyTypeProxy proxyType = ImagingPropertyBase.ImagingPropertyTypeMap.Map.MapKeyToValue(type);
            return mImageCaptureProxy.hasProperty(proxyType);
        }

        public bool HasProperty<TImagingProperty>(ImagingPropertyType<TImagingProperty> type) where TImagingProperty : IImagingProperty
        {
            // Casting to the non-generic ImagingPropertyType reuses the map check and proxy call
            // of the overload above.
            return HasProperty((ImagingPropertyType)type);
        }

        /// <summary>
        /// Maps the public type to its proxy type and asks the proxy for the property. It converts
        /// the result with the IImagingPropertyProxy accessor for that type and wraps it in the
        /// matching bridge class. A null proxy property, or a type not handled in the chain below,
        /// gives null.
        /// </summary>
        public IImagingProperty GetProperty(ImagingPropertyType type)
        {
            ImagingPropertyTypeProxy proxyType = ImagingPropertyBase.ImagingPropertyTypeMap.Map.MapKeyToValue(type);            
            IImagingPropertyProxy p = mImageCaptureProxy.getProperty(proxyType);
            if (p != null)
            {
                if (type == ImagingPropertyType.CameraSpecs)
                {
                    return new ImagePropertyCameraSpecs(IImagingPropertyProxy.getImagePropertyCameraSpecs(p));
                }
                else if (type == ImagingPropertyType.Intrinsic)
                {
                    return new ImagePropertyIntrinsic(IImagingPropertyProxy.getImagePropertyIntrinsic(p));
                }
                else if (type == ImagingPropertyType.IntrinsicImage)
                {
        	        return new ImagePropertyIntrinsicImage(IImagingPropertyProxy.getImagePropertyIntrinsicImage(p));		
        	    }
                else if (type == ImagingPropertyType.Distortion)
                {
        	        return new ImagePropertyIntrinsicDistortion(IImagingPropertyProxy.getImagePropertyIntrinsicDistortion(p));		
        	    }
                else if (type == ImagingPropertyType.CameraRelativeToTelescope)
                {
        	        return new ImagePropertyExtrinsicCameraRelativeToTelescope(IImagingPropertyProxy.getImagePropertyExtrinsicCameraRelativeToTelescope(p));		
        	    }
                else if (type == ImagingPropertyType.TelescopeRelativeToInstrument)
                {
        	        return new ImagePropertyExtrinsicTelescopeRelativeToInstrument(IImagingPropertyProxy.getImagePropertyExtrinsicTelescopeRelativeToInstrument(p));		
        	    }
                else if (type == ImagingPropertyType.WhiteBalance)
                {
        	        return new ImagePropertyWhiteBalance(IImagingPropertyProxy.getImagePropertyWhiteBalance(p));		
        	    }
                else if (type == ImagingPropertyType.Flip)
                {
        	        return new FlipProperty(IImagingPropertyProxy.getImagePropertyFlip(p));		
        	    }
                else if (type == ImagingPropertyType.DigitalZoomStep)
                {
        	        return new DigitalZoomStepProperty(IImagingPropertyProxy.getImagePropertyDigitalZoomStep(p));		
        	    }
                else if (type == ImagingPropertyType.OpticalZoomStep)
                {
        	        return new OpticalZoomStepProperty(IImagingPropertyProxy.getImagePropertyOpticalZoomStep(p));		
        	    }
                else if (type == ImagingPropertyType.CameraID)
                {
        	        return new CameraIdProperty(IImagingPropertyProxy.getCameraImagePropertyCameraId(p));		
        	    }
                else if (type == ImagingPropertyType.Orientation)
                {
        	        return new OrientationProperty(IImagingPropertyProxy.getCameraImagePropertyOrientation(p));		
        	    }
                else
                {
                    return null;
                }
            }
            return null;
        }

        public TImagingProperty GetProperty<TImagingProperty>(ImagingPropertyType<TImagingProperty> type) where TImagingProperty : class, IImagingProperty
        {
            // GetProperty may return null, which this cast passes through; a non-null result of
            // another class would raise InvalidCastException.
            return (TImagingProperty)GetProperty((ImagingPropertyType)type);
        }

        #endregion


        #region IImageCapture Members

        public Stream Stream
        {
            get
            {
                // Each read copies the whole image into a new buffer and returns a fresh
                // MemoryStream over it. A length of zero or less throws, as does a getStream
                // result that differs from the length; for example a length of 1024 needs
                // getStream to report 1024.
                int length = mImageCaptureProxy.getStreamLength();
                if (length <= 0)
                {
                    throw new InvalidOperationException();
                }
                var buffer = new byte[length];
                if (length != mImageCaptureProxy.getStream(buffer))
                {
                    throw new InvalidOperationException();
                }
                return new MemoryStream(buffer);
            }
        }

        public int Width
        {
            get { return (int)mImageCaptureProxy.getWidth(); }
        }

        public int Height
        {
            get { return (int)mImageCaptureProxy.getHeight(); }
        }

        public ImageFormatType Format
        {
            get
            {
                ImageFormatTypeProxy proxy = mImageCaptureProxy.getFormat();
                // Maps through the private ImageCaptureFormatMap below rather than
                // ImageFormat.ImageFormatTypeMap.
                return ImageCaptureFormatMap.Map.MapValueToKey(proxy);
            }
        }

        /// <summary>
        /// Holds the same six pairs as ImageFormat.ImageFormatTypeMap; for example proxy IFT_Jpeg
        /// maps to public IFT_Jpg and IFT_RgbaPixels32NoHeader to IFT_RGBA.
        /// </summary>
        private class ImageCaptureFormatMap : MappingTable<ImageCaptureFormatMap, ImageFormatType, ImageFormatTypeProxy>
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

        #endregion
        
        #region IProxyObjectHolder<ICaptureProxy> Members

        /// <summary>
        /// Set only by the constructors, so each ImageCapture stays bound to one proxy object.
        /// </summary>
        public ICaptureProxy ProxyObject
        {
            get { return mProxyObject;}
            private set {mProxyObject = value;}
        }

        /// <summary>
        /// Update the bridge object with data in the Proxy. Currently no updates needed.
        /// </summary>
        public void UpdateFromProxy()
        {
        }

        #endregion
    }
}
