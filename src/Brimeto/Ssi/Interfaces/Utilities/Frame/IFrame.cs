/*
 * A frame tells only its FrameType, the value ICaptureParameterFrame.CreateFrame takes to build
 * it.
 */
using Brimeto.Ssi.Interfaces.Utilities.Types;

namespace Brimeto.Ssi.Interfaces.Utilities.Frame
{
    public interface IFrame
    {
        FrameType FrameType { get; }
    }
}
