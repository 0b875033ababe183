/*
 * White-balance mode setting for general, image, video and panorama captures: callers list or test
 * the WhiteBalanceType values the driver offers, then assign one through the WhiteBalanceType
 * property.
 */
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.Interfaces.Vision.CaptureParameter
{
    public interface ICaptureParameterWhiteBalance : IGeneralCaptureParameter, IImageCaptureParameter, IVideoCaptureParameter, IPanoramicCaptureParameter
    {
        IEnumerable<WhiteBalanceType> ListSupportedWhiteBalanceTypes();

        bool IsSupported(WhiteBalanceType whiteBalanceType);

        WhiteBalanceType WhiteBalanceType { get; set; }
    }
}
