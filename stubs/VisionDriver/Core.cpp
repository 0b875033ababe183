// Part of the instrument stand-in (not the real driver): errors, the sensor and its vision interface, the
// cameras and the base part of their features, and the capture parameters with the values they support.
// A capture parameter is a value holder: setting checks the value against what the camera supports and
// refuses the rest through the error callback; a call that takes a parameter vector copies the values out.
#include "VisionDriver.h"

#include <algorithm>
#include <atomic>
#include <cmath>
#include <cstdio>

namespace {

std::atomic<void (*)(const char*)> errorCallback{nullptr};

// Formats a message and reports it.
template <class... Args> void fail(const char* format, Args... args) {
  char message[256];
  std::snprintf(message, sizeof message, format, args...);
  VisionDriver_raiseError(message);
}

bool contains(const std::vector<int>& values, int value) {
  return std::find(values.begin(), values.end(), value) != values.end();
}

// Every enumerable the wrappers read (CameraInformationVector, ResolutionVector, ...): ints in order.
struct IntVector : Object {
  std::vector<int> items;
};

void* newIntVector(const std::vector<int>& items) {
  IntVector* vector = new IntVector;
  vector->items = items;
  return vector;
}

// ---------------------------------------------------------------------------------------------------
// Capture parameters

struct CaptureParameter : Object {
  int type = 0;
  Camera* camera = nullptr;
  int featureType = 0;
  virtual void apply(CaptureSettings& settings) const = 0;
};

// An int value within minimum..maximum: brightness, sharpness, panorama overlap.
template <int Type> struct RangeParameter : CaptureParameter {
  int minimum = 0, maximum = 0, value = 0;
  const char* name = "";
  bool set(int newValue) {
    if (newValue < minimum || newValue > maximum) {
      fail("%s %d is outside %d..%d", name, newValue, minimum, maximum);
      return false;
    }
    value = newValue;
    return true;
  }
  void apply(CaptureSettings& settings) const override {
    if (Type == CPT_Brightness) settings.brightness = value;
    else if (Type == CPT_Sharpness) settings.sharpness = value;
    else settings.panoramaOverlap = value;
  }
};
typedef RangeParameter<CPT_Brightness> BrightnessParameter;
typedef RangeParameter<CPT_Sharpness> SharpnessParameter;
typedef RangeParameter<CPT_PanoramaOverlap> OverlapParameter;

// One value out of a supported list: white balance, image and video resolution, maximum frame rate,
// video stream mode.
template <int Type> struct ListParameter : CaptureParameter {
  std::vector<int> supported;
  int value = 0;
  const char* name = "";
  bool set(int newValue) {
    if (!contains(supported, newValue)) {
      fail("%s %d is not supported by this camera", name, newValue);
      return false;
    }
    value = newValue;
    return true;
  }
  void apply(CaptureSettings& settings) const override {
    switch (Type) {
      case CPT_WhiteBalance: settings.whiteBalance = value; break;
      case CPT_ImageResolution: settings.imageResolution = value; break;
      case CPT_VideoResolution: settings.videoResolution = value; break;
      case CPT_FrameRateMaximum: settings.frameRateMaximum = value; break;
      default: break;   // the stream mode changes nothing the stand-in computes
    }
  }
};
typedef ListParameter<CPT_WhiteBalance> WhiteBalanceParameter;
typedef ListParameter<CPT_ImageResolution> ImageResolutionParameter;
typedef ListParameter<CPT_VideoResolution> VideoResolutionParameter;
typedef ListParameter<CPT_FrameRateMaximum> FrameRateParameter;
typedef ListParameter<CPT_VideoStreamMode> StreamModeParameter;

// A zoom step 0..steps-1: optical zoom, video digital zoom.
template <int Type> struct ZoomParameter : CaptureParameter {
  int steps = 1, step = 0;
  bool check(int value) const {
    if (value < 0 || value >= steps) {
      fail("zoom step %d is outside 0..%d", value, steps - 1);
      return false;
    }
    return true;
  }
  double magnification(int value) const {
    if (!check(value)) return 0;
    return Type == CPT_OpticalZoom ? opticalMagnification(value) : digitalMagnification(value);
  }
  void apply(CaptureSettings& settings) const override {
    if (Type == CPT_OpticalZoom) settings.opticalZoomStep = step;
    else settings.digitalZoomStep = step;
  }
};
typedef ZoomParameter<CPT_OpticalZoom> OpticalZoomParameter;
typedef ZoomParameter<CPT_VideoDigitalZoom> DigitalZoomParameter;

struct VideoQualityParameter : CaptureParameter {
  double quality = 75;
  void apply(CaptureSettings& settings) const override { settings.videoQuality = quality; }
};

struct Frame : Object {
  int frameType = FT_Rectangle;
};

// No frame until one is set; the default frame is a rectangle.
struct FrameParameter : CaptureParameter {
  std::unique_ptr<Frame> frame;
  Frame defaultFrame;
  void apply(CaptureSettings& settings) const override {
    settings.frameType = frame ? frame->frameType : defaultFrame.frameType;
  }
};

// Held by the managed wrapper that owns it and by each parameter it is set on: a parameter keeps
// the very object it was given, so later changes to it (JPEG quality) reach the parameter.
struct ImageFormat : Object {
  int formatType = IFT_Jpeg;
  std::atomic<int> holders{1};
  ImageFormat() = default;
  ImageFormat(const ImageFormat& other) : Object(), formatType(other.formatType) {}
  virtual ImageFormat* clone() const { return new ImageFormat(*this); }
};

void release(ImageFormat* format) {
  if (format && --format->holders == 0) delete format;
}

struct JpegFormat : ImageFormat {
  double quality = 90;
  JpegFormat* clone() const override { return new JpegFormat(*this); }
};

const std::vector<int> supportedFormats = {IFT_Jpeg, IFT_Bmp, IFT_RgbaPixels32NoHeader};

ImageFormat* newImageFormat(int formatType, double jpegQuality) {
  if (!contains(supportedFormats, formatType)) {
    fail("image format type %d is not supported", formatType);
    return nullptr;
  }
  ImageFormat* format;
  if (formatType == IFT_Jpeg) {
    JpegFormat* jpeg = new JpegFormat;
    jpeg->quality = jpegQuality;
    format = jpeg;
  } else {
    format = new ImageFormat;
  }
  format->formatType = formatType;
  return format;
}

// No format until one is set; the default format is JPEG at the camera's quality.
struct ImageFormatParameter : CaptureParameter {
  ImageFormat* format = nullptr;
  std::unique_ptr<ImageFormat> defaultFormat;
  ~ImageFormatParameter() { release(format); }
  void apply(CaptureSettings& settings) const override {
    if (!format) return;
    settings.imageFormat = format->formatType;
    if (const JpegFormat* jpeg = dynamic_cast<const JpegFormat*>(format)) settings.jpegQuality = jpeg->quality;
  }
};

struct CaptureParameterVector : Object {
  std::vector<CaptureParameter*> items;   // borrowed for the call that takes the vector
};

// Neon and Manual (no gains can be given) are refused.
const std::vector<int> whiteBalances = {WBT_Automatic, WBT_Daylight, WBT_LightBulb, WBT_Cloudy, WBT_AutomaticSimple};
const std::vector<int> imageResolutions = {R_FiveMP, R_QXGA, R_XGA, R_XGA4TH, R_VGA, R_QVGA320x240};
const std::vector<int> videoResolutions = {R_QVGA320x240, R_VGA, R_WVGA752x480};
const std::vector<int> frameRates = {5, 10, 15, 20};
const std::vector<int> streamModes = {0};   // UDP; RTP is refused
// A full dome is beyond the instrument's vertical range.
const std::vector<int> frameTypes = {FT_Rectangle, FT_Horizon};
const int digitalZoomSteps = 4;

template <class P> P* listParameter(const std::vector<int>& supported, int value, const char* name) {
  P* parameter = new P;
  parameter->supported = supported;
  parameter->value = value;
  parameter->name = name;
  return parameter;
}

template <class P> P* rangeParameter(int minimum, int maximum, int value, const char* name) {
  P* parameter = new P;
  parameter->minimum = minimum;
  parameter->maximum = maximum;
  parameter->value = value;
  parameter->name = name;
  return parameter;
}

// A new parameter of this type holding the camera's current value.
CaptureParameter* newParameter(Camera* camera, int featureType, int type) {
  CaptureSettings settings;
  {
    std::lock_guard<std::mutex> lock(camera->mutex);
    settings = camera->settings;
  }
  CaptureParameter* parameter = nullptr;
  switch (type) {
    case CPT_WhiteBalance:
      parameter = listParameter<WhiteBalanceParameter>(whiteBalances, settings.whiteBalance, "white balance");
      break;
    case CPT_Brightness:
      parameter = rangeParameter<BrightnessParameter>(-50, 50, settings.brightness, "brightness");
      break;
    case CPT_Sharpness:
      parameter = rangeParameter<SharpnessParameter>(0, 10, settings.sharpness, "sharpness");
      break;
    case CPT_PanoramaOverlap:
      parameter = rangeParameter<OverlapParameter>(0, 50, settings.panoramaOverlap, "panorama overlap");
      break;
    case CPT_ImageResolution:
      parameter =
          listParameter<ImageResolutionParameter>(imageResolutions, settings.imageResolution, "image resolution");
      break;
    case CPT_VideoResolution:
      parameter =
          listParameter<VideoResolutionParameter>(videoResolutions, settings.videoResolution, "video resolution");
      break;
    case CPT_FrameRateMaximum:
      parameter = listParameter<FrameRateParameter>(frameRates, settings.frameRateMaximum, "frame rate");
      break;
    case CPT_VideoStreamMode:
      parameter = listParameter<StreamModeParameter>(streamModes, 0, "video stream mode");
      break;
    case CPT_OpticalZoom: {
      OpticalZoomParameter* zoom = new OpticalZoomParameter;
      zoom->steps = camera->opticalZoomSteps;
      zoom->step = settings.opticalZoomStep;
      parameter = zoom;
      break;
    }
    case CPT_VideoDigitalZoom: {
      DigitalZoomParameter* zoom = new DigitalZoomParameter;
      zoom->steps = digitalZoomSteps;
      zoom->step = settings.digitalZoomStep;
      parameter = zoom;
      break;
    }
    case CPT_VideoQuality: {
      VideoQualityParameter* quality = new VideoQualityParameter;
      quality->quality = settings.videoQuality;
      parameter = quality;
      break;
    }
    case CPT_Frame: {
      FrameParameter* frame = new FrameParameter;
      frame->defaultFrame.frameType = settings.frameType;
      parameter = frame;
      break;
    }
    case CPT_ImageFormat: {
      ImageFormatParameter* format = new ImageFormatParameter;
      format->defaultFormat.reset(newImageFormat(settings.imageFormat, settings.jpegQuality));
      parameter = format;
      break;
    }
    default:
      fail("capture parameter type %d is not available", type);
      return nullptr;
  }
  parameter->type = type;
  parameter->camera = camera;
  parameter->featureType = featureType;
  return parameter;
}

// ---------------------------------------------------------------------------------------------------
// Sensor, vision, cameras

struct Sensor;

struct SsiInterface : Object {};

struct Vision : SsiInterface {
  Sensor* sensor = nullptr;
  std::vector<std::unique_ptr<Camera>> cameras;
  Camera* camera(int information) const {
    for (const auto& camera : cameras)
      if (camera->information == information) return camera.get();
    return nullptr;
  }
};

struct Sensor : Object {
  std::atomic<int> state{0};   // 0 = Disconnected, 1 = Connected
  Vision vision;
};

bool connected(const Vision* vision) {
  if (vision->sensor->state != 1) {
    VisionDriver_raiseError("the sensor is not connected");
    return false;
  }
  return true;
}

void addFeature(Camera* camera, CameraFeature* feature, int featureType) {
  feature->camera = camera;
  feature->featureType = featureType;
  feature->parameterTypes = parameterTypesOf(featureType);
  camera->features.emplace_back(feature);
}

Camera* newCamera(int information, int id, const char* orientation) {
  Camera* camera = new Camera;
  camera->information = information;
  camera->id = id;
  camera->orientation = orientation;
  addFeature(camera, newImageFeature(camera), CFT_Image);
  addFeature(camera, newVideoFeature(camera), CFT_Video);
  addFeature(camera, newPanoramaFeature(camera), CFT_Panorama);
  camera->properties.emplace_back(newCameraIdProperty(id));
  camera->properties.emplace_back(newOrientationProperty(orientation));
  return camera;
}

// The instrument's two cameras: a wide overview camera above the telescope and the camera looking
// through the telescope, which also focuses.
void addCameras(Vision& vision) {
  Camera* overview = newCamera(CI_Overview, 1, "Telescope face I, overview");
  overview->focalLength = 4;
  overview->pixelSize = 2.2;
  overview->opticalZoomSteps = 3;
  overview->k1 = -0.08;
  overview->k2 = 0.012;
  overview->offsetY = 0.045;
  overview->offsetZ = -0.02;
  vision.cameras.emplace_back(overview);

  Camera* tele = newCamera(CI_Tele, 2, "Telescope face I, coaxial tele");
  tele->focalLength = 40;
  tele->pixelSize = 2.2;
  tele->opticalZoomSteps = 2;
  tele->k1 = -0.004;
  tele->settings.imageResolution = R_XGA;
  addFeature(tele, newFocusFeature(tele), CFT_Focus);
  vision.cameras.emplace_back(tele);
}

}  // namespace

// ---------------------------------------------------------------------------------------------------
// Shared with the other files

bool resolutionSize(int resolution, int& width, int& height) {
  static const int sizes[][2] = {{2592, 1944}, {2048, 1536}, {1024, 768}, {512, 384}, {256, 192}, {752, 480},
                                 {376, 240},   {184, 120},   {640, 480},  {160, 120}, {320, 240}};
  if (resolution < 0 || resolution >= (int)(sizeof sizes / sizeof sizes[0])) return false;
  width = sizes[resolution][0];
  height = sizes[resolution][1];
  return true;
}

std::vector<int> parameterTypesOf(int featureType) {
  switch (featureType) {
    case CFT_Image:
      return {CPT_WhiteBalance, CPT_Brightness, CPT_Sharpness, CPT_OpticalZoom, CPT_ImageFormat, CPT_ImageResolution};
    case CFT_Video:
      return {CPT_WhiteBalance,    CPT_Brightness,       CPT_Sharpness,   CPT_VideoDigitalZoom, CPT_OpticalZoom,
              CPT_VideoResolution, CPT_FrameRateMaximum, CPT_VideoQuality, CPT_VideoStreamMode};
    case CFT_Panorama:
      return {CPT_WhiteBalance, CPT_Frame, CPT_PanoramaOverlap, CPT_ImageFormat, CPT_ImageResolution};
    default:
      return {};
  }
}

double opticalMagnification(int step) { return std::pow(2.0, step); }
double digitalMagnification(int step) { return 1 + step / 2.0; }

CameraFeature* Camera::feature(int type) const {
  for (const auto& feature : features)
    if (feature->featureType == type) return feature.get();
  return nullptr;
}

bool settingsFrom(Camera* camera, int featureType, void* parameterVector, CaptureSettings& settings) {
  if (!camera) {
    VisionDriver_raiseError("no camera");
    return false;
  }
  {
    std::lock_guard<std::mutex> lock(camera->mutex);
    settings = camera->settings;
  }
  if (!parameterVector) return true;
  CaptureParameterVector* vector = need<CaptureParameterVector>(parameterVector, "not a capture parameter vector");
  CameraFeature* feature = camera->feature(featureType);
  if (!vector || !feature) {
    if (vector) fail("the camera has no feature of type %d", featureType);
    return false;
  }
  for (CaptureParameter* parameter : vector->items) {
    if (!contains(feature->parameterTypes, parameter->type)) {
      fail("the feature (type %d) does not take capture parameter type %d", featureType, parameter->type);
      return false;
    }
    parameter->apply(settings);
  }
  return true;
}

// ---------------------------------------------------------------------------------------------------
// Exports: errors

EXPORT void VisionDriver_registerErrorCallback(void (*callback)(const char*)) { errorCallback = callback; }

EXPORT void VisionDriver_raiseError(const char* message) {
  if (auto callback = errorCallback.load()) callback(message);
  else std::fprintf(stderr, "VisionDriver: %s\n", message);
}

// ---------------------------------------------------------------------------------------------------
// Exports: sensor and vision

EXPORT void* SsiSensor_new() {
  Sensor* sensor = new Sensor;
  sensor->vision.sensor = sensor;
  addCameras(sensor->vision);
  return sensor;
}

EXPORT int SsiSensor_connect(void* self) {
  Sensor* sensor = need<Sensor>(self, "not a sensor");
  if (!sensor) return 0;
  sensor->state = 1;
  return 1;
}

EXPORT int SsiSensor_getConnectionState(void* self) {
  Sensor* sensor = need<Sensor>(self, "not a sensor");
  return sensor ? sensor->state.load() : 0;
}

EXPORT void* SsiSensor_getInterface(void* self, const char* name) {
  Sensor* sensor = need<Sensor>(self, "not a sensor");
  if (!sensor || !name) return nullptr;
  return std::string(name) == "Vision" ? static_cast<SsiInterface*>(&sensor->vision) : nullptr;
}

EXPORT void* getSsiVision(void* interface) { return as<Vision>(interface); }
EXPORT void* ISsiVisionProxy_SWIGUpcast(void* self) { return self; }
// The interfaces, cameras and features belong to their sensor: nothing to free.
EXPORT void delete_ISsiInterfaceProxy(void*) {}
EXPORT void delete_ISsiVisionProxy(void*) {}
EXPORT void DELETE_ICameraProxy(void*) {}
EXPORT void delete_ICameraFeatureProxy(void*) {}

EXPORT void* ISsiVisionProxy_listAvailableCameras(void* self) {
  Vision* vision = need<Vision>(self, "not a vision interface");
  if (!vision || !connected(vision)) return nullptr;
  std::vector<int> cameras;
  for (const auto& camera : vision->cameras) cameras.push_back(camera->information);
  return newIntVector(cameras);
}

EXPORT int ISsiVisionProxy_hasCamera(void* self, int information) {
  Vision* vision = need<Vision>(self, "not a vision interface");
  if (!vision || !connected(vision)) return 0;
  return vision->camera(information) != nullptr;
}

EXPORT void* ISsiVisionProxy_getCamera(void* self, int information) {
  Vision* vision = need<Vision>(self, "not a vision interface");
  if (!vision || !connected(vision)) return nullptr;
  Camera* camera = vision->camera(information);
  if (!camera) fail("there is no camera %d", information);
  return camera;
}

// ---------------------------------------------------------------------------------------------------
// Exports: int vectors

#define INT_VECTOR(Name)                                                                  \
  EXPORT uint32_t Name##_size(void* self) {                                               \
    IntVector* vector = need<IntVector>(self, #Name ": not a vector");                    \
    return vector ? (uint32_t)vector->items.size() : 0;                                   \
  }                                                                                       \
  EXPORT int Name##_getitem(void* self, int index) {                                      \
    IntVector* vector = need<IntVector>(self, #Name ": not a vector");                    \
    if (!vector) return 0;                                                                \
    if (index < 0 || index >= (int)vector->items.size()) {                                \
      fail(#Name ": index %d is outside 0..%d", index, (int)vector->items.size() - 1);    \
      return 0;                                                                           \
    }                                                                                     \
    return vector->items[index];                                                          \
  }                                                                                       \
  EXPORT void delete_##Name(void* self) { delete as<IntVector>(self); }

INT_VECTOR(CameraInformationVector)
INT_VECTOR(CaptureParameterTypeVector)
INT_VECTOR(ResolutionVector)
INT_VECTOR(FrameRateVector)
INT_VECTOR(FrameTypeVector)
INT_VECTOR(ImageFormatTypeVector)
INT_VECTOR(WhiteBalanceTypeVector)
INT_VECTOR(VideoStreamModeVector)

// ---------------------------------------------------------------------------------------------------
// Exports: camera

EXPORT int ICameraProxy_getCameraInfo(void* self) {
  Camera* camera = need<Camera>(self, "not a camera");
  return camera ? camera->information : 0;
}

EXPORT int ICameraProxy_hasProperty(void* self, int type) {
  Camera* camera = need<Camera>(self, "not a camera");
  if (!camera) return 0;
  for (const auto& property : camera->properties)
    if (property->type == type) return 1;
  return 0;
}

EXPORT void* ICameraProxy_getProperty(void* self, int type) {
  Camera* camera = need<Camera>(self, "not a camera");
  if (!camera) return nullptr;
  for (const auto& property : camera->properties)
    if (property->type == type) return property.get();
  return nullptr;
}

EXPORT int ICameraProxy_hasFeature(void* self, int type) {
  Camera* camera = need<Camera>(self, "not a camera");
  return camera && camera->feature(type);
}

EXPORT void* ICameraProxy_getFeature(void* self, int type) {
  Camera* camera = need<Camera>(self, "not a camera");
  return camera ? camera->feature(type) : nullptr;
}

// ---------------------------------------------------------------------------------------------------
// Exports: feature (base part)

EXPORT int ICameraFeatureProxy_getFeatureType(void* self) {
  CameraFeature* feature = need<CameraFeature>(self, "not a camera feature");
  return feature ? feature->featureType : 0;
}

EXPORT void* ICameraFeatureProxy_listSupportedCaptureParameterTypes(void* self) {
  CameraFeature* feature = need<CameraFeature>(self, "not a camera feature");
  return feature ? newIntVector(feature->parameterTypes) : nullptr;
}

EXPORT int ICameraFeatureProxy_isSupported(void* self, int type) {
  CameraFeature* feature = need<CameraFeature>(self, "not a camera feature");
  return feature && contains(feature->parameterTypes, type);
}

EXPORT void* ICameraFeatureProxy_createCaptureParameter(void* self, int type) {
  CameraFeature* feature = need<CameraFeature>(self, "not a camera feature");
  if (!feature) return nullptr;
  if (!contains(feature->parameterTypes, type)) {
    fail("the feature (type %d) does not take capture parameter type %d", feature->featureType, type);
    return nullptr;
  }
  return newParameter(feature->camera, feature->featureType, type);
}

// ---------------------------------------------------------------------------------------------------
// Exports: capture parameters (base, downcasts, upcasts, deletes)

EXPORT int ICaptureParameterProxy_getType(void* self) {
  CaptureParameter* parameter = need<CaptureParameter>(self, "not a capture parameter");
  return parameter ? parameter->type : 0;
}

#define DOWNCAST(Name, Type) \
  EXPORT void* ICaptureParameterProxy_getCaptureParameter##Name(void* self) { return as<Type>(self); }
DOWNCAST(Brightness, BrightnessParameter)
DOWNCAST(Sharpness, SharpnessParameter)
DOWNCAST(PanoramaOverlap, OverlapParameter)
DOWNCAST(WhiteBalance, WhiteBalanceParameter)
DOWNCAST(ImageResolution, ImageResolutionParameter)
DOWNCAST(VideoResolution, VideoResolutionParameter)
DOWNCAST(FrameRateMaximum, FrameRateParameter)
DOWNCAST(VideoStreamMode, StreamModeParameter)
DOWNCAST(OpticalZoom, OpticalZoomParameter)
DOWNCAST(VideoDigitalZoom, DigitalZoomParameter)
DOWNCAST(VideoQuality, VideoQualityParameter)
DOWNCAST(Frame, FrameParameter)
DOWNCAST(ImageFormat, ImageFormatParameter)

// Single inheritance: every view of a parameter has the same address.
#define UPCAST(Name) \
  EXPORT void* Name(void* self) { return self; }
UPCAST(ICaptureParameterFrameProxy_SWIGUpcast)
UPCAST(ICaptureParameterFrameRateMaximumProxy_SWIGUpcast)
UPCAST(ICaptureParameterImageFormatProxy_SWIGUpcast)
UPCAST(ICaptureParameterImageResolutionProxy_SWIGUpcast)
UPCAST(ICaptureParameterPanoramaOverlapProxy_SWIGUpcast)
UPCAST(ICaptureParameterVideoQualityProxy_SWIGUpcast)
UPCAST(ICaptureParameterVideoResolutionProxy_SWIGUpcast)
UPCAST(ICaptureParameterVideoStreamModeProxy_SWIGUpcast)
UPCAST(ICaptureParameterVideoDigitalZoomProxy_SWIGUpcast)
UPCAST(IImageCaptureParameterProxy_SWIGUpcast)
UPCAST(IPanoramicCaptureParameterProxy_SWIGSmartPtrUpcast)
UPCAST(IVideoCaptureParameterProxy_SWIGSmartPtrUpcast)
UPCAST(IImageFormatJpegProxy_SWIGUpcast)

#define DELETE_PARAMETER(Name) \
  EXPORT void Name(void* self) { delete as<CaptureParameter>(self); }
DELETE_PARAMETER(delete_ICaptureParameterProxy)
DELETE_PARAMETER(DELETE_ICaptureParameterBrightnessProxy)
DELETE_PARAMETER(DELETE_ICaptureParameterFrameProxy)
DELETE_PARAMETER(DELETE_ICaptureParameterFrameRateMaximumProxy)
DELETE_PARAMETER(delete_ICaptureParameterImageFormatProxy)
DELETE_PARAMETER(delete_ICaptureParameterImageResolutionProxy)
DELETE_PARAMETER(delete_ICaptureParameterOpticalZoomProxy)
DELETE_PARAMETER(delete_ICaptureParameterPanoramaOverlapProxy)
DELETE_PARAMETER(delete_ICaptureParameterSharpnessProxy)
DELETE_PARAMETER(delete_ICaptureParameterVideoQualityProxy)
DELETE_PARAMETER(delete_ICaptureParameterVideoResolutionProxy)
DELETE_PARAMETER(delete_ICaptureParameterVideoStreamModeProxy)
DELETE_PARAMETER(delete_ICaptureParameterWhiteBalanceProxy)
DELETE_PARAMETER(delete_ICaptureParameterVideoDigitalZoomProxy)
DELETE_PARAMETER(delete_IImageCaptureParameterProxy)
DELETE_PARAMETER(delete_IPanoramicCaptureParameterProxy)
DELETE_PARAMETER(delete_IVideoCaptureParameterProxy)

// ---------------------------------------------------------------------------------------------------
// Exports: ranged parameters

#define RANGE_EXPORTS(Type, Prefix, Get, Set)                                                             \
  EXPORT int Prefix##Get(void* self) {                                                                    \
    Type* parameter = need<Type>(self, #Prefix ": not this parameter");                                   \
    return parameter ? parameter->value : 0;                                                              \
  }                                                                                                       \
  EXPORT void Prefix##Set(void* self, int value) {                                                        \
    if (Type* parameter = need<Type>(self, #Prefix ": not this parameter")) parameter->set(value);         \
  }

#define RANGE_BOUND(Type, Name, Field)                                                                    \
  EXPORT int Name(void* self) {                                                                           \
    Type* parameter = need<Type>(self, #Name ": not this parameter");                                     \
    return parameter ? parameter->Field : 0;                                                              \
  }

RANGE_BOUND(BrightnessParameter, ICaptureParameterBrightnessProxy_getMinBrightness, minimum)
RANGE_BOUND(BrightnessParameter, ICaptureParameterBrightnessProxy_getMaxBrightness, maximum)
RANGE_EXPORTS(BrightnessParameter, ICaptureParameterBrightnessProxy_, getBrightness, setBrightness)
RANGE_BOUND(SharpnessParameter, ICaptureParameterSharpnessProxy_getMaxSharpnessValue, maximum)
RANGE_EXPORTS(SharpnessParameter, ICaptureParameterSharpnessProxy_, getSharpnessModifier, setSharpnessModifier)
RANGE_EXPORTS(OverlapParameter, ICaptureParameterPanoramaOverlapProxy_, getOverlap, setOverlap)

// ---------------------------------------------------------------------------------------------------
// Exports: list parameters

#define LIST_EXPORTS(Type, Prefix, List, Get, Set)                                                   \
  EXPORT void* Prefix##List(void* self) {                                                            \
    Type* parameter = need<Type>(self, #Prefix ": not this parameter");                              \
    return parameter ? newIntVector(parameter->supported) : nullptr;                                 \
  }                                                                                                  \
  EXPORT int Prefix##isSupported(void* self, int value) {                                            \
    Type* parameter = need<Type>(self, #Prefix ": not this parameter");                              \
    return parameter && contains(parameter->supported, value);                                       \
  }                                                                                                  \
  EXPORT int Prefix##Get(void* self) {                                                               \
    Type* parameter = need<Type>(self, #Prefix ": not this parameter");                              \
    return parameter ? parameter->value : 0;                                                         \
  }                                                                                                  \
  EXPORT void Prefix##Set(void* self, int value) {                                                   \
    if (Type* parameter = need<Type>(self, #Prefix ": not this parameter")) parameter->set(value);    \
  }

LIST_EXPORTS(WhiteBalanceParameter, ICaptureParameterWhiteBalanceProxy_, listSupportedWhiteBalanceTypes,
             getWhiteBalanceType, setWhiteBalanceType)
LIST_EXPORTS(ImageResolutionParameter, ICaptureParameterImageResolutionProxy_, listSupportedResolutions,
             getResolution, setResolution)
LIST_EXPORTS(VideoResolutionParameter, ICaptureParameterVideoResolutionProxy_, listSupportedResolutions,
             getResolution, setResolution)
LIST_EXPORTS(FrameRateParameter, ICaptureParameterFrameRateMaximumProxy_, listSupportedFrameRates,
             getFrameRateMaximum, setFrameRateMaximum)
LIST_EXPORTS(StreamModeParameter, ICaptureParameterVideoStreamModeProxy_, listSupportedVideoStreamModes,
             getVideoStreamMode, setVideoStreamMode)

// ---------------------------------------------------------------------------------------------------
// Exports: zoom parameters

#define ZOOM_EXPORTS(Type, Prefix)                                                                   \
  EXPORT int Prefix##getNumberOfSteps(void* self) {                                                  \
    Type* zoom = need<Type>(self, #Prefix ": not this parameter");                                   \
    return zoom ? zoom->steps : 0;                                                                   \
  }                                                                                                  \
  EXPORT int Prefix##getZoomStep(void* self) {                                                       \
    Type* zoom = need<Type>(self, #Prefix ": not this parameter");                                   \
    return zoom ? zoom->step : 0;                                                                    \
  }                                                                                                  \
  EXPORT void Prefix##setZoomStep(void* self, int step) {                                            \
    Type* zoom = need<Type>(self, #Prefix ": not this parameter");                                   \
    if (zoom && zoom->check(step)) zoom->step = step;                                                \
  }                                                                                                  \
  EXPORT double Prefix##getMagnification(void* self, int step) {                                     \
    Type* zoom = need<Type>(self, #Prefix ": not this parameter");                                   \
    return zoom ? zoom->magnification(step) : 0;                                                     \
  }

ZOOM_EXPORTS(OpticalZoomParameter, ICaptureParameterOpticalZoomProxy_)
ZOOM_EXPORTS(DigitalZoomParameter, ICaptureParameterVideoDigitalZoomProxy_)

// ---------------------------------------------------------------------------------------------------
// Exports: video quality

EXPORT double ICaptureParameterVideoQualityProxy_getVideoQuality(void* self) {
  VideoQualityParameter* parameter = need<VideoQualityParameter>(self, "not a video quality parameter");
  return parameter ? parameter->quality : 0;
}

EXPORT void ICaptureParameterVideoQualityProxy_setVideoQuality(void* self, double quality) {
  VideoQualityParameter* parameter = need<VideoQualityParameter>(self, "not a video quality parameter");
  if (!parameter) return;
  if (!(quality >= 0 && quality <= 100)) fail("video quality %g is outside 0..100", quality);
  else parameter->quality = quality;
}

// ---------------------------------------------------------------------------------------------------
// Exports: frames

EXPORT void* ICaptureParameterFrameProxy_listAllFrameTypes(void* self) {
  return need<FrameParameter>(self, "not a frame parameter") ? newIntVector(frameTypes) : nullptr;
}

EXPORT void* ICaptureParameterFrameProxy_createFrame(void* self, int frameType) {
  if (!need<FrameParameter>(self, "not a frame parameter")) return nullptr;
  if (!contains(frameTypes, frameType)) {
    fail("frame type %d is not known", frameType);
    return nullptr;
  }
  Frame* frame = new Frame;
  frame->frameType = frameType;
  return frame;
}

EXPORT void* ICaptureParameterFrameProxy_getFrame(void* self) {
  FrameParameter* parameter = need<FrameParameter>(self, "not a frame parameter");
  return parameter ? parameter->frame.get() : nullptr;
}

EXPORT void ICaptureParameterFrameProxy_setFrame(void* self, void* frameHandle) {
  FrameParameter* parameter = need<FrameParameter>(self, "not a frame parameter");
  if (!parameter) return;
  Frame* frame = need<Frame>(frameHandle, "not a frame");
  if (frame && frame != parameter->frame.get()) parameter->frame.reset(new Frame(*frame));
}

EXPORT void* ICaptureParameterFrameProxy_getDefaultFrame(void* self) {
  FrameParameter* parameter = need<FrameParameter>(self, "not a frame parameter");
  return parameter ? &parameter->defaultFrame : nullptr;
}

EXPORT int IFrameProxy_getFrameType(void* self) {
  Frame* frame = need<Frame>(self, "not a frame");
  return frame ? frame->frameType : 0;
}

EXPORT void* IFrameProxy_clone(void* self) {
  Frame* frame = need<Frame>(self, "not a frame");
  return frame ? new Frame(*frame) : nullptr;
}

EXPORT void delete_IFrameProxy(void* self) { delete as<Frame>(self); }

// ---------------------------------------------------------------------------------------------------
// Exports: image formats

EXPORT void* ICaptureParameterImageFormatProxy_listSupportedImageFormatTypes(void* self) {
  return need<ImageFormatParameter>(self, "not an image format parameter") ? newIntVector(supportedFormats) : nullptr;
}

EXPORT int ICaptureParameterImageFormatProxy_isSupported(void* self, int formatType) {
  return need<ImageFormatParameter>(self, "not an image format parameter") && contains(supportedFormats, formatType);
}

EXPORT void* ICaptureParameterImageFormatProxy_createImageFormat(void* self, int formatType) {
  ImageFormatParameter* parameter = need<ImageFormatParameter>(self, "not an image format parameter");
  if (!parameter) return nullptr;
  std::lock_guard<std::mutex> lock(parameter->camera->mutex);
  return newImageFormat(formatType, parameter->camera->settings.jpegQuality);
}

EXPORT void* ICaptureParameterImageFormatProxy_getImageFormat(void* self) {
  ImageFormatParameter* parameter = need<ImageFormatParameter>(self, "not an image format parameter");
  return parameter ? parameter->format : nullptr;
}

EXPORT void ICaptureParameterImageFormatProxy_setImageFormat(void* self, void* formatHandle) {
  ImageFormatParameter* parameter = need<ImageFormatParameter>(self, "not an image format parameter");
  if (!parameter) return;
  ImageFormat* format = need<ImageFormat>(formatHandle, "not an image format");
  if (!format || format == parameter->format) return;
  if (!contains(supportedFormats, format->formatType)) {
    fail("image format type %d is not supported", format->formatType);
    return;
  }
  format->holders++;
  release(parameter->format);
  parameter->format = format;
}

EXPORT void* ICaptureParameterImageFormatProxy_getDefaultImageFormat(void* self) {
  ImageFormatParameter* parameter = need<ImageFormatParameter>(self, "not an image format parameter");
  return parameter ? parameter->defaultFormat.get() : nullptr;
}

EXPORT int ImageFormatGetFormatType(void* self) {
  ImageFormat* format = need<ImageFormat>(self, "not an image format");
  return format ? format->formatType : 0;
}

EXPORT void* ImageFormatClone(void* self) {
  ImageFormat* format = need<ImageFormat>(self, "not an image format");
  return format ? format->clone() : nullptr;
}

EXPORT void* ImageFormatGetImageFormatJpeg(void* self) { return as<JpegFormat>(self); }

EXPORT void DeleteImageFormat(void* self) { release(as<ImageFormat>(self)); }
EXPORT void delete_IImageFormatJpegProxy(void* self) { release(as<ImageFormat>(self)); }

EXPORT double IImageFormatJpegProxy_getQuality(void* self) {
  JpegFormat* format = need<JpegFormat>(self, "not a JPEG format");
  return format ? format->quality : 0;
}

EXPORT void IImageFormatJpegProxy_setQuality(void* self, double quality) {
  JpegFormat* format = need<JpegFormat>(self, "not a JPEG format");
  if (!format) return;
  if (!(quality >= 0 && quality <= 100)) fail("JPEG quality %g is outside 0..100", quality);
  else format->quality = quality;
}

// ---------------------------------------------------------------------------------------------------
// Exports: parameter vector

EXPORT void* new_ICaptureParameterVector() { return new CaptureParameterVector; }

EXPORT void ICaptureParameterVector_Add(void* self, void* parameterHandle) {
  CaptureParameterVector* vector = need<CaptureParameterVector>(self, "not a capture parameter vector");
  CaptureParameter* parameter = need<CaptureParameter>(parameterHandle, "not a capture parameter");
  if (vector && parameter) vector->items.push_back(parameter);
}

EXPORT void delete_ICaptureParameterVector(void* self) { delete as<CaptureParameterVector>(self); }
