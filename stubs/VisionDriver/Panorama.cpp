// Part of the instrument stand-in (not the real driver): the panorama feature of its cameras.
// A panorama covers the angular extent of its frame with images of the camera's field of view,
// neighbours overlapping by the overlap percent; a device thread captures them one after another.
#include "VisionDriver.h"

#include <algorithm>
#include <atomic>
#include <chrono>
#include <cmath>
#include <condition_variable>
#include <set>
#include <thread>

namespace {

using Clock = std::chrono::steady_clock;

// How long the instrument takes per image (turning to it and exposing it).
const std::chrono::milliseconds timePerImage(50);

double seconds(std::chrono::steady_clock::duration d) { return std::chrono::duration<double>(d).count(); }

// The angular extent (degrees, horizontal x vertical) each frame type covers.
bool frameExtent(int frameType, double& horizontal, double& vertical) {
  switch (frameType) {
    case FT_Rectangle: horizontal = 60; vertical = 40; return true;
    case FT_Horizon: horizontal = 360; vertical = 40; return true;
    case FT_FullDome: horizontal = 360; vertical = 180; return true;
    default: return false;
  }
}

// The field of view (degrees) of one image: narrow for the telescope cameras, wide for the others.
void fieldOfView(const Camera* camera, double& horizontal, double& vertical) {
  if (camera->information == CI_Tele || camera->information == CI_Measure) { horizontal = 20; vertical = 15; }
  else { horizontal = 40; vertical = 30; }
}

struct TimeEstimate : Object {
  double elapsed = 0, remaining = 0, predicted = 0;   // seconds
};

struct PanoramaEstimate : Object {
  int completed = 0, total = 0;
  TimeEstimate time;                                  // handed out borrowed
};

// Where a panorama's images lie: columns across the frame's horizontal extent, rows across its vertical
// extent, each step (degrees) one field of view less the overlap.
struct Grid {
  int columns = 1, rows = 1;
  double stepH = 0, stepV = 0;
};

// The image count of a panorama with these settings, its grid laid out; raises an error and gives -1 for
// an unknown frame type or an overlap outside 0..99 percent.
int imagesTotal(const Camera* camera, const CaptureSettings& settings, Grid& grid) {
  double extentH, extentV, fovH, fovV;
  if (!frameExtent(settings.frameType, extentH, extentV)) {
    VisionDriver_raiseError("panorama: unknown frame type");
    return -1;
  }
  if (settings.panoramaOverlap < 0 || settings.panoramaOverlap >= 100) {
    VisionDriver_raiseError("panorama: overlap must be 0 to 99 percent");
    return -1;
  }
  fieldOfView(camera, fovH, fovV);
  double keep = 1 - settings.panoramaOverlap / 100.0;   // the part of an image that is new
  grid.stepH = fovH * keep;
  grid.stepV = fovV * keep;
  grid.columns = std::max((int)std::ceil(extentH / grid.stepH - 1e-9), 1);
  grid.rows = std::max((int)std::ceil(extentV / grid.stepV - 1e-9), 1);
  return grid.columns * grid.rows;
}

void fillEstimate(PanoramaEstimate& estimate, int completed, int total, double elapsed) {
  double perImage = seconds(timePerImage);
  estimate.completed = completed;
  estimate.total = total;
  estimate.time.elapsed = elapsed;
  estimate.time.remaining = (total - completed) * perImage;
  estimate.time.predicted = total * perImage;
}

// Directors: the managed side connects one callback, called as callback(self, event).
typedef void (*ListenerCallback)(void* self, void* event);
template <int Kind> struct PanoramaListener : Object {
  ListenerCallback callback = nullptr;
};
typedef PanoramaListener<0> StateListener;
typedef PanoramaListener<1> ImageListener;
typedef PanoramaListener<2> StatusListener;

struct PanoramaStateUpdateEvent : Object {
  int state = Panorama_NotRunning;
};

struct PanoramaUpdateEvent : Object {
  Capture* capture = nullptr;                         // borrowed from whoever made the event
  std::unique_ptr<Capture> owned;                     // set when the event was made from managed code
  int imageIndex = 0;
};

struct PanoramaStatusUpdateEvent : Object {
  PanoramaEstimate estimate;                          // handed out borrowed
};

struct PanoramaFeature;

// Every live panorama feature, so that deleting a listener can take it off the lists it is still on.
std::mutex registryMutex;
std::set<PanoramaFeature*> registry;

struct PanoramaFeature : CameraFeature {
  std::mutex listenerMutex;                           // guards the lists; held while listeners are called
  std::vector<StateListener*> stateListeners;
  std::vector<ImageListener*> imageListeners;
  std::vector<StatusListener*> statusListeners;

  std::mutex runMutex;                                // serialises start and stop; never taken by the thread
  std::thread thread;
  std::atomic<int> state{Panorama_NotRunning};
  std::mutex stopMutex;
  std::condition_variable stopSignal;
  bool stopRequested = false;

  explicit PanoramaFeature(Camera* owner) {
    camera = owner;
    featureType = CFT_Panorama;
    parameterTypes = {CPT_WhiteBalance, CPT_Frame, CPT_PanoramaOverlap, CPT_ImageFormat, CPT_ImageResolution};
    std::lock_guard<std::mutex> lock(registryMutex);
    registry.insert(this);
  }

  ~PanoramaFeature() override {
    stop();
    std::lock_guard<std::mutex> lock(registryMutex);
    registry.erase(this);
  }

  template <class L> static void add(std::vector<L*>& list, L* listener) {
    if (std::find(list.begin(), list.end(), listener) == list.end()) list.push_back(listener);
  }
  template <class L> static void remove(std::vector<L*>& list, L* listener) {
    list.erase(std::remove(list.begin(), list.end(), listener), list.end());
  }
  // Calls the listeners of a list with the event; the caller holds listenerMutex.
  template <class L> static void tell(const std::vector<L*>& list, Object* event) {
    for (L* listener : list)
      if (listener->callback) listener->callback(static_cast<Object*>(listener), event);
  }

  void tellState(int newState) {
    PanoramaStateUpdateEvent event;
    event.state = newState;
    std::lock_guard<std::mutex> lock(listenerMutex);
    tell(stateListeners, &event);
  }

  // Waits until the instrument is at an image (the time of computing a capture counts towards the time
  // per image); false when a stop came meanwhile.
  bool waitUntil(Clock::time_point due) {
    std::unique_lock<std::mutex> lock(stopMutex);
    return !stopSignal.wait_until(lock, due, [this] { return stopRequested; });
  }

  // Captures the images row by row, the grid centred on the telescope's starting direction.
  void run(CaptureSettings settings, int width, int height, Grid grid) {
    const double radiansPerDegree = pi / 180;
    const double startH = settings.telescopeHorizontal, startV = settings.telescopeVertical;
    int total = grid.columns * grid.rows;
    Clock::time_point started = Clock::now();
    for (int index = 0; index < total && waitUntil(started + index * timePerImage); ++index) {
      settings.telescopeHorizontal =
          startH + (index % grid.columns - (grid.columns - 1) / 2.0) * grid.stepH * radiansPerDegree;
      settings.telescopeVertical =
          startV + (index / grid.columns - (grid.rows - 1) / 2.0) * grid.stepV * radiansPerDegree;
      std::unique_ptr<ImageCapture> capture(
          computeCapture(camera, settings, width, height, settings.imageFormat, settings.jpegQuality));
      if (!capture) break;
      PanoramaUpdateEvent imageEvent;
      imageEvent.capture = capture.get();
      imageEvent.imageIndex = index;
      PanoramaStatusUpdateEvent statusEvent;
      fillEstimate(statusEvent.estimate, index + 1, total, seconds(Clock::now() - started));
      std::lock_guard<std::mutex> lock(listenerMutex);
      tell(imageListeners, &imageEvent);
      tell(statusListeners, &statusEvent);
    }
    state = Panorama_NotRunning;
    tellState(Panorama_NotRunning);
  }

  void start(void* parameterVector) {
    std::lock_guard<std::mutex> lock(runMutex);
    if (state == Panorama_Running) {
      VisionDriver_raiseError("panorama: a panorama is already running");
      return;
    }
    if (thread.joinable()) thread.join();         // the last run has ended; its thread is finishing
    CaptureSettings settings;
    if (!settingsFrom(camera, CFT_Panorama, parameterVector, settings)) return;
    Grid grid;
    if (imagesTotal(camera, settings, grid) < 0) return;
    int width, height;
    if (!resolutionSize(settings.imageResolution, width, height)) {
      VisionDriver_raiseError("panorama: unknown image resolution");
      return;
    }
    {
      std::lock_guard<std::mutex> stopLock(stopMutex);
      stopRequested = false;
    }
    state = Panorama_Running;
    tellState(Panorama_Running);
    thread = std::thread(&PanoramaFeature::run, this, settings, width, height, grid);
  }

  void stop() {
    std::lock_guard<std::mutex> lock(runMutex);
    if (!thread.joinable()) return;
    {
      std::lock_guard<std::mutex> stopLock(stopMutex);
      stopRequested = true;
      stopSignal.notify_all();
    }
    // A listener that stops from the device thread itself only asks; the thread ends on its own
    // and the next start joins it.
    if (thread.get_id() == std::this_thread::get_id()) return;
    thread.join();
  }
};

PanoramaFeature* needFeature(void* self) { return need<PanoramaFeature>(self, "panorama: not a panorama feature"); }

template <class L> void* newListener() { return static_cast<Object*>(new L()); }

template <class L> void connectListener(void* self, ListenerCallback callback, const char* what) {
  if (L* listener = need<L>(self, what)) listener->callback = callback;
}

// Deletes a listener after taking it off every feature's list, so a device thread cannot call it
// once it is gone (the managed side may free a listener it has not removed).
template <class L> void deleteListener(void* self, std::vector<L*> PanoramaFeature::*list) {
  L* listener = as<L>(self);
  if (!listener) return;
  {
    std::lock_guard<std::mutex> lock(registryMutex);
    for (PanoramaFeature* feature : registry) {
      std::lock_guard<std::mutex> listenerLock(feature->listenerMutex);
      PanoramaFeature::remove(feature->*list, listener);
    }
  }
  delete listener;
}

template <class L> void addListener(void* self, void* handle, std::vector<L*> PanoramaFeature::*list,
                                    const char* what) {
  PanoramaFeature* feature = needFeature(self);
  L* listener = need<L>(handle, what);
  if (!feature || !listener) return;
  std::lock_guard<std::mutex> lock(feature->listenerMutex);
  PanoramaFeature::add(feature->*list, listener);
}

template <class L> void removeListener(void* self, void* handle, std::vector<L*> PanoramaFeature::*list,
                                       const char* what) {
  PanoramaFeature* feature = needFeature(self);
  L* listener = need<L>(handle, what);
  if (!feature || !listener) return;
  std::lock_guard<std::mutex> lock(feature->listenerMutex);
  PanoramaFeature::remove(feature->*list, listener);
}

} // namespace

CameraFeature* newPanoramaFeature(Camera* camera) { return new PanoramaFeature(camera); }

// --- the feature ---

EXPORT void* ICameraFeatureProxy_getCameraFeaturePanorama(void* feature) {
  return static_cast<Object*>(as<PanoramaFeature>(feature));
}

EXPORT void* ICameraFeaturePanoramaProxy_SWIGUpcast(void* self) { return self; }

// Features belong to their camera.
EXPORT void delete_ICameraFeaturePanoramaProxy(void*) {}

EXPORT void ICameraFeaturePanoramaProxy_addPanoramaStateListener(void* self, void* listener) {
  addListener<StateListener>(self, listener, &PanoramaFeature::stateListeners, "panorama: not a state listener");
}
EXPORT void ICameraFeaturePanoramaProxy_removePanoramaStateListener(void* self, void* listener) {
  removeListener<StateListener>(self, listener, &PanoramaFeature::stateListeners, "panorama: not a state listener");
}
EXPORT void ICameraFeaturePanoramaProxy_addPanoramaImageListener(void* self, void* listener) {
  addListener<ImageListener>(self, listener, &PanoramaFeature::imageListeners, "panorama: not an image listener");
}
EXPORT void ICameraFeaturePanoramaProxy_removePanoramaImageListener(void* self, void* listener) {
  removeListener<ImageListener>(self, listener, &PanoramaFeature::imageListeners, "panorama: not an image listener");
}
EXPORT void ICameraFeaturePanoramaProxy_addPanoramaStatusListener(void* self, void* listener) {
  addListener<StatusListener>(self, listener, &PanoramaFeature::statusListeners, "panorama: not a status listener");
}
EXPORT void ICameraFeaturePanoramaProxy_removePanoramaStatusListener(void* self, void* listener) {
  removeListener<StatusListener>(self, listener, &PanoramaFeature::statusListeners,
                                 "panorama: not a status listener");
}

EXPORT int ICameraFeaturePanoramaProxy_getPanoramaState(void* self) {
  PanoramaFeature* feature = needFeature(self);
  return feature ? feature->state.load() : Panorama_NotRunning;
}

EXPORT void ICameraFeaturePanoramaProxy_startPanorama(void* self, void* parameters) {
  if (PanoramaFeature* feature = needFeature(self)) feature->start(parameters);
}

EXPORT void ICameraFeaturePanoramaProxy_stopPanorama(void* self) {
  if (PanoramaFeature* feature = needFeature(self)) feature->stop();
}

// An owned estimate of the panorama these parameters would give.
EXPORT void* ICameraFeaturePanoramaProxy_estimatePanorama(void* self, void* parameters) {
  PanoramaFeature* feature = needFeature(self);
  if (!feature) return nullptr;
  CaptureSettings settings;
  if (!settingsFrom(feature->camera, CFT_Panorama, parameters, settings)) return nullptr;
  Grid grid;
  int total = imagesTotal(feature->camera, settings, grid);
  if (total < 0) return nullptr;
  PanoramaEstimate* estimate = new PanoramaEstimate();
  fillEstimate(*estimate, 0, total, 0);
  return static_cast<Object*>(estimate);
}

// --- listeners (directors) ---

EXPORT void* new_IPanoramaStateListenerProxy() { return newListener<StateListener>(); }
EXPORT void IPanoramaStateListenerProxy_director_connect(void* self, ListenerCallback callback) {
  connectListener<StateListener>(self, callback, "panorama: not a state listener");
}
EXPORT void delete_IPanoramaStateListenerProxy(void* self) {
  deleteListener<StateListener>(self, &PanoramaFeature::stateListeners);
}

EXPORT void* new_IPanoramaImageListenerProxy() { return newListener<ImageListener>(); }
EXPORT void IPanoramaImageListenerProxy_director_connect(void* self, ListenerCallback callback) {
  connectListener<ImageListener>(self, callback, "panorama: not an image listener");
}
EXPORT void delete_IPanoramaImageListenerProxy(void* self) {
  deleteListener<ImageListener>(self, &PanoramaFeature::imageListeners);
}

EXPORT void* new_IPanoramaStatusListenerProxy() { return newListener<StatusListener>(); }
EXPORT void IPanoramaStatusListenerProxy_director_connect(void* self, ListenerCallback callback) {
  connectListener<StatusListener>(self, callback, "panorama: not a status listener");
}
EXPORT void delete_IPanoramaStatusListenerProxy(void* self) {
  deleteListener<StatusListener>(self, &PanoramaFeature::statusListeners);
}

// --- events (borrowed when handed to a listener, owned when made by the managed constructors) ---

EXPORT int PanoramaStateUpdateEventProxy_getState(void* self) {
  PanoramaStateUpdateEvent* event = need<PanoramaStateUpdateEvent>(self, "panorama: not a state event");
  return event ? event->state : Panorama_NotRunning;
}
EXPORT void delete_PanoramaStateUpdateEventProxy(void* self) { delete as<PanoramaStateUpdateEvent>(self); }

EXPORT void* PanoramaUpdateEventProxy_getCapture(void* self) {
  PanoramaUpdateEvent* event = need<PanoramaUpdateEvent>(self, "panorama: not an image event");
  return event ? static_cast<Object*>(event->capture) : nullptr;
}
EXPORT int PanoramaUpdateEventProxy_getImageIndex(void* self) {
  PanoramaUpdateEvent* event = need<PanoramaUpdateEvent>(self, "panorama: not an image event");
  return event ? event->imageIndex : 0;
}
EXPORT void delete_PanoramaUpdateEventProxy(void* self) { delete as<PanoramaUpdateEvent>(self); }

EXPORT void* PanoramaStatusUpdateEventProxy_getEstimate(void* self) {
  PanoramaStatusUpdateEvent* event = need<PanoramaStatusUpdateEvent>(self, "panorama: not a status event");
  return event ? static_cast<Object*>(&event->estimate) : nullptr;
}
EXPORT void delete_PanoramaStatusUpdateEventProxy(void* self) { delete as<PanoramaStatusUpdateEvent>(self); }

// --- estimates ---

EXPORT int IPanoramaEstimateProxy_getImagesCompleted(void* self) {
  PanoramaEstimate* estimate = need<PanoramaEstimate>(self, "panorama: not an estimate");
  return estimate ? estimate->completed : 0;
}
EXPORT int IPanoramaEstimateProxy_getImagesTotal(void* self) {
  PanoramaEstimate* estimate = need<PanoramaEstimate>(self, "panorama: not an estimate");
  return estimate ? estimate->total : 0;
}
EXPORT void* IPanoramaEstimateProxy_getTimeEstimate(void* self) {
  PanoramaEstimate* estimate = need<PanoramaEstimate>(self, "panorama: not an estimate");
  return estimate ? static_cast<Object*>(&estimate->time) : nullptr;
}
EXPORT void delete_IPanoramaEstimateProxy(void* self) { delete as<PanoramaEstimate>(self); }

EXPORT double TimeEstimateProxy_getTimeElapsed(void* self) {
  TimeEstimate* time = need<TimeEstimate>(self, "panorama: not a time estimate");
  return time ? time->elapsed : 0;
}
EXPORT double TimeEstimateProxy_getTimeRemaining(void* self) {
  TimeEstimate* time = need<TimeEstimate>(self, "panorama: not a time estimate");
  return time ? time->remaining : 0;
}
EXPORT double TimeEstimateProxy_getPredictedDuration(void* self) {
  TimeEstimate* time = need<TimeEstimate>(self, "panorama: not a time estimate");
  return time ? time->predicted : 0;
}
EXPORT void delete_TimeEstimateProxy(void* self) { delete as<TimeEstimate>(self); }
