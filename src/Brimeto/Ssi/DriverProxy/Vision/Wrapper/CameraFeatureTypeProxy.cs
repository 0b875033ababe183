/*
 * Lists the camera feature kinds a driver proxy exposes, numbered from zero.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper
{
    public enum CameraFeatureTypeProxy
    {
        CFT_Image = 0,
        CFT_Panorama,
        CFT_Video,
        CFT_Focus
    }
}
