/*
 * Still-image resolution setting: callers can list or test the supported Resolution values before
 * they assign Resolution.
 */
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    public interface ICaptureParameterImageResolution : IImageCaptureParameter
    {
        IEnumerable<Resolution> ListSupportedResolutions();

        bool IsSupported(Resolution imageResolution);

        Resolution Resolution { get; set; }
    }
}
