/*
 * Typed keys for imaging properties: a fixed set of named single instances, each an
 * ImagingPropertyType<T> whose T is the property interface that key selects. Code that needs only
 * the kind uses the non-generic base. Code that wants the property itself passes the typed key, so
 * the generic HasProperty and GetProperty on ICapture can infer T. No Equals is overridden, so two
 * keys match only when they are the same instance.
 */
namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    /// <summary>
    /// The kinds of imaging property; each instance is typed with the interface its property implements.
    /// </summary>
    public class ImagingPropertyType
    {
        /// <summary>
        /// Twelve keys, one per property interface. The key fixes the result type:
        /// capture.GetProperty(ImagingPropertyType.Flip) is typed IImagePropertyFlip with no cast.
        /// </summary>
        public static readonly ImagingPropertyType<ICameraImagePropertyCameraId> CameraID = new ImagingPropertyType<ICameraImagePropertyCameraId>("CameraID");
        public static readonly ImagingPropertyType<ICameraImagePropertyOrientation> Orientation = new ImagingPropertyType<ICameraImagePropertyOrientation>("Orientation");
        public static readonly ImagingPropertyType<IImagePropertyCameraSpecs> CameraSpecs = new ImagingPropertyType<IImagePropertyCameraSpecs>("CameraSpecs");
        public static readonly ImagingPropertyType<IImagePropertyIntrinsic> Intrinsic = new ImagingPropertyType<IImagePropertyIntrinsic>("Intrinsic");
        public static readonly ImagingPropertyType<IImagePropertyIntrinsicImage> IntrinsicImage = new ImagingPropertyType<IImagePropertyIntrinsicImage>("IntrinsicImage");
        public static readonly ImagingPropertyType<IImagePropertyIntrinsicDistortion> Distortion = new ImagingPropertyType<IImagePropertyIntrinsicDistortion>("Distortion");
        public static readonly ImagingPropertyType<IImagePropertyExtrinsicCameraRelativeToTelescope> CameraRelativeToTelescope = new ImagingPropertyType<IImagePropertyExtrinsicCameraRelativeToTelescope>("CameraRelativeToTelescope");
        public static readonly ImagingPropertyType<IImagePropertyExtrinsicTelescopeRelativeToInstrument> TelescopeRelativeToInstrument = new ImagingPropertyType<IImagePropertyExtrinsicTelescopeRelativeToInstrument>("TelescopeRelativeToInstrument");
        public static readonly ImagingPropertyType<IImagePropertyWhiteBalance> WhiteBalance = new ImagingPropertyType<IImagePropertyWhiteBalance>("WhiteBalance");
        public static readonly ImagingPropertyType<IImagePropertyFlip> Flip = new ImagingPropertyType<IImagePropertyFlip>("Flip");
        public static readonly ImagingPropertyType<IImagePropertyDigitalZoomStep> DigitalZoomStep = new ImagingPropertyType<IImagePropertyDigitalZoomStep>("DigitalZoomStep");
        public static readonly ImagingPropertyType<IImagePropertyOpticalZoomStep> OpticalZoomStep = new ImagingPropertyType<IImagePropertyOpticalZoomStep>("OpticalZoomStep");

        /// <summary>
        /// Protected, so outside code cannot create untyped keys; the only constructor call shown
        /// is the generic subclass's.
        /// </summary>
        protected ImagingPropertyType(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Fixed at construction and returned by ToString.
        /// </summary>
        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// Adds no members; it carries the property interface only as a type argument, so a key's only
    /// data is its Name.
    /// </summary>
    public class ImagingPropertyType<TImagingProperty> : ImagingPropertyType where TImagingProperty : IImagingProperty
    {
        /// <summary>
        /// Internal, so only this assembly can add keys; code outside it must use the static fields
        /// above.
        /// </summary>
        internal ImagingPropertyType(string name)
            : base(name)
        {
        }
    }
}
