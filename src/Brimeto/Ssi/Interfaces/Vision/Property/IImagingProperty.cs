namespace Brimeto.Ssi.Interfaces.Vision.Property
{
    /// <summary>
    /// A property of a camera or of a capture; ImagingPropertyType names its kind.
    /// </summary>
    public interface IImagingProperty
    {
    }
}
