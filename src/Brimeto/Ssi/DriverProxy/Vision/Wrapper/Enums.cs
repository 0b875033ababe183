/*
 * Enumerations only, with no methods or shared state. Except for the frame rates, each member's
 * value comes from its position, starting at zero, so inserting or reordering members changes the
 * numbers of later ones.
 */
namespace Brimeto.Ssi.DriverProxy.Vision.Wrapper
{
  public enum FocusStateProxy
  {
    FS_Idle,
    FS_Focusing
  }
  public enum FocusTypeProxy
  {
    FT_Automatic,
    FT_Distance
  }
  public enum PanoramaStateProxy
  {
    Panorama_NotRunning,
    Panorama_Running
  }
  /// <summary>
  /// Values run from 0 for IPT_SerialNumber to 21 for IPT_OpticalZoomStep, in declaration order.
  /// </summary>
  public enum ImagingPropertyTypeProxy
  {
    IPT_SerialNumber,
    IPT_CameraID,
    IPT_Orientation,
    IPT_CalibrationDate,
    IPT_Calibration,
    IPT_Lens,
    IPT_JpegSettings,
    IPT_Aperture,
    IPT_Exposure,
    IPT_Flip,
    IPT_WhiteBalance,
    IPT_ExposureCompensation,
    IPT_Intrinsic,
    IPT_Distortion,
    IPT_IntrinsicImage,
    IPT_CameraSpecs,
    IPT_CameraRelativeToTelescope,
    IPT_TelescopeRelativeToInstrument,
    IPT_EdmRelativeToTelescope,
    IPT_SlopeDistance,
    IPT_DigitalZoomStep,
    IPT_OpticalZoomStep,
  }
  public enum ImageFormatTypeProxy
  {
    IFT_Jpeg,
    IFT_Bmp,
    IFT_RgbaPixels32NoHeader,
    IFT_RGB_Tiff,
    IFT_Raw,
    IFT_H264
  }
  /// <summary>
  /// Each member's value equals the number in its name, so FR_Fps15 casts to 15. The values are not
  /// consecutive, and 0 is not a defined member even though default(FrameRateProxy) is 0.
  /// </summary>
  public enum FrameRateProxy
  {
    FR_Fps05 = 5,
    FR_Fps10 = 10,
    FR_Fps15 = 15,
    FR_Fps20 = 20,
    FR_Fps25 = 25
  }
  public enum ResolutionProxy
  {
    R_FiveMP,
    R_QXGA,
    R_XGA,
    R_XGA4TH,
    R_XGA16TH,
    R_WVGA752x480,
    R_WVGA4TH376x240,
    R_WVGA16TH184x120,
    R_VGA,
    R_QQVGA160x120,
    R_QVGA320x240
  }
  public enum WhiteBalanceTypeProxy
  {
    WBT_Automatic,
    WBT_Daylight,
    WBT_LightBulb,
    WBT_Neon,
    WBT_Cloudy,
    WBT_AutomaticSimple,
    WBT_Manual
  }
  public enum VideoStreamModeProxy
  {
    VSM_UDP,
    VSM_RTP
  }
  /// <summary>
  /// FDT_UNKNOWN comes first, so it has value 0 and is the default for this type.
  /// </summary>
  public enum FrameDecoderTypeProxy
  {
    FDT_UNKNOWN,
    FDT_H264,
    FDT_JPEG
  }
  public enum PathStrategyTypeProxy
  {
    PST_Speed,
    PST_Quality
  }
  public enum ZoomTypeProxy
  {
    ZT_Incremental,
    ZT_Variable
  }
}
