namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    public interface IImagePropertyExtrinsicTelescopeRelativeToInstrument : IImagingProperty
    {
        /// <summary>
        /// Direction of the telescope, in radians.
        /// </summary>
        double HorizontalAngle { get; }

        double VerticalAngle { get; }
    }
}
