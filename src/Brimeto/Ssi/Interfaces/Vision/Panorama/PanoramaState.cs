/*
 * Panorama run state, reported by State and by state-change events.
 */
namespace Brimeto.Ssi.Interfaces.Vision.Panorama
{
    public enum PanoramaState
    {
        NotRunning,
        Running
    }
}
