// Part of the stand-in for the instrument's camera driver: a device stand-in, not the real driver.
// This file is its H.264 frame decoder. Debian's libavcodec decodes one access unit (Annex B bytes) per
// call and libswscale turns the picture into 32-bit BGRA pixels (alpha 255), top row first, no row
// padding, as the BMP that the managed side builds around them expects.
// It compiles on its own (it does not include VisionDriver.h) and links with
// -lavcodec -lavutil -lswscale.

extern "C" {
#include <libavcodec/avcodec.h>
#include <libavutil/frame.h>
#include <libavutil/log.h>
#include <libavutil/pixdesc.h>
#include <libswscale/swscale.h>
}

#include <cstdint>
#include <cstring>
#include <mutex>
#include <new>
#include <string>
#include <vector>

#define FRAME_DECODER_EXPORT extern "C" __attribute__((visibility("default")))

// Implemented by the core file: hands the message to the callback that NativeErrorState registered.
extern "C" void VisionDriver_raiseError(const char* message);

namespace {

// FrameDecoderTypeProxy, in the order of the C# enum.
enum FrameDecoderType { FDT_UNKNOWN = 0, FDT_H264 = 1, FDT_JPEG = 2 };

// Marks a live decoder, so a stale or foreign handle is refused instead of being used.
const uint32_t kDecoderMagic = 0x46444543u;   // "FDEC"

class H264FrameDecoder {
public:
    uint32_t magic = kDecoderMagic;

    ~H264FrameDecoder() {
        close();
        magic = 0;
    }

    int type() const { return FDT_H264; }

    bool isOpen() const { return mContext != nullptr; }

    // Opens the libavcodec decoder for pictures up to maxWidth x maxHeight; an open decoder is
    // closed and opened afresh. Returns an error message, or null on success.
    const char* open(int maxWidth, int maxHeight) {
        close();
        mFrame = av_frame_alloc();
        mPicture = av_frame_alloc();
        mPacket = av_packet_alloc();
        if (!mFrame || !mPicture || !mPacket) {
            close();
            return "InitDecoder: out of memory";
        }
        if (const char* error = openContext()) {
            close();
            return error;
        }
        mMaxWidth = maxWidth;
        mMaxHeight = maxHeight;
        return nullptr;
    }

    void close() {
        avcodec_free_context(&mContext);
        av_frame_free(&mFrame);
        av_frame_free(&mPicture);
        av_packet_free(&mPacket);
        sws_freeContext(mScaler);
        mScaler = nullptr;
        mMaxWidth = mMaxHeight = 0;
    }

    // Decodes the access unit in source and writes its picture to destination. Returns the bytes
    // written; 0 when the data holds no (intact) picture. Sets error (and returns 0) when the
    // picture does not fit or cannot be converted.
    int decode(const unsigned char* source, int sourceLength, unsigned char* destination, int destinationLength,
               std::string& error) {
        av_frame_unref(mPicture);
        mDamaged = false;
        if (!source || sourceLength <= 0) return 0;

        // libavcodec reads up to AV_INPUT_BUFFER_PADDING_SIZE bytes past the end of its input, which
        // the managed array does not have: work on a zero-padded copy.
        std::vector<uint8_t> input(static_cast<size_t>(sourceLength) + AV_INPUT_BUFFER_PADDING_SIZE, 0);
        std::memcpy(input.data(), source, static_cast<size_t>(sourceLength));

        // The parser cuts the bytes into access units (more than one is handed over in turn; the last
        // picture wins). A fresh parser per call: nothing of an earlier call's bytes is left over.
        AVCodecParserContext* parser = av_parser_init(AV_CODEC_ID_H264);
        if (!parser) {
            error = "DecodeFrame: the H.264 parser could not be created";
            return 0;
        }
        const uint8_t* data = input.data();
        int left = sourceLength;
        for (;;) {
            const bool flushing = left == 0;   // an empty call hands out the last buffered unit
            uint8_t* unit = nullptr;
            int unitSize = 0;
            int used = av_parser_parse2(parser, mContext, &unit, &unitSize, flushing ? nullptr : data, left,
                                        AV_NOPTS_VALUE, AV_NOPTS_VALUE, 0);
            if (used < 0) break;
            data += used;
            left -= used;
            if (unitSize > 0) decodeUnit(unit, unitSize);
            if (flushing || (used == 0 && unitSize == 0)) break;
        }
        av_parser_close(parser);

        // Nothing came out yet (a stream that announces reordering keeps its pictures back): drain
        // the decoder so a one-frame stream gives its picture now, then make it ready for the next
        // call. Parameter sets that were seen stay known.
        if (!mPicture->data[0]) {
            if (avcodec_send_packet(mContext, nullptr) >= 0) receivePictures();
            avcodec_flush_buffers(mContext);
        }
        // Damaged or foreign data may have left parameter sets or stream properties (colour range,
        // matrix) behind that would spoil the next call: start again from a clean decoder.
        if (mDamaged && openContext()) {
            av_frame_unref(mPicture);
            error = "DecodeFrame: the H.264 decoder could not be reopened";
            return 0;
        }
        if (!mPicture->data[0]) return 0;
        if ((mPicture->flags & AV_FRAME_FLAG_CORRUPT) || mPicture->decode_error_flags) {
            av_frame_unref(mPicture);
            return 0;
        }

        const int width = mPicture->width, height = mPicture->height;
        if (width <= 0 || height <= 0) {
            av_frame_unref(mPicture);
            return 0;
        }
        const int64_t size = static_cast<int64_t>(width) * height * 4;
        if (width > mMaxWidth || height > mMaxHeight) {
            error = "DecodeFrame: the picture is " + std::to_string(width) + "x" + std::to_string(height) +
                    ", larger than the " + std::to_string(mMaxWidth) + "x" + std::to_string(mMaxHeight) +
                    " given to InitDecoder";
        } else if (!destination || size > destinationLength || size > INT32_MAX) {
            error = "DecodeFrame: the " + std::to_string(width) + "x" + std::to_string(height) + " picture needs " +
                    std::to_string(size) + " bytes, the destination holds " +
                    std::to_string(destination ? destinationLength : 0);
        } else if (!convert(destination)) {
            const char* name = av_get_pix_fmt_name(static_cast<AVPixelFormat>(mPicture->format));
            error = std::string("DecodeFrame: the picture's pixel format ") + (name ? name : "(unknown)") +
                    " cannot be converted to 32-bit pixels";
        }
        av_frame_unref(mPicture);
        return error.empty() ? static_cast<int>(size) : 0;
    }

private:
    AVCodecContext* mContext = nullptr;
    bool mDamaged = false;          // the decoder refused data during the current call
    AVFrame* mFrame = nullptr;      // what avcodec_receive_frame fills
    AVFrame* mPicture = nullptr;    // the last picture of the current call
    AVPacket* mPacket = nullptr;
    SwsContext* mScaler = nullptr;
    int mMaxWidth = 0, mMaxHeight = 0;
    // What mScaler was made for.
    int mScalerWidth = 0, mScalerHeight = 0, mScalerFormat = -1, mScalerColorSpace = -1, mScalerFullRange = -1;

    // (Re)creates the codec context. Returns an error message, or null on success.
    const char* openContext() {
        avcodec_free_context(&mContext);
        const AVCodec* codec = avcodec_find_decoder(AV_CODEC_ID_H264);
        if (!codec) return "InitDecoder: libavcodec has no H.264 decoder";
        mContext = avcodec_alloc_context3(codec);
        if (!mContext) return "InitDecoder: out of memory";
        // One thread and low delay: a picture comes out of the packet that holds it, not one
        // or more packets later (unless the stream announces frame reordering; then the call
        // drains the decoder). Damaged data fails instead of being concealed.
        mContext->thread_count = 1;
        mContext->flags |= AV_CODEC_FLAG_LOW_DELAY;
        mContext->flags &= ~AV_CODEC_FLAG_OUTPUT_CORRUPT;
        mContext->err_recognition |= AV_EF_EXPLODE;
        if (avcodec_open2(mContext, codec, nullptr) < 0) {
            avcodec_free_context(&mContext);
            return "InitDecoder: the H.264 decoder could not be opened";
        }
        return nullptr;
    }

    // Sends one access unit to the decoder and keeps the last picture it gives. Data the decoder
    // refuses (not H.264, damaged) is dropped and marks the call as damaged.
    void decodeUnit(const uint8_t* unit, int unitSize) {
        if (av_new_packet(mPacket, unitSize) < 0) return;   // padded and zeroed by libavcodec
        std::memcpy(mPacket->data, unit, static_cast<size_t>(unitSize));
        int result = avcodec_send_packet(mContext, mPacket);
        if (result == AVERROR(EAGAIN)) {
            receivePictures();
            result = avcodec_send_packet(mContext, mPacket);
        }
        if (result < 0) mDamaged = true;
        av_packet_unref(mPacket);
        receivePictures();
    }

    void receivePictures() {
        int result;
        while ((result = avcodec_receive_frame(mContext, mFrame)) == 0) {
            av_frame_unref(mPicture);
            av_frame_move_ref(mPicture, mFrame);
        }
        if (result != AVERROR(EAGAIN) && result != AVERROR_EOF) mDamaged = true;
    }

    // Converts mPicture into destination: BGRA bytes, top row first, rows of width * 4 bytes.
    bool convert(unsigned char* destination) {
        const int width = mPicture->width, height = mPicture->height, format = mPicture->format;
        const bool jpegFormat = format == AV_PIX_FMT_YUVJ420P || format == AV_PIX_FMT_YUVJ422P ||
                                format == AV_PIX_FMT_YUVJ444P || format == AV_PIX_FMT_YUVJ440P;
        const int fullRange = (mPicture->color_range == AVCOL_RANGE_JPEG || jpegFormat) ? 1 : 0;
        const int colorSpace = mPicture->colorspace;
        if (!mScaler || width != mScalerWidth || height != mScalerHeight || format != mScalerFormat ||
            colorSpace != mScalerColorSpace || fullRange != mScalerFullRange) {
            sws_freeContext(mScaler);
            mScaler = nullptr;
            if (!sws_isSupportedInput(static_cast<AVPixelFormat>(format))) return false;
            mScaler = sws_getContext(width, height, static_cast<AVPixelFormat>(format), width, height,
                                     AV_PIX_FMT_BGRA, SWS_BILINEAR, nullptr, nullptr, nullptr);
            if (!mScaler) return false;
            // YUV to RGB with the matrix and range that the stream signals (BT.601 when it says none).
            int* inverseTable = nullptr;
            int* table = nullptr;
            int sourceRange = 0, destinationRange = 0, brightness = 0, contrast = 0, saturation = 0;
            if (sws_getColorspaceDetails(mScaler, &inverseTable, &sourceRange, &table, &destinationRange,
                                         &brightness, &contrast, &saturation) >= 0) {
                sws_setColorspaceDetails(mScaler, sws_getCoefficients(colorSpace), fullRange, table,
                                         destinationRange, brightness, contrast, saturation);
            }
            mScalerWidth = width;
            mScalerHeight = height;
            mScalerFormat = format;
            mScalerColorSpace = colorSpace;
            mScalerFullRange = fullRange;
        }
        uint8_t* planes[4] = { destination, nullptr, nullptr, nullptr };
        int strides[4] = { width * 4, 0, 0, 0 };
        return sws_scale(mScaler, mPicture->data, mPicture->linesize, 0, height, planes, strides) == height;
    }
};

// The handle as a live decoder; raises an error naming the entry point and gives null otherwise.
H264FrameDecoder* needDecoder(void* self, const char* entryPoint) {
    H264FrameDecoder* decoder = static_cast<H264FrameDecoder*>(self);
    if (!decoder || decoder->magic != kDecoderMagic) {
        std::string message = std::string(entryPoint) + (decoder ? ": not a frame decoder" : ": null frame decoder");
        VisionDriver_raiseError(message.c_str());
        return nullptr;
    }
    return decoder;
}

// libavcodec reports every damaged or foreign packet on stderr; the stand-in answers such data with 0.
void quietLibav() {
    static std::once_flag once;
    std::call_once(once, [] { av_log_set_level(AV_LOG_FATAL); });
}

}  // namespace

FRAME_DECODER_EXPORT void* ISsiVisionProxy_CreateFrameDecoder(void* vision, int type) {
    if (!vision) {
        VisionDriver_raiseError("CreateFrameDecoder: null vision interface");
        return nullptr;
    }
    if (type != FDT_H264) return nullptr;   // FDT_UNKNOWN, FDT_JPEG and the rest: no decoder, no error
    quietLibav();
    H264FrameDecoder* decoder = new (std::nothrow) H264FrameDecoder();
    if (!decoder) VisionDriver_raiseError("CreateFrameDecoder: out of memory");
    return decoder;
}

FRAME_DECODER_EXPORT int IFrameDecoderProxy_Type(void* self) {
    H264FrameDecoder* decoder = needDecoder(self, "IFrameDecoderProxy.Type");
    return decoder ? decoder->type() : 0;
}

FRAME_DECODER_EXPORT void IFrameDecoderProxy_InitDecoder(void* self, int width, int height) {
    H264FrameDecoder* decoder = needDecoder(self, "IFrameDecoderProxy.InitDecoder");
    if (!decoder) return;
    if (width <= 0 || height <= 0) {
        std::string message = "InitDecoder: picture size " + std::to_string(width) + "x" + std::to_string(height) +
                              " is out of range";
        VisionDriver_raiseError(message.c_str());
        return;
    }
    const char* error = decoder->open(width, height);
    if (error) VisionDriver_raiseError(error);
}

// Closing a decoder that is not open does nothing.
FRAME_DECODER_EXPORT void IFrameDecoderProxy_CloseDecoder(void* self) {
    H264FrameDecoder* decoder = needDecoder(self, "IFrameDecoderProxy.CloseDecoder");
    if (decoder) decoder->close();
}

FRAME_DECODER_EXPORT int IFrameDecoderProxy_DecodeFrame(void* self, unsigned char* source, int sourceLength,
                                                        unsigned char* destination, int destinationLength) {
    H264FrameDecoder* decoder = needDecoder(self, "IFrameDecoderProxy.DecodeFrame");
    if (!decoder) return 0;
    if (!decoder->isOpen()) {
        VisionDriver_raiseError("DecodeFrame: the decoder is not initialised (call InitDecoder first)");
        return 0;
    }
    if (sourceLength < 0 || (!source && sourceLength > 0)) {
        VisionDriver_raiseError("DecodeFrame: source length out of range");
        return 0;
    }
    std::string error;
    int written = 0;
    try {
        written = decoder->decode(source, sourceLength, destination, destinationLength, error);
    } catch (const std::bad_alloc&) {
        error = "DecodeFrame: out of memory";
    }
    if (!error.empty()) {
        VisionDriver_raiseError(error.c_str());
        return 0;
    }
    return written;
}

FRAME_DECODER_EXPORT void delete_IFrameDecoderProxy(void* self) {
    H264FrameDecoder* decoder = needDecoder(self, "delete_IFrameDecoderProxy");
    delete decoder;
}
