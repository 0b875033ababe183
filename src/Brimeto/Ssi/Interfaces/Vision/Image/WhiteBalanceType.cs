/*
 * White-balance modes, shared by the capture parameter and the capture property.
 */
namespace Brimeto.Ssi.Interfaces.Vision.Image
{
    public enum WhiteBalanceType
    {
        Automatic,
        AutomaticSimple,
        Cloudy,
        Daylight,
        LightBulb,
        Manual
    }
}
