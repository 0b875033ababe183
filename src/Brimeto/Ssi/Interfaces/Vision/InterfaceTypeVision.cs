/*
 * Single InterfaceType instance that names the vision interface. The private constructor makes
 * Vision the only instance.
 */
namespace Brimeto.Ssi.Interfaces.Vision
{
    public class InterfaceTypeVision : InterfaceType
    {
        public static readonly InterfaceTypeVision Vision = new InterfaceTypeVision();

        private InterfaceTypeVision()
            : base("Vision")
        {
        }
    }
}
