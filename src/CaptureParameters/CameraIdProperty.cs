/*
 * Adapts a camera-ID imaging property proxy to ICameraImagePropertyCameraId. PropertyType is fixed
 * to CameraID, and ID is read from the proxy on every access by casting the stored ProxyObject to
 * the camera-ID proxy interface.
 */
using Brimeto.Ssi.Interfaces.Vision.Property;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;

namespace CaptureParameters
{
    internal class CameraIdProperty : ProxyImagingProperty, ICameraImagePropertyCameraId
    {
        public CameraIdProperty(IImagingPropertyProxy proxyImagingProperty)
            : base(proxyImagingProperty)
        { }

        public ImagingPropertyType PropertyType
        {
            get { return ImagingPropertyType.CameraID; }
        }

        public int ID
        {
            get 
            {
                return IImagingPropertyProxy.getCameraImagePropertyCameraId(ProxyObject).getID();
            }
        }

    }
}
