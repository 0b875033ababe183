/*
 * A camera offers imaging properties and features, each looked up by a type key. The generic
 * overloads take a typed key, so the result comes back as the interface that key names.
 * HasProperty and HasFeature let a caller test for an entry before asking for it.
 */
using Brimeto.Ssi.Interfaces.Vision.Property;

namespace Brimeto.Ssi.Interfaces.Vision.Camera
{
    public interface ICamera
    {
        CameraInformation CameraInfo { get; }

        bool HasProperty(ImagingPropertyType type);

        bool HasTypedProperty<TImagingProperty>(ImagingPropertyType<TImagingProperty> type) where TImagingProperty : class, IImagingProperty;

        IImagingProperty GetProperty(ImagingPropertyType type);

        TImagingProperty GetProperty<TImagingProperty>(ImagingPropertyType<TImagingProperty> type) where TImagingProperty : class, IImagingProperty;

        bool HasFeature(CameraFeatureType type);

        bool HasTypedFeature<TCameraFeature>(CameraFeatureType<TCameraFeature> type) where TCameraFeature : class, ICameraFeature;

        ICameraFeature GetFeature(CameraFeatureType type);

        TCameraFeature GetFeature<TCameraFeature>(CameraFeatureType<TCameraFeature> type) where TCameraFeature : class, ICameraFeature;
    }
}
