/*
 * Adapts a driver capture-parameter handle to the image-resolution interface. Every member reads
 * from or writes to the driver on each call and nothing is cached, so UpdateFromProxy has no work
 * to do. Resolution values cross the boundary through one two-way map in both directions, which
 * keeps the getter, setter, IsSupported and the listing consistent with one another.
 */
using System.Collections.Generic;
using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace CaptureParameters
{
    /// <summary>
    /// Exposes the driver's image resolution setting; its type is the driver parameter's own, and its
    /// values use the video resolution adapter's map.
    /// </summary>
    internal class CaptureParameterAdapter : ICaptureParameterImageResolution, IProxyObjectHolder<ICaptureParameterProxy>
    {
        public CaptureParameterAdapter(ICaptureParameterProxy proxy)
        {
            ProxyObject = proxy;
        }

        public CaptureParameterType Type
        {
            // Read from the driver each time and mapped back through the camera adapter's type
            // map, so it reports whatever kind the wrapped parameter is.
            get { return CameraAdapter.CaptureParameterTypeMap.Map.MapValueToKey(ProxyObject.getType()); }
        }

        private ICaptureParameterImageResolutionProxy ImageResolution
        {
            get { return ICaptureParameterProxy.getCaptureParameterImageResolution(ProxyObject); }
        }

        public IEnumerable<Resolution> ListSupportedResolutions()
        {
            // An iterator: the driver list is fetched only when enumeration starts, and each entry
            // is mapped as it is yielded, so a list that is never enumerated makes no driver call.
            foreach (ResolutionProxy imageResolution in ImageResolution.listSupportedResolutions())
                yield return ResolutionParameter.ResolutionMap.Map.MapValueToKey(imageResolution);
        }

        public bool IsSupported(Resolution imageResolution)
        {
            return ImageResolution.isSupported(ResolutionParameter.ResolutionMap.Map.MapKeyToValue(imageResolution));
        }

        public Resolution Resolution
        {
            get { return ResolutionParameter.ResolutionMap.Map.MapValueToKey(ImageResolution.getResolution()); }
            set { ImageResolution.setResolution(ResolutionParameter.ResolutionMap.Map.MapKeyToValue(value)); }
        }

        public ICaptureParameterProxy ProxyObject { get; }

        public void UpdateFromProxy()
        {
        }
    }
}
