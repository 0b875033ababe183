/*
 * Panorama region setting: ListAllFrameTypes gives the shapes, CreateFrame builds a frame of one
 * of them, and the Frame property takes the result.
 */
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Utilities.Frame;
using Brimeto.Ssi.Interfaces.Utilities.Types;

namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    public interface ICaptureParameterFrame : IPanoramicCaptureParameter
    {
        IEnumerable<FrameType> ListAllFrameTypes();

        IFrame CreateFrame(FrameType frameType);

        IFrame Frame { get; set; }
    }
}
