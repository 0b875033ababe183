// Stand-in for the instrument's camera driver and its cameras: a device stand-in, not the real driver.
// It exports the entry points that CaptureParameters.Native declares and does plain but real work:
// parameters keep and check their values, captures are computed and encoded, video frames travel
// over UDP, panoramas run on a device thread. This header holds the object model shared by its files.
#pragma once

#include <cstdint>
#include <memory>
#include <mutex>
#include <string>
#include <vector>

#define EXPORT extern "C" __attribute__((visibility("default")))

// Keeps the managed error callback; every failed call reports through it, on the calling thread.
EXPORT void VisionDriver_registerErrorCallback(void (*callback)(const char* message));
// Reports a failed call to the managed side (the callback that NativeErrorState registered).
EXPORT void VisionDriver_raiseError(const char* message);

// Enum values in the order of the C# *Proxy enums.
enum CameraInformation { CI_Default, CI_Tele, CI_Measure, CI_Overview, CI_Panorama, CI_Plummet };
enum CameraFeatureType { CFT_Image, CFT_Panorama, CFT_Video, CFT_Focus };
enum CaptureParameterType { CPT_Focus, CPT_WhiteBalance, CPT_Brightness, CPT_Sharpness, CPT_VideoDigitalZoom,
  CPT_OpticalZoom, CPT_ImageFormat, CPT_Frame, CPT_ImageResolution, CPT_VideoResolution, CPT_FrameRateMaximum,
  CPT_VideoStreamMode, CPT_VideoQuality, CPT_PanoramaOverlap, CPT_PanoramaFilePath };
enum ImagingPropertyType { IPT_SerialNumber, IPT_CameraID, IPT_Orientation, IPT_CalibrationDate, IPT_Calibration,
  IPT_Lens, IPT_JpegSettings, IPT_Aperture, IPT_Exposure, IPT_Flip, IPT_WhiteBalance, IPT_ExposureCompensation,
  IPT_Intrinsic, IPT_Distortion, IPT_IntrinsicImage, IPT_CameraSpecs, IPT_CameraRelativeToTelescope,
  IPT_TelescopeRelativeToInstrument, IPT_EdmRelativeToTelescope, IPT_SlopeDistance, IPT_DigitalZoomStep,
  IPT_OpticalZoomStep };
enum ImageFormatType { IFT_Jpeg, IFT_Bmp, IFT_RgbaPixels32NoHeader, IFT_RGB_Tiff, IFT_Raw, IFT_H264 };
enum Resolution { R_FiveMP, R_QXGA, R_XGA, R_XGA4TH, R_XGA16TH, R_WVGA752x480, R_WVGA4TH376x240, R_WVGA16TH184x120,
  R_VGA, R_QQVGA160x120, R_QVGA320x240 };
enum WhiteBalanceType { WBT_Automatic, WBT_Daylight, WBT_LightBulb, WBT_Neon, WBT_Cloudy, WBT_AutomaticSimple,
  WBT_Manual };
enum FrameType { FT_Rectangle, FT_Horizon, FT_FullDome };
enum CaptureType { CT_Image };
enum StreamingState { SS_NotStreaming, SS_Streaming };
enum PanoramaState { Panorama_NotRunning, Panorama_Running };
// Frame rates carry their value: FR_Fps05 = 5 ... FR_Fps25 = 25.

// Root of every object handed to managed code, so a handle can be checked with dynamic_cast.
struct Object { virtual ~Object() = default; };

// The handle as T, or null when it is null or of another kind (no error raised).
template <class T> T* as(void* handle) { return handle ? dynamic_cast<T*>(static_cast<Object*>(handle)) : nullptr; }
// The handle as T; raises an error and gives null when it is null or of another kind.
template <class T> T* need(void* handle, const char* what) {
  T* object = as<T>(handle);
  if (!object) VisionDriver_raiseError(what);
  return object;
}

// Width and height in pixels of a Resolution value; false for a value that is none.
bool resolutionSize(int resolution, int& width, int& height);

const double pi = 3.14159265358979323846;

// The values one capture, stream or panorama uses: a camera's current settings, overridden by the
// parameters of the call. Filled by settingsFrom (core).
struct CaptureSettings {
  int imageResolution = R_VGA;
  int videoResolution = R_VGA;
  int imageFormat = IFT_Jpeg;
  double jpegQuality = 90;
  int whiteBalance = WBT_Automatic;
  int brightness = 0;
  int sharpness = 0;
  int opticalZoomStep = 0;
  int digitalZoomStep = 0;
  int frameRateMaximum = 10;
  double videoQuality = 75;
  int frameType = FT_Rectangle;
  int panoramaOverlap = 10;
  // Where the telescope points (radians): horizontal angle and zenith angle (pi/2 = level, above pi =
  // face II, the image then comes out flipped). No parameter sets them; a panorama may move them per image.
  double telescopeHorizontal = 0;
  double telescopeVertical = 1.5707963267948966;
};

struct Camera;

// Reads the parameters of an ICaptureParameterVector handle (may be null: defaults only) over the camera's
// defaults; raises an error and returns false when a parameter is of a kind the feature does not take.
bool settingsFrom(Camera* camera, int featureType, void* parameterVector, CaptureSettings& settings);

struct ImagingProperty : Object {
  int type = 0;
};

struct Capture : Object {
  int captureType = CT_Image;
  virtual Capture* clone() const = 0;
};

struct ImageCapture : Capture {
  uint32_t width = 0, height = 0;
  int format = IFT_Jpeg;
  int64_t timeStamp = 0;                 // seconds since 1970
  std::vector<unsigned char> bytes;      // the encoded image
  std::vector<std::shared_ptr<ImagingProperty>> properties;
  ImagingProperty* property(int type) const;
  Capture* clone() const override { return new ImageCapture(*this); }
};

// Computes an image for the camera with these settings (white balance, brightness, sharpness, optical and
// digital zoom, telescope angles) at this size and format (IFT_Jpeg at jpegQuality 0..100, IFT_Bmp: 24-bit
// bottom-up BMP file, IFT_RgbaPixels32NoHeader: R,G,B,A bytes row by row) and fills the capture's twelve
// properties; the time stamp is now. The caller owns the result; another format raises an error and gives null.
ImageCapture* computeCapture(Camera* camera, const CaptureSettings& settings, int width, int height, int format,
                             double jpegQuality);
// JPEG file bytes of width * height RGB pixels (3 bytes each, row by row) at quality 0..100.
std::vector<unsigned char> encodeJpeg(const unsigned char* rgb, int width, int height, int quality);

// The capture parameter types each feature type takes (in listing order):
//   image:    WhiteBalance, Brightness, Sharpness, OpticalZoom, ImageFormat, ImageResolution
//   video:    WhiteBalance, Brightness, Sharpness, VideoDigitalZoom, OpticalZoom, VideoResolution,
//             FrameRateMaximum, VideoQuality, VideoStreamMode (the last has no managed name)
//   panorama: WhiteBalance, Frame, PanoramaOverlap, ImageFormat, ImageResolution
//   focus:    none
std::vector<int> parameterTypesOf(int featureType);

// Magnification of an optical zoom step (2^step) and of a video digital zoom step (1 + step / 2).
double opticalMagnification(int step);
double digitalMagnification(int step);

struct CameraFeature : Object {
  Camera* camera = nullptr;
  int featureType = 0;
  std::vector<int> parameterTypes;       // the capture parameter types the feature takes
};

// Made by the feature files; the camera owns them. After a factory returns, the camera construction
// (core) sets the feature's camera, featureType and parameterTypes (= parameterTypesOf(featureType)),
// so a factory need not set them, and what it sets is overwritten with the same values.
CameraFeature* newImageFeature(Camera* camera);
CameraFeature* newFocusFeature(Camera* camera);
CameraFeature* newVideoFeature(Camera* camera);
CameraFeature* newPanoramaFeature(Camera* camera);

// The camera properties CameraID and Orientation (capture file).
ImagingProperty* newCameraIdProperty(int id);
ImagingProperty* newOrientationProperty(const std::string& orientation);

struct Camera : Object {
  int information = CI_Default;
  int id = 0;
  std::string orientation;
  // Optics, fixed per camera: lens focal length (mm) at zoom step 0, pixel size (micrometres) at full
  // sensor width, sensor width in pixels, optical zoom steps, radial distortion, and the camera's
  // position relative to the telescope (metres).
  double focalLength = 4;
  double pixelSize = 2.2;
  int sensorWidth = 2592;
  int opticalZoomSteps = 1;
  double k1 = 0, k2 = 0;
  double offsetX = 0, offsetY = 0, offsetZ = 0;
  std::mutex mutex;                      // guards the settings
  CaptureSettings settings;              // current settings, the defaults of every call
  std::vector<std::unique_ptr<CameraFeature>> features;
  std::vector<std::unique_ptr<ImagingProperty>> properties;   // CameraID, Orientation
  CameraFeature* feature(int type) const;
};
