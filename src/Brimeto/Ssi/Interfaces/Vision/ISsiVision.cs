using System.Collections.Generic;
using System.IO;
using Brimeto.Ssi.Interfaces.Vision.Camera;

namespace Brimeto.Ssi.Interfaces.Vision
{
    /// <summary>
    /// The vision interface of a sensor: its cameras and an H.264 frame decoder.
    /// </summary>
    public interface ISsiVision
    {
        InterfaceType InterfaceType { get; }

        IEnumerable<CameraInformation> ListAvailableCameras();

        bool HasCamera(CameraInformation cameraInformation);

        ICamera GetCamera(CameraInformation cameraId);

        Stream DecodeH264Frame(byte[] h264buffer, int width, int height);
    }
}
