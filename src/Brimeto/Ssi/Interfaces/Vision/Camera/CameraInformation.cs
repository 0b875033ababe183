/*
 * Which of a device's cameras an ICamera is, as returned by its CameraInfo.
 */
namespace Brimeto.Ssi.Interfaces.Vision.Camera
{
    public enum CameraInformation
    {
        Default,
        Tele,
        Primary,
        Overview,
        Panorama,
        Plummet
    }
}
