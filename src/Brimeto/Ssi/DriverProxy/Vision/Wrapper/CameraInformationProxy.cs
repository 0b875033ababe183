/*
 * Enumerates camera identifiers for the driver proxy, numbered consecutively from zero.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper
{
    public enum CameraInformationProxy
    {
        CI_Default = 0,
        CI_Tele,
        CI_Measure,
        CI_Overview,
        CI_Panorama,
        CI_Plummet
    }
}
