namespace Brimeto.Ssi.Interfaces.Utilities.Types
{
    /// <summary>
    /// The shape of the region a panorama covers.
    /// </summary>
    public enum FrameType
    {
        Rectangle,
        Horizon,
        FullDome
    }
}
