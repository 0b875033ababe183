/*
 * Video frame-rate cap chosen from ListSupportedFrameRates; IsSupported tests one rate before it
 * is assigned to FrameRateMaximum.
 */
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.Video;

namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    public interface ICaptureParameterFrameRateMaximum : IVideoCaptureParameter
    {
        IEnumerable<FrameRate> ListSupportedFrameRates();

        bool IsSupported(FrameRate frameRate);

        FrameRate FrameRateMaximum { get; set; }
    }
}
