/*
 * Wraps a flip imaging property proxy so that FlipType returns the public FlipType enum. The
 * proxy's value is read on each access and converted through FlipTypeMap.
 */
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Property;
using Brimeto.Ssi.DriverCommon;

namespace CaptureParameters
{
    internal class FlipProperty : ProxyImagingProperty, IImagePropertyFlip
    {
        /// <summary>
        /// Only two states are mapped: not flipped, and flipped both horizontally and vertically.
        /// </summary>
        private class FlipTypeMap : MappingTable<FlipTypeMap, FlipType, FlipTypeProxy>
        {
            protected override void Fill()
            {
                Add(FlipType.NotFlipped, FlipTypeProxy.FT_NotFlipped);
                Add(FlipType.HorizontalAndVertical, FlipTypeProxy.FT_HorizontalAndVertical);
            }
        }

        public FlipProperty(IImagingPropertyProxy proxyImagingProperty)
            : base(proxyImagingProperty)
        { }

        public FlipType FlipType
        {
            get { return FlipTypeMap.Map.MapValueToKey(IImagingPropertyProxy.getImagePropertyFlip(ProxyObject).getFlipType()); }
        }

    }
}
