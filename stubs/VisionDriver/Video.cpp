// Part of the instrument stand-in (not the real driver): the cameras' video feature and its UDP stream.
//
// startVideo connects the communicator that managed code handed over (UdpCommunicator binds port 5004),
// then a device thread computes JPEG frames at the frame rate and sends each one as datagrams to
// 127.0.0.1:5004. What the communicator receives comes back through ICommunicatorProxy_messageReceived,
// is reassembled into frames and handed to the video-update listeners.
//
// Datagram: a 32-byte header, little-endian, then at most kMaxPayload bytes of the JPEG:
//   0 u32 magic "VSF1"   4 u32 stream id     8 u32 frame number   12 u16 chunk index  14 u16 chunk count
//  16 u32 width         20 u32 height      24 u32 total length   28 u32 offset of this chunk in the frame
//
// Locks: gMutex guards the registry and every feature's phase, communicators, stream, reassembly and
// listener lists; listeners are called with it held (managed listeners only queue, and a removed
// listener cannot be freed meanwhile), so a state change and its notification are one step. A feature's
// streamMutex guards what its device thread reads; it is taken after gMutex, never before. No lock is
// held while the communicator's connect or disconnect runs: UdpCommunicator.Disconnect waits for its
// receive thread, which may be inside messageReceived.
#include "VisionDriver.h"

#include <algorithm>
#include <chrono>
#include <condition_variable>
#include <cstring>
#include <ctime>
#include <set>
#include <thread>

#include <arpa/inet.h>
#include <netinet/in.h>
#include <sys/socket.h>
#include <unistd.h>

namespace {

const uint32_t kMagic = 0x31465356;          // "VSF1" as little-endian bytes
const int kHeaderSize = 32;
const int kMaxDatagram = 8192;
const int kMaxPayload = kMaxDatagram - kHeaderSize;
const uint32_t kMaxFrameBytes = 64u << 20;   // larger totals are junk
const uint16_t kVideoPort = 5004;

void put16(unsigned char* p, uint32_t v) { p[0] = v & 0xff; p[1] = (v >> 8) & 0xff; }
void put32(unsigned char* p, uint32_t v) { put16(p, v & 0xffff); put16(p + 2, v >> 16); }
uint32_t get16(const unsigned char* p) { return p[0] | (p[1] << 8); }
uint32_t get32(const unsigned char* p) { return get16(p) | (get16(p + 2) << 16); }

// Directors: managed objects whose callbacks the stand-in calls with their own address as self.
struct Communicator : Object {
  int (*connect)(void*) = nullptr;
  int (*disconnect)(void*) = nullptr;
  void (*push)(void*, void*, int) = nullptr;
};

struct VideoUpdateListener : Object {
  void (*update)(void* self, void* event) = nullptr;
};

struct StreamingStateListener : Object {
  void (*changed)(void* self, int state) = nullptr;
};

struct VideoStreamingUpdateEvent : Object {
  std::shared_ptr<ImageCapture> capture;
};


// The frame being put together from its datagrams.
struct Reassembly {
  bool active = false;
  uint32_t frame = 0, width = 0, height = 0, total = 0, count = 0, received = 0;
  std::vector<unsigned char> bytes;
  std::vector<bool> have;
  bool delivered = false;   // lastDelivered is valid
  uint32_t lastDelivered = 0;
};

// Starting and Stopping are the transitions, during which start, change and stop are refused; managed
// code sees SS_Streaming from Streaming until Stopping ends.
enum class Phase { Idle, Starting, Streaming, Stopping };

struct VideoFeature : CameraFeature {
  // Guarded by gMutex.
  Phase phase = Phase::Idle;
  Communicator* communicator = nullptr;    // kept by setCommunicator
  Communicator* active = nullptr;          // the one connected for the running stream
  uint32_t streamId = 0;                   // of the running stream, 0 when none
  Reassembly incoming;
  std::vector<VideoUpdateListener*> updateListeners;
  std::vector<StreamingStateListener*> stateListeners;

  // Device thread. Guarded by streamMutex: settings, stopRequested.
  std::mutex streamMutex;
  std::condition_variable wake;
  bool stopRequested = false;
  CaptureSettings settings;
  std::thread device;
  int sendSocket = -1;

  ~VideoFeature() override;
  void start(void* vector);
  void change(void* vector);
  void stop();
  void endThread();
  void run(uint32_t stream, int sock);
  void sendFrame(int sock, uint32_t stream, uint32_t frame, const ImageCapture& capture,
                 std::chrono::microseconds period);
  void receive(const unsigned char* data, int length);
  void notifyState(int state);
};

// Every live video feature, so messageReceived finds the stream and a deleted listener or communicator
// is dropped everywhere. Never destroyed: a camera may be deleted during exit.
std::mutex& gMutex = *new std::mutex;
std::set<VideoFeature*>& gFeatures = *new std::set<VideoFeature*>;
uint32_t gNextStream = 0;

VideoFeature::~VideoFeature() {
  {
    std::lock_guard<std::mutex> lock(gMutex);
    gFeatures.erase(this);
  }
  endThread();
}

void VideoFeature::endThread() {
  {
    std::lock_guard<std::mutex> lock(streamMutex);
    stopRequested = true;
    wake.notify_all();
  }
  if (device.joinable()) device.join();
  if (sendSocket >= 0) close(sendSocket);
  sendSocket = -1;
}

// Calls every state listener (gMutex held).
void VideoFeature::notifyState(int state) {
  for (StreamingStateListener* listener : stateListeners)
    if (listener->changed) listener->changed(static_cast<Object*>(listener), state);
}

// Settings for a stream, or false (error raised) when the vector or the resolution is refused.
bool videoSettings(Camera* camera, void* vector, CaptureSettings& settings, int& width, int& height) {
  if (!settingsFrom(camera, CFT_Video, vector, settings)) return false;
  if (!resolutionSize(settings.videoResolution, width, height)) {
    VisionDriver_raiseError("video: the video resolution has no size");
    return false;
  }
  return true;
}

void VideoFeature::start(void* vector) {
  Communicator* comm = nullptr;
  int (*connect)(void*) = nullptr;
  const char* refusal = nullptr;
  {
    std::lock_guard<std::mutex> lock(gMutex);
    if (phase == Phase::Streaming) refusal = "startVideo: the video is already streaming";
    else if (phase != Phase::Idle) refusal = "startVideo: the video is starting or stopping";
    else if (!communicator) refusal = "startVideo: no communicator is set";
    else { comm = communicator; connect = comm->connect; phase = Phase::Starting; }
  }
  if (refusal) { VisionDriver_raiseError(refusal); return; }

  auto abandon = [this](const char* message) {
    if (message) VisionDriver_raiseError(message);
    std::lock_guard<std::mutex> lock(gMutex);
    phase = Phase::Idle;
  };
  CaptureSettings chosen;
  int width = 0, height = 0;
  if (!videoSettings(camera, vector, chosen, width, height)) { abandon(nullptr); return; }
  int sock = ::socket(AF_INET, SOCK_DGRAM, 0);
  if (sock < 0) { abandon("startVideo: the device cannot open its UDP socket"); return; }
  // No lock held: the communicator binds its port and starts its receive thread.
  if (!connect || !connect(static_cast<Object*>(comm))) {
    close(sock);
    abandon("startVideo: the communicator did not connect");
    return;
  }

  {
    std::lock_guard<std::mutex> lock(streamMutex);
    settings = chosen;
    stopRequested = false;
  }
  std::lock_guard<std::mutex> lock(gMutex);
  uint32_t stream = ++gNextStream;
  if (stream == 0) stream = ++gNextStream;
  streamId = stream;
  active = comm;
  incoming = Reassembly();
  sendSocket = sock;
  device = std::thread(&VideoFeature::run, this, stream, sock);
  phase = Phase::Streaming;
  notifyState(SS_Streaming);
}

void VideoFeature::change(void* vector) {
  bool streaming;
  {
    std::lock_guard<std::mutex> lock(gMutex);
    streaming = phase == Phase::Streaming;
  }
  if (!streaming) { VisionDriver_raiseError("changeVideo: the video is not streaming"); return; }
  CaptureSettings chosen;
  int width = 0, height = 0;
  if (!videoSettings(camera, vector, chosen, width, height)) return;
  std::lock_guard<std::mutex> lock(streamMutex);
  settings = chosen;   // the device thread takes it for its next frame
}

void VideoFeature::stop() {
  bool streaming;
  {
    std::lock_guard<std::mutex> lock(gMutex);
    streaming = phase == Phase::Streaming;
    if (streaming) phase = Phase::Stopping;
  }
  if (!streaming) { VisionDriver_raiseError("stopVideo: the video is not streaming"); return; }
  endThread();
  Communicator* comm;
  int (*disconnect)(void*) = nullptr;
  {
    std::lock_guard<std::mutex> lock(gMutex);
    comm = active;     // null when the communicator was deleted meanwhile
    if (comm) disconnect = comm->disconnect;
  }
  // No lock held: Disconnect waits for the receive thread, which may be inside messageReceived.
  if (disconnect) disconnect(static_cast<Object*>(comm));
  std::lock_guard<std::mutex> lock(gMutex);
  active = nullptr;
  streamId = 0;
  incoming = Reassembly();
  phase = Phase::Idle;
  notifyState(SS_NotStreaming);
}

// The device: one computed JPEG frame per period, sent as datagrams, until stopRequested.
void VideoFeature::run(uint32_t stream, int sock) {
  using clock = std::chrono::steady_clock;
  uint32_t frame = 0;
  auto next = clock::now();
  std::unique_lock<std::mutex> lock(streamMutex);
  while (!stopRequested) {
    CaptureSettings now = settings;
    lock.unlock();
    std::chrono::microseconds period(1000000 / std::max(1, now.frameRateMaximum));
    int width = 0, height = 0;
    std::unique_ptr<ImageCapture> capture;
    if (resolutionSize(now.videoResolution, width, height))
      capture.reset(computeCapture(camera, now, width, height, IFT_Jpeg, now.videoQuality));
    if (capture && !capture->bytes.empty()) {
      sendFrame(sock, stream, frame, *capture, period);
      ++frame;
    }
    next += period;
    if (next < clock::now()) next = clock::now();   // late: no burst to catch up
    lock.lock();
    wake.wait_until(lock, next, [this] { return stopRequested; });
  }
}

void VideoFeature::sendFrame(int sock, uint32_t stream, uint32_t frame, const ImageCapture& capture,
                             std::chrono::microseconds period) {
  sockaddr_in to{};
  to.sin_family = AF_INET;
  to.sin_port = htons(kVideoPort);
  to.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
  uint32_t total = capture.bytes.size();
  uint32_t count = (total + kMaxPayload - 1) / kMaxPayload;
  if (count > 0xffff) return;
  // A big frame is spread over half the period, so the receiver's socket buffer does not overflow.
  std::chrono::microseconds gap(count > 16 ? period.count() / (2 * count) : 0);
  unsigned char datagram[kMaxDatagram];
  for (uint32_t index = 0; index < count; ++index) {
    uint32_t offset = index * kMaxPayload;
    uint32_t length = std::min<uint32_t>(kMaxPayload, total - offset);
    put32(datagram, kMagic);
    put32(datagram + 4, stream);
    put32(datagram + 8, frame);
    put16(datagram + 12, index);
    put16(datagram + 14, count);
    put32(datagram + 16, capture.width);
    put32(datagram + 20, capture.height);
    put32(datagram + 24, total);
    put32(datagram + 28, offset);
    std::memcpy(datagram + kHeaderSize, capture.bytes.data() + offset, length);
    // A lost datagram loses its frame, as on the instrument's link; errors are not reported.
    sendto(sock, datagram, kHeaderSize + length, 0, reinterpret_cast<sockaddr*>(&to), sizeof to);
    if (gap.count() > 0 && index + 1 < count) std::this_thread::sleep_for(gap);
  }
}

// One datagram of this feature's stream (gMutex held). A complete frame goes to the listeners.
void VideoFeature::receive(const unsigned char* data, int length) {
  uint32_t frame = get32(data + 8), index = get16(data + 12), count = get16(data + 14);
  uint32_t width = get32(data + 16), height = get32(data + 20), total = get32(data + 24);
  uint32_t offset = get32(data + 28), payload = length - kHeaderSize;
  if (count == 0 || index >= count || total == 0 || total > kMaxFrameBytes || offset > total ||
      payload > total - offset)
    return;
  Reassembly& r = incoming;
  if (r.delivered && static_cast<int32_t>(frame - r.lastDelivered) <= 0) return;   // old or repeated
  if (r.active && frame != r.frame) {
    if (static_cast<int32_t>(frame - r.frame) < 0) return;   // older than the one in progress
    r.active = false;                                         // a datagram was lost: drop that frame
  }
  if (!r.active) {
    r.active = true;
    r.frame = frame; r.width = width; r.height = height; r.total = total; r.count = count; r.received = 0;
    r.bytes.assign(total, 0);
    r.have.assign(count, false);
  }
  if (width != r.width || height != r.height || total != r.total || count != r.count) return;
  if (r.have[index]) return;
  std::memcpy(r.bytes.data() + offset, data + kHeaderSize, payload);
  r.have[index] = true;
  if (++r.received < r.count) return;

  auto capture = std::make_shared<ImageCapture>();
  capture->width = r.width;
  capture->height = r.height;
  capture->format = IFT_Jpeg;
  capture->timeStamp = std::time(nullptr);
  capture->bytes.swap(r.bytes);
  r.active = false;
  r.delivered = true;
  r.lastDelivered = frame;
  VideoStreamingUpdateEvent event;
  event.capture = capture;
  for (VideoUpdateListener* listener : updateListeners)
    if (listener->update) listener->update(static_cast<Object*>(listener), static_cast<Object*>(&event));
}

// gMutex held.
template <class L> void dropListener(std::vector<L*>& list, L* listener) {
  list.erase(std::remove(list.begin(), list.end(), listener), list.end());
}

template <class L> void addListener(std::vector<L*>& list, L* listener) {
  std::lock_guard<std::mutex> lock(gMutex);
  if (std::find(list.begin(), list.end(), listener) == list.end()) list.push_back(listener);
}

template <class L> void removeListener(std::vector<L*>& list, L* listener) {
  std::lock_guard<std::mutex> lock(gMutex);
  dropListener(list, listener);
}

VideoFeature* feature(void* self) { return need<VideoFeature>(self, "video: the handle is not a video feature"); }

}  // namespace

// The camera construction (core) sets featureType and parameterTypes afterwards.
CameraFeature* newVideoFeature(Camera* camera) {
  auto* video = new VideoFeature;
  video->camera = camera;
  video->featureType = CFT_Video;
  std::lock_guard<std::mutex> lock(gMutex);
  gFeatures.insert(video);
  return video;
}

// ---- The video feature ----

EXPORT void* ICameraFeatureProxy_getCameraFeatureVideo(void* feature) {
  return static_cast<Object*>(as<VideoFeature>(feature));
}

EXPORT void* SWIGICameraFeatureVideoProxyUpcast(void* video) {
  // Single inheritance: the CameraFeature is at the same address.
  VideoFeature* v = as<VideoFeature>(video);
  return v ? static_cast<Object*>(static_cast<CameraFeature*>(v)) : video;
}

// The camera owns its features: a wrapper never deletes one.
EXPORT void delete_ICameraFeatureVideoProxy(void*) {}

EXPORT void ICameraFeatureVideoProxy_addVideoStreamingUpdateListener(void* self, void* listener) {
  VideoFeature* f = feature(self);
  if (!f) return;
  auto* l = need<VideoUpdateListener>(listener, "addVideoStreamingUpdateListener: not a video update listener");
  if (l) addListener(f->updateListeners, l);
}

EXPORT void ICameraFeatureVideoProxy_removeVideoStreamingUpdateListener(void* self, void* listener) {
  VideoFeature* f = feature(self);
  if (!f) return;
  auto* l = need<VideoUpdateListener>(listener, "removeVideoStreamingUpdateListener: not a video update listener");
  if (l) removeListener(f->updateListeners, l);
}

EXPORT void ICameraFeatureVideoProxy_addStreamingStateChangedListener(void* self, void* listener) {
  VideoFeature* f = feature(self);
  if (!f) return;
  auto* l = need<StreamingStateListener>(listener, "addStreamingStateChangedListener: not a streaming state listener");
  if (l) addListener(f->stateListeners, l);
}

EXPORT void ICameraFeatureVideoProxy_removeStreamingStateChangedListener(void* self, void* listener) {
  VideoFeature* f = feature(self);
  if (!f) return;
  auto* l = need<StreamingStateListener>(listener, "removeStreamingStateChangedListener: not a streaming state listener");
  if (l) removeListener(f->stateListeners, l);
}

EXPORT int ICameraFeatureVideoProxy_getVideoStreamingState(void* self) {
  VideoFeature* f = feature(self);
  if (!f) return SS_NotStreaming;
  std::lock_guard<std::mutex> lock(gMutex);
  return f->phase == Phase::Streaming || f->phase == Phase::Stopping ? SS_Streaming : SS_NotStreaming;
}

EXPORT void ICameraFeatureVideoProxy_startVideo(void* self, void* parameters) {
  if (VideoFeature* f = feature(self)) f->start(parameters);
}

EXPORT void ICameraFeatureVideoProxy_changeVideo(void* self, void* parameters) {
  if (VideoFeature* f = feature(self)) f->change(parameters);
}

EXPORT void ICameraFeatureVideoProxy_stopVideo(void* self) {
  if (VideoFeature* f = feature(self)) f->stop();
}

// Kept for the next startVideo; a running stream goes on with the communicator it connected.
EXPORT void ICameraFeatureVideoProxy_setCommunicator(void* self, void* communicator) {
  VideoFeature* f = feature(self);
  if (!f) return;
  Communicator* c = nullptr;
  if (communicator && !(c = need<Communicator>(communicator, "setCommunicator: not a communicator"))) return;
  std::lock_guard<std::mutex> lock(gMutex);
  f->communicator = c;
}

// ---- The communicator (director) ----

EXPORT void* new_ICommunicatorProxy() { return static_cast<Object*>(new Communicator); }

EXPORT void ICommunicatorProxy_director_connect(void* self, int (*connect)(void*), int (*disconnect)(void*),
                                                void (*push)(void*, void*, int)) {
  Communicator* c = need<Communicator>(self, "ICommunicatorProxy_director_connect: not a communicator");
  if (!c) return;
  std::lock_guard<std::mutex> lock(gMutex);   // a feature may read them while this runs
  c->connect = connect;
  c->disconnect = disconnect;
  c->push = push;
}

// A datagram that the communicator received; datagrams of no running stream are ignored.
EXPORT void ICommunicatorProxy_messageReceived(void* self, unsigned char* data, int length) {
  Communicator* c = need<Communicator>(self, "ICommunicatorProxy_messageReceived: not a communicator");
  if (!c || !data || length < kHeaderSize || get32(data) != kMagic) return;
  uint32_t stream = get32(data + 4);
  std::lock_guard<std::mutex> lock(gMutex);
  for (VideoFeature* f : gFeatures)
    if (f->active == c && f->streamId == stream && stream != 0) {
      f->receive(data, length);
      return;
    }
}

EXPORT void delete_ICommunicatorProxy(void* self) {
  Communicator* c = as<Communicator>(self);
  if (!c) return;
  {
    std::lock_guard<std::mutex> lock(gMutex);
    for (VideoFeature* f : gFeatures) {
      if (f->communicator == c) f->communicator = nullptr;
      if (f->active == c) f->active = nullptr;
    }
  }
  delete c;
}

// ---- Listeners (directors) and the update event ----

EXPORT void* new_IVideoStreamingUpdateListenerProxy() { return static_cast<Object*>(new VideoUpdateListener); }

EXPORT void IVideoStreamingUpdateListenerProxy_director_connect(void* self, void (*update)(void*, void*)) {
  auto* l = need<VideoUpdateListener>(self, "IVideoStreamingUpdateListenerProxy_director_connect: not a listener");
  if (!l) return;
  l->update = update;   // right after new_, before the listener is added anywhere
}

EXPORT void delete_IVideoStreamingUpdateListenerProxy(void* self) {
  auto* l = as<VideoUpdateListener>(self);
  if (!l) return;
  {
    std::lock_guard<std::mutex> lock(gMutex);
    for (VideoFeature* f : gFeatures) dropListener(f->updateListeners, l);
  }
  delete l;
}

EXPORT void* new_IStreamingStateChangedListenerProxy() { return static_cast<Object*>(new StreamingStateListener); }

EXPORT void IStreamingStateChangedListenerProxy_director_connect(void* self, void (*changed)(void*, int)) {
  auto* l = need<StreamingStateListener>(self, "IStreamingStateChangedListenerProxy_director_connect: not a listener");
  if (!l) return;
  l->changed = changed;   // right after new_, before the listener is added anywhere
}

EXPORT void delete_IStreamingStateChangedListenerProxy(void* self) {
  auto* l = as<StreamingStateListener>(self);
  if (!l) return;
  {
    std::lock_guard<std::mutex> lock(gMutex);
    for (VideoFeature* f : gFeatures) dropListener(f->stateListeners, l);
  }
  delete l;
}

EXPORT void* VideoStreamingUpdateEventProxy_getImageCapture(void* self) {
  auto* e = need<VideoStreamingUpdateEvent>(self, "VideoStreamingUpdateEventProxy_getImageCapture: not a video update event");
  return e ? static_cast<Object*>(e->capture.get()) : nullptr;
}

EXPORT void delete_VideoStreamingUpdateEventProxy(void* self) { delete as<VideoStreamingUpdateEvent>(self); }
