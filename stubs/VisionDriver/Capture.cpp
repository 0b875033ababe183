// Part of the instrument stand-in (not the real driver): the image feature, the captures it makes and
// their imaging properties. A capture is an image of a computed scene (sky, mountain ridge, ground and a
// ringed survey target straight ahead on the horizon) as the camera sees it with the capture's settings,
// encoded as JPEG (libjpeg), BMP or raw RGBA.
#include "VisionDriver.h"

#include <cstdio>   // before jpeglib.h, which uses FILE
#include <jpeglib.h>

#include <algorithm>
#include <cmath>
#include <csetjmp>
#include <cstdlib>
#include <cstring>
#include <ctime>
#include <map>
#include <thread>

namespace {

// ---------------------------------------------------------------------------------------------------
// Imaging properties

// A value that the managed side reads through a contract wrapper; it belongs to its imaging property
// and is handed out borrowed, so the delete exports leave it alone.
struct ContractValue : Object {};
struct CameraSpecsValue : ContractValue { double focalLength = 0, pixelSize = 0; };          // mm, micrometres
struct IntrinsicValue : ContractValue { double focalLength = 0, principalPointX = 0, principalPointY = 0; };  // pixels
struct CroppingValue : ContractValue { int offsetX = 0, offsetY = 0, width = 0, height = 0; };
struct DistortionValue : ContractValue { double k1 = 0, k2 = 0; };
struct PositionValue : ContractValue { double x = 0, y = 0, z = 0; };                        // metres
struct AnglesValue : ContractValue { double horizontal = 0, vertical = 0; };                 // radians

template <int Type, class V> struct Property : ImagingProperty {
  V value;
  explicit Property(const V& v) : value(v) { type = Type; }
};
typedef Property<IPT_CameraID, int> CameraIdProperty;
typedef Property<IPT_Orientation, std::string> OrientationProperty;
typedef Property<IPT_WhiteBalance, int> WhiteBalanceProperty;
typedef Property<IPT_Flip, int> FlipProperty;
typedef Property<IPT_DigitalZoomStep, int> DigitalZoomStepProperty;
typedef Property<IPT_OpticalZoomStep, int> OpticalZoomStepProperty;
typedef Property<IPT_CameraSpecs, CameraSpecsValue> CameraSpecsProperty;
typedef Property<IPT_Intrinsic, IntrinsicValue> IntrinsicProperty;
typedef Property<IPT_IntrinsicImage, CroppingValue> IntrinsicImageProperty;
typedef Property<IPT_Distortion, DistortionValue> DistortionProperty;
typedef Property<IPT_CameraRelativeToTelescope, PositionValue> CameraRelativeToTelescopeProperty;
typedef Property<IPT_TelescopeRelativeToInstrument, AnglesValue> TelescopeRelativeToInstrumentProperty;

// Deletes an object handed out owned; a contract value belongs to its property.
void release(void* handle) {
  Object* object = static_cast<Object*>(handle);
  if (object && !dynamic_cast<ContractValue*>(object)) delete object;
}

template <class P> void add(ImageCapture* capture, const decltype(P::value)& value) {
  capture->properties.push_back(std::make_shared<P>(value));
}

// ---------------------------------------------------------------------------------------------------
// The scene

struct Rgb { double r, g, b; };

// A direction: its horizontal angle h (-pi..pi), the mountain ridge's elevation there, and its elevation
// e with two terms of the cloud pattern (the parts of the scene that depend on one angle only).
struct Column { double h, ridge; };
struct Row { double e, wave, band; };

Column column(double hz) {
  double h = std::remainder(hz, 2 * pi);
  return Column{h, 0.05 + 0.03 * std::sin(3 * h) + 0.015 * std::sin(11 * h + 1)};
}
Row row(double elevation) { return Row{elevation, 2 * std::sin(13 * elevation), std::sin(23 * elevation)}; }

// The colour seen in a direction.
Rgb scene(const Column& c, const Row& r) {
  if (std::fabs(c.h) < 0.02 && std::fabs(r.e) < 0.02) {
    double rho = std::hypot(c.h, r.e);
    if (rho < 0.02) {   // survey target: black and white rings of 2.5 mrad
      bool dark = (int)(rho / 0.0025) % 2 == 0;
      return dark ? Rgb{25, 25, 25} : Rgb{240, 240, 235};
    }
  }
  if (r.e > c.ridge) {   // sky, lighter towards the horizon, with bands of cloud
    double t = std::min(r.e / (pi / 2), 1.0);
    double cloud = std::max(0.0, std::sin(7 * c.h + r.wave) * r.band);
    return Rgb{125 - 80 * t + 90 * cloud, 175 - 70 * t + 60 * cloud, 235 - 30 * t + 10 * cloud};
  }
  if (r.e > 0) return Rgb{105, 110, 125};   // mountains
  double depth = std::min(-r.e / (pi / 2), 1.0);   // ground: fields of 2 x 1 degrees
  bool odd = ((int)std::floor(c.h / 0.035) + (int)std::floor(r.e / 0.0175)) % 2 != 0;
  double shade = 1 - 0.4 * depth;
  return odd ? Rgb{115 * shade, 140 * shade, 70 * shade} : Rgb{140 * shade, 120 * shade, 80 * shade};
}

// Colour gains of each white balance: the tint it gives the scene.
Rgb whiteBalanceGain(int whiteBalance) {
  switch (whiteBalance) {
    case WBT_Daylight: return {1.05, 1.0, 0.95};
    case WBT_LightBulb: return {0.8, 0.95, 1.25};
    case WBT_Neon: return {1.0, 0.92, 1.05};
    case WBT_Cloudy: return {1.1, 1.0, 0.88};
    case WBT_AutomaticSimple: return {1.02, 1.0, 0.98};
    default: return {1, 1, 1};
  }
}

unsigned char clampByte(double value) { return (unsigned char)std::lround(std::min(255.0, std::max(0.0, value))); }

struct Optics {
  double focalLengthMm, pixelSizeUm, focalLengthPixels;
};

Optics opticsOf(const Camera* camera, const CaptureSettings& settings, int width) {
  Optics optics;
  optics.focalLengthMm = camera->focalLength * opticalMagnification(settings.opticalZoomStep);
  optics.pixelSizeUm = camera->pixelSize * camera->sensorWidth / width;   // binned for smaller images
  optics.focalLengthPixels =
      optics.focalLengthMm * 1000 / optics.pixelSizeUm * digitalMagnification(settings.digitalZoomStep);
  return optics;
}

// RGB pixels (3 bytes each, row by row) of the scene as the camera sees it. In face II (zenith angle above
// pi) the telescope has turned over: the image comes out rotated by 180 degrees.
std::vector<unsigned char> render(const Camera* camera, const CaptureSettings& settings, int width, int height,
                                  bool& flipped) {
  double f = opticsOf(camera, settings, width).focalLengthPixels;
  double horizontal = settings.telescopeHorizontal, zenith = settings.telescopeVertical;
  flipped = zenith > pi;
  if (flipped) {
    horizontal += pi;
    zenith = 2 * pi - zenith;
  }
  std::vector<Column> columns(width);
  std::vector<Row> rows(height);
  for (int x = 0; x < width; ++x) columns[x] = column(horizontal + std::atan((x + 0.5 - width / 2.0) / f));
  for (int y = 0; y < height; ++y) rows[y] = row(pi / 2 - zenith - std::atan((y + 0.5 - height / 2.0) / f));

  Rgb gain = whiteBalanceGain(settings.whiteBalance);
  double contrast = 1 + 0.04 * settings.sharpness, offset = 2.0 * settings.brightness;
  bool reticle = camera->information == CI_Tele;
  std::vector<unsigned char> rgb((size_t)width * height * 3);
  for (int y = 0; y < height; ++y) {
    unsigned char* out = &rgb[(size_t)(flipped ? height - 1 - y : y) * width * 3];
    for (int x = 0; x < width; ++x) {
      Rgb c = scene(columns[x], rows[y]);
      int dx = std::abs(2 * x + 1 - width), dy = std::abs(2 * y + 1 - height);   // twice the distance from the centre
      if (reticle && ((dx < 2 && dy < height / 2) || (dy < 2 && dx < height / 2))) c = Rgb{200, 30, 30};
      unsigned char* p = out + 3 * (flipped ? width - 1 - x : x);
      p[0] = clampByte(128 + (c.r * gain.r - 128) * contrast + offset);
      p[1] = clampByte(128 + (c.g * gain.g - 128) * contrast + offset);
      p[2] = clampByte(128 + (c.b * gain.b - 128) * contrast + offset);
    }
  }
  return rgb;
}

// ---------------------------------------------------------------------------------------------------
// Encoders

struct JpegError {
  jpeg_error_mgr manager;
  std::jmp_buf jump;
};

void jpegFail(j_common_ptr info) { std::longjmp(reinterpret_cast<JpegError*>(info->err)->jump, 1); }

void put16(std::vector<unsigned char>& out, uint32_t v) {
  out.push_back(v & 0xFF);
  out.push_back((v >> 8) & 0xFF);
}
void put32(std::vector<unsigned char>& out, uint32_t v) {
  put16(out, v & 0xFFFF);
  put16(out, v >> 16);
}

// A 24-bit BMP file: file and info headers, then rows bottom-up in B,G,R order, each padded to 4 bytes.
std::vector<unsigned char> encodeBmp(const std::vector<unsigned char>& rgb, int width, int height) {
  uint32_t stride = (width * 3 + 3) & ~3u, dataSize = stride * height;
  std::vector<unsigned char> out;
  out.reserve(54 + dataSize);
  out.push_back('B');
  out.push_back('M');
  put32(out, 54 + dataSize);
  put32(out, 0);
  put32(out, 54);
  put32(out, 40);
  put32(out, width);
  put32(out, height);
  put16(out, 1);
  put16(out, 24);
  put32(out, 0);   // no compression
  put32(out, dataSize);
  put32(out, 2835);   // 72 dpi
  put32(out, 2835);
  put32(out, 0);
  put32(out, 0);
  for (int y = height - 1; y >= 0; --y) {
    const unsigned char* row = &rgb[(size_t)y * width * 3];
    for (int x = 0; x < width; ++x) {
      out.push_back(row[3 * x + 2]);
      out.push_back(row[3 * x + 1]);
      out.push_back(row[3 * x]);
    }
    out.resize(out.size() + stride - width * 3, 0);
  }
  return out;
}

std::vector<unsigned char> encodeRgba(const std::vector<unsigned char>& rgb) {
  std::vector<unsigned char> out(rgb.size() / 3 * 4);
  for (size_t i = 0, j = 0; i < rgb.size(); i += 3, j += 4) {
    out[j] = rgb[i];
    out[j + 1] = rgb[i + 1];
    out[j + 2] = rgb[i + 2];
    out[j + 3] = 255;
  }
  return out;
}

// ---------------------------------------------------------------------------------------------------
// Features

// Keeps the last capture of each calling thread, handed out borrowed: it stays valid until that thread
// captures again, whatever other threads capture meanwhile.
struct ImageFeature : CameraFeature {
  std::mutex mutex;
  std::map<std::thread::id, std::unique_ptr<ImageCapture>> last;
};

struct FocusFeature : CameraFeature {};

void* captureImage(void* self, void* parameters) {
  ImageFeature* feature = need<ImageFeature>(self, "not an image feature");
  if (!feature) return nullptr;
  CaptureSettings settings;
  if (!settingsFrom(feature->camera, CFT_Image, parameters, settings)) return nullptr;
  int width, height;
  if (!resolutionSize(settings.imageResolution, width, height)) {
    VisionDriver_raiseError("unknown image resolution");
    return nullptr;
  }
  ImageCapture* capture = computeCapture(feature->camera, settings, width, height, settings.imageFormat,
                                         settings.jpegQuality);
  if (!capture) return nullptr;
  std::lock_guard<std::mutex> lock(feature->mutex);
  feature->last[std::this_thread::get_id()].reset(capture);
  return capture;
}

}  // namespace

// ---------------------------------------------------------------------------------------------------
// Shared with the other files

CameraFeature* newImageFeature(Camera*) { return new ImageFeature; }
CameraFeature* newFocusFeature(Camera*) { return new FocusFeature; }
ImagingProperty* newCameraIdProperty(int id) { return new CameraIdProperty(id); }
ImagingProperty* newOrientationProperty(const std::string& orientation) { return new OrientationProperty(orientation); }

ImagingProperty* ImageCapture::property(int type) const {
  for (const auto& property : properties)
    if (property->type == type) return property.get();
  return nullptr;
}

std::vector<unsigned char> encodeJpeg(const unsigned char* rgb, int width, int height, int quality) {
  jpeg_compress_struct info;
  JpegError error;
  unsigned char* buffer = nullptr;
  unsigned long size = 0;
  info.err = jpeg_std_error(&error.manager);
  error.manager.error_exit = jpegFail;
  if (setjmp(error.jump)) {
    jpeg_destroy_compress(&info);
    std::free(buffer);
    VisionDriver_raiseError("JPEG encoding failed");
    return {};
  }
  jpeg_create_compress(&info);
  jpeg_mem_dest(&info, &buffer, &size);
  info.image_width = width;
  info.image_height = height;
  info.input_components = 3;
  info.in_color_space = JCS_RGB;
  jpeg_set_defaults(&info);
  jpeg_set_quality(&info, std::min(100, std::max(1, quality)), TRUE);
  jpeg_start_compress(&info, TRUE);
  while (info.next_scanline < info.image_height) {
    JSAMPROW row = const_cast<unsigned char*>(rgb) + (size_t)info.next_scanline * width * 3;
    jpeg_write_scanlines(&info, &row, 1);
  }
  jpeg_finish_compress(&info);
  jpeg_destroy_compress(&info);
  std::vector<unsigned char> out(buffer, buffer + size);
  std::free(buffer);
  return out;
}

ImageCapture* computeCapture(Camera* camera, const CaptureSettings& settings, int width, int height, int format,
                             double jpegQuality) {
  if (!camera || width <= 0 || height <= 0) {
    VisionDriver_raiseError("capture: no camera or no image size");
    return nullptr;
  }
  if (format != IFT_Jpeg && format != IFT_Bmp && format != IFT_RgbaPixels32NoHeader) {
    VisionDriver_raiseError("capture: the image format is not supported");
    return nullptr;
  }
  bool flipped;
  std::vector<unsigned char> rgb = render(camera, settings, width, height, flipped);
  std::unique_ptr<ImageCapture> capture(new ImageCapture);
  capture->width = width;
  capture->height = height;
  capture->format = format;
  capture->timeStamp = (int64_t)std::time(nullptr);
  if (format == IFT_Jpeg) {
    capture->bytes = encodeJpeg(rgb.data(), width, height, (int)std::lround(jpegQuality));
    if (capture->bytes.empty()) return nullptr;
  } else if (format == IFT_Bmp) {
    capture->bytes = encodeBmp(rgb, width, height);
  } else {
    capture->bytes = encodeRgba(rgb);
  }

  Optics optics = opticsOf(camera, settings, width);
  CameraSpecsValue specs;
  specs.focalLength = optics.focalLengthMm;
  specs.pixelSize = optics.pixelSizeUm;
  IntrinsicValue intrinsic;
  intrinsic.focalLength = optics.focalLengthPixels;
  intrinsic.principalPointX = width / 2.0;
  intrinsic.principalPointY = height / 2.0;
  CroppingValue cropping;
  cropping.width = width;
  cropping.height = height;
  DistortionValue distortion;
  distortion.k1 = camera->k1;
  distortion.k2 = camera->k2;
  PositionValue position;
  position.x = camera->offsetX;
  position.y = camera->offsetY;
  position.z = camera->offsetZ;
  AnglesValue angles;
  angles.horizontal = settings.telescopeHorizontal;
  angles.vertical = settings.telescopeVertical;
  ImageCapture* c = capture.get();
  add<CameraSpecsProperty>(c, specs);
  add<IntrinsicProperty>(c, intrinsic);
  add<IntrinsicImageProperty>(c, cropping);
  add<DistortionProperty>(c, distortion);
  add<CameraRelativeToTelescopeProperty>(c, position);
  add<TelescopeRelativeToInstrumentProperty>(c, angles);
  add<WhiteBalanceProperty>(c, settings.whiteBalance);
  add<FlipProperty>(c, flipped ? 1 : 0);   // FT_HorizontalAndVertical : FT_NotFlipped
  add<DigitalZoomStepProperty>(c, settings.digitalZoomStep);
  add<OpticalZoomStepProperty>(c, settings.opticalZoomStep);
  add<CameraIdProperty>(c, camera->id);
  add<OrientationProperty>(c, camera->orientation);
  return capture.release();
}

// ---------------------------------------------------------------------------------------------------
// Exports: image and focus feature

EXPORT void* ICameraFeatureProxy_getCameraFeatureImage(void* feature) { return as<ImageFeature>(feature); }
EXPORT void* ICameraFeatureProxy_getCameraFeatureFocus(void* feature) { return as<FocusFeature>(feature); }
EXPORT void* ICameraFeatureImageProxy_SWIGUpcast(void* self) { return self; }
EXPORT void* ICameraFeatureFocusProxy_SWIGUpcast(void* self) { return self; }
// Features belong to their camera.
EXPORT void delete_ICameraFeatureImageProxy(void*) {}
EXPORT void delete_ICameraFeatureFocusProxy(void*) {}

EXPORT void* ICameraFeatureImageProxy_captureImage__SWIG_0(void* self) { return captureImage(self, nullptr); }
EXPORT void* ICameraFeatureImageProxy_captureImage__SWIG_1(void* self, void* parameters) {
  if (!parameters) {
    VisionDriver_raiseError("no capture parameter vector");
    return nullptr;
  }
  return captureImage(self, parameters);
}

// ---------------------------------------------------------------------------------------------------
// Exports: captures

EXPORT int ICaptureProxy_getCaptureType(void* self) {
  Capture* capture = need<Capture>(self, "not a capture");
  return capture ? capture->captureType : 0;
}

EXPORT void* ICaptureProxy_clone(void* self) {
  Capture* capture = need<Capture>(self, "not a capture");
  return capture ? capture->clone() : nullptr;
}

EXPORT void delete_ICaptureProxy(void* self) { delete as<Capture>(self); }
EXPORT void delete_IImageCaptureProxy(void* self) { delete as<Capture>(self); }
EXPORT void* IImageCaptureProxy_getIImageCapture(void* capture) { return as<ImageCapture>(capture); }
EXPORT void* IImageCaptureProxy_SWIGUpcast(void* self) { return self; }

#define CAPTURE_GETTER(Type, Name, Expression)                   \
  EXPORT Type IImageCaptureProxy_##Name(void* self) {            \
    ImageCapture* capture = need<ImageCapture>(self, "not an image capture"); \
    return capture ? (Type)(Expression) : 0;                     \
  }
CAPTURE_GETTER(int, getStreamLength, capture->bytes.size())
CAPTURE_GETTER(uint32_t, getWidth, capture->width)
CAPTURE_GETTER(uint32_t, getHeight, capture->height)
CAPTURE_GETTER(int, getFormat, capture->format)
CAPTURE_GETTER(int64_t, getTimeStamp, capture->timeStamp)

// Copies the image bytes into buffer, which holds at least getStreamLength bytes; gives the count.
EXPORT int IImageCaptureProxy_getStream(void* self, unsigned char* buffer) {
  ImageCapture* capture = need<ImageCapture>(self, "not an image capture");
  if (!capture) return 0;
  if (!buffer) {
    VisionDriver_raiseError("no buffer for the image stream");
    return 0;
  }
  std::copy(capture->bytes.begin(), capture->bytes.end(), buffer);
  return (int)capture->bytes.size();
}

EXPORT int IImageCaptureProxy_hasProperty(void* self, int type) {
  ImageCapture* capture = need<ImageCapture>(self, "not an image capture");
  return capture && capture->property(type);
}

EXPORT void* IImageCaptureProxy_getProperty(void* self, int type) {
  ImageCapture* capture = need<ImageCapture>(self, "not an image capture");
  return capture ? capture->property(type) : nullptr;
}

// ---------------------------------------------------------------------------------------------------
// Exports: imaging properties

EXPORT int IImagingPropertyProxy_getImagingPropertyType(void* self) {
  ImagingProperty* property = need<ImagingProperty>(self, "not an imaging property");
  return property ? property->type : 0;
}

#define PROPERTY_DOWNCAST(Name, Type) \
  EXPORT void* IImagingPropertyProxy_get##Name(void* self) { return as<Type>(self); }
PROPERTY_DOWNCAST(CameraImagePropertyCameraId, CameraIdProperty)
PROPERTY_DOWNCAST(CameraImagePropertyOrientation, OrientationProperty)
PROPERTY_DOWNCAST(ImagePropertyCameraSpecs, CameraSpecsProperty)
PROPERTY_DOWNCAST(ImagePropertyIntrinsic, IntrinsicProperty)
PROPERTY_DOWNCAST(ImagePropertyIntrinsicImage, IntrinsicImageProperty)
PROPERTY_DOWNCAST(ImagePropertyIntrinsicDistortion, DistortionProperty)
PROPERTY_DOWNCAST(ImagePropertyExtrinsicCameraRelativeToTelescope, CameraRelativeToTelescopeProperty)
PROPERTY_DOWNCAST(ImagePropertyExtrinsicTelescopeRelativeToInstrument, TelescopeRelativeToInstrumentProperty)
PROPERTY_DOWNCAST(ImagePropertyWhiteBalance, WhiteBalanceProperty)
PROPERTY_DOWNCAST(ImagePropertyFlip, FlipProperty)
PROPERTY_DOWNCAST(ImagePropertyDigitalZoomStep, DigitalZoomStepProperty)
PROPERTY_DOWNCAST(ImagePropertyOpticalZoomStep, OpticalZoomStepProperty)

#define PROPERTY_UPCAST(Name) \
  EXPORT void* Name(void* self) { return self; }
PROPERTY_UPCAST(SWIGICameraImagePropertyCameraIdProxyUpcast)
PROPERTY_UPCAST(SWIGICameraImagePropertyOrientationProxyUpcast)
PROPERTY_UPCAST(ImagePropertyCameraSpecsUpcast)
PROPERTY_UPCAST(IIntrinsicImagePropertyProxy_SWIGUpcast)
PROPERTY_UPCAST(SWIGImagePropertyIntrinsicImageProxyUpcast)
PROPERTY_UPCAST(SWIGImagePropertyIntrinsicDistortionProxyUpcast)
PROPERTY_UPCAST(SWIGImagePropertyExtrinsicCameraRelativeToTelescopeProxyUpcast)
PROPERTY_UPCAST(SWIGImagePropertyExtrinsicTelescopeRelativeToInstrumentProxyUpcast)
PROPERTY_UPCAST(IImagePropertyWhiteBalanceProxy_SWIGUpcast)
PROPERTY_UPCAST(SWIGImagePropertyFlipProxyUpcast)
PROPERTY_UPCAST(ImagePropertyDigitalZoomStepUpcast)
PROPERTY_UPCAST(IImagePropertyOpticalZoomStepProxy_SWIGUpcast)

// delete_IIntrinsicImagePropertyProxy is both the intrinsic property's and its contract value's delete.
#define PROPERTY_DELETE(Name) \
  EXPORT void Name(void* self) { release(self); }
PROPERTY_DELETE(delete_IImagingPropertyProxy)
PROPERTY_DELETE(delete_ICameraImagePropertyCameraIdProxy)
PROPERTY_DELETE(delete_ICameraImagePropertyOrientationProxy)
PROPERTY_DELETE(DeleteImagePropertyCameraSpecs)
PROPERTY_DELETE(delete_IIntrinsicImagePropertyProxy)
PROPERTY_DELETE(DeleteIImagePropertyIntrinsicImageProxy)
PROPERTY_DELETE(DeleteIImagePropertyIntrinsicDistortionProxy)
PROPERTY_DELETE(DeleteIImagePropertyExtrinsicCameraRelativeToTelescopeProxy)
PROPERTY_DELETE(DeleteIImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy)
PROPERTY_DELETE(delete_IImagePropertyWhiteBalanceProxy)
PROPERTY_DELETE(DeleteIImagePropertyFlipProxy)
PROPERTY_DELETE(DeleteImagePropertyDigitalZoomStep)
PROPERTY_DELETE(delete_IImagePropertyOpticalZoomStepProxy)
PROPERTY_DELETE(delete_ICameraPropertyProxy)
PROPERTY_DELETE(delete_IIntrinsicCroppingPropertyProxy)
PROPERTY_DELETE(delete_IIntrinsicDistortionImagePropertyProxy)
PROPERTY_DELETE(delete_IExtrinsicCameraRelativeToTelescopeImagePropertyProxy)
PROPERTY_DELETE(delete_IExtrinsicTelescopeRelativeToInstrumentImagePropertyProxy)

#define PROPERTY_VALUE(Type, Name, Property, Expression)           \
  EXPORT Type Name(void* self) {                                   \
    Property* property = need<Property>(self, #Name ": not this property"); \
    return property ? (Type)(Expression) : 0;                      \
  }
PROPERTY_VALUE(int, ICameraImagePropertyCameraIdProxy_getID, CameraIdProperty, property->value)
PROPERTY_VALUE(int, IImagePropertyWhiteBalanceProxy_getWhiteBalanceType, WhiteBalanceProperty, property->value)
PROPERTY_VALUE(int, IImagePropertyFlipProxy_getFlipType, FlipProperty, property->value)
PROPERTY_VALUE(int, ImagePropertyDigitalZoomStepGetZoomStep, DigitalZoomStepProperty, property->value)
PROPERTY_VALUE(int, IImagePropertyOpticalZoomStepProxy_getZoomStep, OpticalZoomStepProperty, property->value)
PROPERTY_VALUE(int, IImagePropertyExtrinsicCameraRelativeToTelescopeProxy_getImagingPropertyType,
               CameraRelativeToTelescopeProperty, property->type)
PROPERTY_VALUE(int, IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy_getImagingPropertyType,
               TelescopeRelativeToInstrumentProperty, property->type)
// The contract values, borrowed from their property.
PROPERTY_VALUE(void*, ImagePropertyCameraSpecsGetContractProperty, CameraSpecsProperty, &property->value)
PROPERTY_VALUE(void*, IImagePropertyQuery_getIntrinsicProperty, IntrinsicProperty, &property->value)
PROPERTY_VALUE(void*, IImagePropertyIntrinsicImageProxy_getContractProperty, IntrinsicImageProperty, &property->value)
PROPERTY_VALUE(void*, IImagePropertyIntrinsicDistortionProxy_getContractProperty, DistortionProperty, &property->value)
PROPERTY_VALUE(void*, IImagePropertyExtrinsicCameraRelativeToTelescopeProxy_getContractProperty,
               CameraRelativeToTelescopeProperty, &property->value)
PROPERTY_VALUE(void*, IImagePropertyExtrinsicTelescopeRelativeToInstrumentProxy_getContractProperty,
               TelescopeRelativeToInstrumentProperty, &property->value)

// A malloc'd copy; the managed side frees it.
EXPORT char* ICameraImagePropertyOrientationProxy_getOrientation(void* self) {
  OrientationProperty* property = need<OrientationProperty>(self, "not an orientation property");
  return property ? strdup(property->value.c_str()) : nullptr;
}

// ---------------------------------------------------------------------------------------------------
// Exports: contract values

#define CONTRACT_VALUE(Type, Name, Value, Field)                     \
  EXPORT Type Name(void* self) {                                     \
    Value* value = need<Value>(self, #Name ": not this value");      \
    return value ? value->Field : 0;                                 \
  }
CONTRACT_VALUE(double, ICameraPropertyProxy_getFocalLength, CameraSpecsValue, focalLength)
CONTRACT_VALUE(double, ICameraPropertyProxy_getPixelSize, CameraSpecsValue, pixelSize)
CONTRACT_VALUE(double, IIntrinsicImagePropertyProxy_getFocalLength, IntrinsicValue, focalLength)
CONTRACT_VALUE(double, IIntrinsicImagePropertyProxy_getPrincipalPointX, IntrinsicValue, principalPointX)
CONTRACT_VALUE(double, IIntrinsicImagePropertyProxy_getPrincipalPointY, IntrinsicValue, principalPointY)
CONTRACT_VALUE(int, IIntrinsicCroppingPropertyProxy_getOffsetX, CroppingValue, offsetX)
CONTRACT_VALUE(int, IIntrinsicCroppingPropertyProxy_getOffsetY, CroppingValue, offsetY)
CONTRACT_VALUE(int, IIntrinsicCroppingPropertyProxy_getWidth, CroppingValue, width)
CONTRACT_VALUE(int, IIntrinsicCroppingPropertyProxy_getHeight, CroppingValue, height)
CONTRACT_VALUE(double, IIntrinsicDistortionImagePropertyProxy_getK1, DistortionValue, k1)
CONTRACT_VALUE(double, IIntrinsicDistortionImagePropertyProxy_getK2, DistortionValue, k2)
CONTRACT_VALUE(double, IExtrinsicCameraRelativeToTelescopeImagePropertyProxy_getX, PositionValue, x)
CONTRACT_VALUE(double, IExtrinsicCameraRelativeToTelescopeImagePropertyProxy_getY, PositionValue, y)
CONTRACT_VALUE(double, IExtrinsicCameraRelativeToTelescopeImagePropertyProxy_getZ, PositionValue, z)
CONTRACT_VALUE(double, IExtrinsicTelescopeRelativeToInstrumentImagePropertyProxy_getHorizontalAngle, AnglesValue,
               horizontal)
CONTRACT_VALUE(double, IExtrinsicTelescopeRelativeToInstrumentImagePropertyProxy_getVerticalAngle, AnglesValue,
               vertical)
