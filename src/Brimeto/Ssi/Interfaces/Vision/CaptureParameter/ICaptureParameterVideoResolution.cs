/*
 * Video resolution setting that mirrors the image one: use ListSupportedResolutions or IsSupported
 * before assigning Resolution from the shared enum.
 */
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    public interface ICaptureParameterVideoResolution : IVideoCaptureParameter
    {
        IEnumerable<Resolution> ListSupportedResolutions();

        bool IsSupported(Resolution videoResolution);

        Resolution Resolution { get; set; }
    }
}
