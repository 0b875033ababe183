/*
 * A camera feature lists the capture parameter types it supports and creates parameter objects for
 * them; IsSupported tests one type before CreateCaptureParameter is called.
 */
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;

namespace Brimeto.Ssi.Interfaces.Vision.Camera
{
    public interface ICameraFeature
    {
        CameraFeatureType FeatureType { get; }

        bool IsSupported(CaptureParameterType captureParameterType);

        ICaptureParameter CreateCaptureParameter(CaptureParameterType type);

        IEnumerable<CaptureParameterType> ListSupportedCaptureParameterTypes();
    }
}
