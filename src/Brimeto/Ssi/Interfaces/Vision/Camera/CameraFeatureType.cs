/*
 * Identifies camera features by name, with a generic subclass whose type argument lets
 * ICamera.GetFeature<T> return the feature already typed. Outside this assembly no new typed
 * instance can be made, since that constructor is internal.
 */
using Brimeto.Ssi.Interfaces.Vision.Panorama;
using Brimeto.Ssi.Interfaces.Vision.Video;

namespace Brimeto.Ssi.Interfaces.Vision.Camera
{
    /// <summary>
    /// The kinds of camera feature; each instance is typed with the interface its feature implements.
    /// </summary>
    public class CameraFeatureType
    {
        public static readonly CameraFeatureType<ICameraFeatureImage> Image = new CameraFeatureType<ICameraFeatureImage>("Image");
        public static readonly CameraFeatureType<ICameraFeatureVideo> Video = new CameraFeatureType<ICameraFeatureVideo>("Video");
        public static readonly CameraFeatureType<ICameraFeaturePanorama> Panoramic = new CameraFeatureType<ICameraFeaturePanorama>("Panoramic");
        /// <summary>
        /// Focus is typed only with the base ICameraFeature, so the generic lookup gives no more
        /// than the plain one.
        /// </summary>
        public static readonly CameraFeatureType<ICameraFeature> Focus = new CameraFeatureType<ICameraFeature>("Focus");

        protected CameraFeatureType(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// The constraint ties the type argument to ICameraFeature, so only feature interfaces can tag
    /// a feature type.
    /// </summary>
    public class CameraFeatureType<TCameraFeature> : CameraFeatureType where TCameraFeature : ICameraFeature
    {
        internal CameraFeatureType(string name)
            : base(name)
        {
        }
    }
}
