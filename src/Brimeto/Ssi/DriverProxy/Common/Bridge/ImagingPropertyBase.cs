/*
 * Holds the one table that translates imaging property types between the contract and the driver;
 * the table is built lazily on the first use of Map.
 */
using Brimeto.ContractsProxy.Bridge;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;
using Brimeto.Ssi.Interfaces.Vision.Property;

namespace Brimeto.Ssi.DriverProxy.Common.Bridge
{
    /// <summary>
    /// Base of the imaging property bridges; its map pairs every contract property type with the driver's.
    /// </summary>
    public abstract class ImagingPropertyBase
    {
        /// <summary>
        /// The table keeps both directions: MapKeyToValue turns a contract type into the driver's,
        /// and MapValueToKey does the reverse. A type missing here throws ArgumentException in
        /// either direction. Adding a pair whose key or value is already present makes Fill throw
        /// when the table is first built.
        /// </summary>
        public class ImagingPropertyTypeMap : MappingTable<ImagingPropertyTypeMap, ImagingPropertyType, ImagingPropertyTypeProxy>
        {
            protected override void Fill()
            {
                Add(ImagingPropertyType.CameraID, ImagingPropertyTypeProxy.IPT_CameraID);
                Add(ImagingPropertyType.Orientation, ImagingPropertyTypeProxy.IPT_Orientation);
                Add(ImagingPropertyType.CameraSpecs, ImagingPropertyTypeProxy.IPT_CameraSpecs);
                Add(ImagingPropertyType.Intrinsic, ImagingPropertyTypeProxy.IPT_Intrinsic);
                Add(ImagingPropertyType.IntrinsicImage, ImagingPropertyTypeProxy.IPT_IntrinsicImage);
                Add(ImagingPropertyType.Distortion, ImagingPropertyTypeProxy.IPT_Distortion);
                Add(ImagingPropertyType.CameraRelativeToTelescope, ImagingPropertyTypeProxy.IPT_CameraRelativeToTelescope);
                Add(ImagingPropertyType.TelescopeRelativeToInstrument, ImagingPropertyTypeProxy.IPT_TelescopeRelativeToInstrument);
                Add(ImagingPropertyType.WhiteBalance, ImagingPropertyTypeProxy.IPT_WhiteBalance);
                Add(ImagingPropertyType.Flip, ImagingPropertyTypeProxy.IPT_Flip);
                Add(ImagingPropertyType.DigitalZoomStep, ImagingPropertyTypeProxy.IPT_DigitalZoomStep);
                Add(ImagingPropertyType.OpticalZoomStep, ImagingPropertyTypeProxy.IPT_OpticalZoomStep);
            }
        }
    }
}
