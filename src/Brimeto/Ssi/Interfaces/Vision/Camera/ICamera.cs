using Brimeto.Ssi.Interfaces.Vision.Property;

namespace Brimeto.Ssi.Interfaces.Vision.Camera
{
    public interface ICamera
    {
        CameraInformation CameraInfo { get; }

        bool HasProperty(ImagingPropertyType type);

        bool HasTypedProperty<TImagingProprety>(ImagingPropertyType<TImagingProprety> type) where TImagingProprety : class, IImagingProperty;

        IImagingProperty GetProperty(ImagingPropertyType type);

        TImagingProprety GetProperty<TImagingProprety>(ImagingPropertyType<TImagingProprety> type) where TImagingProprety : class, IImagingProperty;

        bool HasFeature(CameraFeatureType type);

        bool HasTypedFeature<TCameraFeature>(CameraFeatureType<TCameraFeature> type) where TCameraFeature : class, ICameraFeature;

        ICameraFeature GetFeature(CameraFeatureType type);

        TCameraFeature GetFeature<TCameraFeature>(CameraFeatureType<TCameraFeature> type) where TCameraFeature : class, ICameraFeature;
    }
}
