/*
 * Names each capture parameter the driver proxy accepts, numbered consecutively from zero.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper
{
    public enum CaptureParameterTypeProxy
    {
        /// <summary>
        /// Every member after this one takes an implicit value, so inserting a member in the middle
        /// renumbers all that follow it.
        /// </summary>
        CPT_Focus = 0,
        CPT_WhiteBalance,
        CPT_Brightness,
        CPT_Sharpness,
        CPT_VideoDigitalZoom,
        CPT_OpticalZoom,
        CPT_ImageFormat,
        CPT_Frame,
        CPT_ImageResolution,  
        CPT_VideoResolution,
        CPT_FrameRateMaximum,
        CPT_VideoStreamMode,
        CPT_VideoQuality,
        CPT_PanoramaOverlap,
        CPT_PanoramaFilePath
    }
}
