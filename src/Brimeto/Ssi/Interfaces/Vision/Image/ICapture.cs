/*
 * Read side shared by all captures: the kind, the time stamp, and properties looked up by
 * ImagingPropertyType. The generic overloads take the typed key, so GetProperty returns the
 * matching property interface without a cast at the call site.
 */
using System;
using Brimeto.Ssi.Interfaces.Vision.Property;

namespace Brimeto.Ssi.Interfaces.Vision.Image
{
    public interface ICapture
    {
        CaptureType CaptureType { get; }

        DateTime TimeStamp { get; }

        bool HasProperty(ImagingPropertyType type);

        bool HasProperty<TImagingProperty>(ImagingPropertyType<TImagingProperty> type) where TImagingProperty : IImagingProperty;

        IImagingProperty GetProperty(ImagingPropertyType type);

        TImagingProperty GetProperty<TImagingProperty>(ImagingPropertyType<TImagingProperty> type) where TImagingProperty : class, IImagingProperty;
    }
}
