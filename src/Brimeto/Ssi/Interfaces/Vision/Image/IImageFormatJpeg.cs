namespace Brimeto.Ssi.Interfaces.Vision.Image
{
    public interface IImageFormatJpeg : IImageFormat
    {
        /// <summary>
        /// JPEG quality, 0 to 100.
        /// </summary>
        double Quality { get; set; }
    }
}
