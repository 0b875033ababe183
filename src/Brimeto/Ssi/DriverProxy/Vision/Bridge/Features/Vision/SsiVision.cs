/*
 * Gives access to the vision feature of a connected sensor. It lists and checks cameras by
 * translating between the public CameraInformation enum and its proxy counterpart through
 * CameraTypeMap, and it hands out one cached CameraAdapter per camera. It also decodes H.264
 * frames into in-memory BMP streams. The constructor requires a connected sensor before it fetches
 * the vision proxy and tries to create an H.264 decoder. DecodeH264Frame fills one shared buffer
 * under a lock on the decoder, and AddHeaderToMemoryStream then copies the pixels out behind two
 * bitmap headers.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CaptureParameters;
using Brimeto.ContractsProxy.Bridge;
using Brimeto.Ssi.DriverProxy.Vision.Wrapper;
using Brimeto.Ssi.Connection;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.Property;
using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.Interfaces.Vision;
using Brimeto.Ssi.DriverCommon.Interfaces.Vision.Image;
using Brimeto.Ssi.DriverProxy.Common.Wrapper;

namespace Brimeto.Ssi.DriverProxy.Vision.Bridge.Features.Vision
{
    public class SsiVision : ISsiVision
    {
        #region variables
        private readonly ProxySensor mProxySensor;
        private readonly ISsiVisionProxy mProxySsiVision;
        private readonly IFrameDecoderProxy mVideoDecoder;

        public InterfaceType InterfaceType
        {
            get
            {
                return Brimeto.Ssi.Interfaces.Vision.InterfaceTypeVision.Vision;
            }
        }

        #endregion variables

        /// <summary>
        /// Reused by every decode call. At 4 bytes per pixel, 4096*1024 bytes holds up to 1,048,576
        /// pixels, e.g. 1280x720 needs 3,686,400 bytes.
        /// </summary>
        private byte[] mMemoryDestinationArray = new byte[4096 * 1024];

        #region constructor
        /// <summary>
        /// Throws NotConnectedException before interfaceProxy is touched when the sensor is not
        /// connected.
        /// </summary>
        public SsiVision(ProxySensor proxySensor, ISsiInterfaceProxy interfaceProxy)
        {
            mProxySensor = proxySensor;
            if (mProxySensor.ConnectionState != ConnectionState.Connected)
            {
                throw new NotConnectedException();
            }

            mProxySsiVision = ISsiVisionProxy.getSsiVision(interfaceProxy);
            // The decoder may be null. InitDecoder is then skipped, and DecodeH264Frame throws
            // OperationNotSupportedException instead of decoding.
            mVideoDecoder = mProxySsiVision.CreateFrameDecoder(FrameDecoderTypeProxy.FDT_H264);

            if (mVideoDecoder != null)
            {
                mVideoDecoder.InitDecoder(4096, 4096);
            }
        }
        #endregion constructor

        /// <summary>
        /// Keyed by CameraInformation.ToString(), so each enum value gets one adapter that is
        /// reused for the lifetime of this object.
        /// </summary>
        private Dictionary<string, ICamera> mStoredICameras = new Dictionary<string, ICamera>();

        #region API methods

        /// <summary>
        /// Runs lazily as an iterator: the proxy is queried only when enumeration starts, and again
        /// on each new enumeration. Each proxy value is mapped back to the public enum.
        /// </summary>
        public IEnumerable<CameraInformation> ListAvailableCameras()
        {
            CameraInformationVector allAvailableCameras = mProxySsiVision.listAvailableCameras();

            foreach (CameraInformationProxy cameraInfo in allAvailableCameras)
            {
                yield return CameraTypeMap.Map.MapValueToKey(cameraInfo);
            }
        }

        public bool HasCamera(CameraInformation cameraInformation)
        {
            return mProxySsiVision.hasCamera(CameraTypeMap.Map.MapKeyToValue(cameraInformation));
        }

        /// <summary>
        /// On the first request for a camera, builds a CameraAdapter around the proxy camera and
        /// caches it. Later calls return that same instance.
        /// </summary>
        public ICamera GetCamera(CameraInformation cameraId)
        {
            string key = cameraId.ToString();
            if (mStoredICameras.ContainsKey(key) == false)
            {
                CameraAdapter proxyCamera = new CameraAdapter(mProxySensor, mProxySsiVision.getCamera(CameraTypeMap.Map.MapKeyToValue(cameraId)));
                mStoredICameras[key] = proxyCamera;
                return proxyCamera;
            }

            return mStoredICameras[key];
        }

        /// <summary>
        /// With Pack = 1, Marshal.SizeOf gives 14 bytes (2+4+2+2+4), the BMP file header layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        private struct BitmapFileHeader
        {
            public Int16 FileType;
            public Int32 FileSize;
            public Int16 Reserved1;
            public Int16 Reserved2;
            public Int32 OffBits;
        }

        /// <summary>
        /// With Pack = 1 this marshals to 40 bytes (nine Int32 and two Int16 fields), the BMP info
        /// header layout.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
        private struct BitmapInfoHeader
        {
            public Int32 Size;
            public Int32 Width;
            public Int32 Height;
            public Int16 Planes;
            public Int16 BitCount;
            public Int32 Compression;
            public Int32 SizeImage;
            public Int32 XPelsPerMeter;
            public Int32 YPelsPerMeter;
            public Int32 ClrUsed;
            public Int32 ClrImportant;
        }

        /// <summary>
        /// Returns null when the decoder's output length is not exactly width*height*4. For
        /// example, 640x480 must decode to 1,228,800 bytes.
        /// </summary>
        public Stream DecodeH264Frame(byte[] h264buffer, int width, int height)
        {
            Stream returnStream;
            if (mVideoDecoder == null)
            {
                throw new OperationNotSupportedException("DecodeH264Frame is not supported");
            }

            // The lock serializes calls because all of them share mMemoryDestinationArray.
            // AddHeaderToMemoryStream copies the pixels into a new array inside the lock, so a
            // concurrent decode cannot overwrite a frame before it is copied.
            lock (mVideoDecoder)
            {
                long memoryDecodedFrameLength = mVideoDecoder.DecodeFrame(h264buffer, mMemoryDestinationArray);
                if(memoryDecodedFrameLength == width * height * 4)
                {
                    returnStream = AddHeaderToMemoryStream(width, height, mMemoryDestinationArray);
                }
                else
                {
                    returnStream = null;
                }
            }

            return returnStream;
        }

        /// <summary>
        /// Produces a complete BMP image: a 14-byte file header, then a 40-byte info header, then
        /// the raw pixels.
        /// </summary>
        private static Stream AddHeaderToMemoryStream(int width, int height, byte[] pixels)
        {
            BitmapFileHeader bitmapFileHeader = new BitmapFileHeader();
            BitmapInfoHeader bitmapInfoHeader = new BitmapInfoHeader();
            // Written little-endian, 0x4D42 becomes the ASCII bytes "BM", the BMP signature.
            bitmapFileHeader.FileType = 0x4D42;
            // 14 + 40 = 54, so pixel data starts at byte 54.
            bitmapFileHeader.OffBits = Marshal.SizeOf(typeof(BitmapFileHeader)) + Marshal.SizeOf(typeof(BitmapInfoHeader));
            // For 640x480 this is 54 + 1,228,800 = 1,228,854 bytes.
            bitmapFileHeader.FileSize = bitmapFileHeader.OffBits + width * height * 4;
            bitmapFileHeader.Reserved1 = 0;
            bitmapFileHeader.Reserved2 = 0;
            // 32 bits per pixel with Compression 0 (uncompressed RGB), so each row takes width*4
            // bytes.
            bitmapInfoHeader.BitCount = 32;
            bitmapInfoHeader.ClrImportant = 0;
            bitmapInfoHeader.ClrUsed = 0;
            bitmapInfoHeader.Compression = 0;
            // A negative height marks the bitmap as top-down, so the first row in the buffer is
            // the top row of the image.
            bitmapInfoHeader.Height = -height;
            bitmapInfoHeader.Planes = 1;
            bitmapInfoHeader.Size = Marshal.SizeOf(typeof(BitmapInfoHeader));
            bitmapInfoHeader.SizeImage = width * height * 4; //Actually there is a stride, but this is FAST
            bitmapInfoHeader.Width = width;
            bitmapInfoHeader.XPelsPerMeter = 0;
            bitmapInfoHeader.YPelsPerMeter = 0;
            // Each header is marshalled into unmanaged memory and copied back out to get its
            // packed byte layout. The unmanaged block is freed right after the copy.
            var headerArray = new Byte[Marshal.SizeOf(typeof(BitmapFileHeader))];
            IntPtr headerPointer = Marshal.AllocHGlobal(Marshal.SizeOf(bitmapFileHeader));
            Marshal.StructureToPtr(bitmapFileHeader, headerPointer, true);
            Marshal.Copy(headerPointer, headerArray, 0, headerArray.Length);
            Marshal.FreeHGlobal(headerPointer);
            var bitmapInfoHeaderArray = new Byte[Marshal.SizeOf(typeof(BitmapInfoHeader))];
            IntPtr bitmapInfoHeaderPointer = Marshal.AllocHGlobal(Marshal.SizeOf(bitmapInfoHeader));
            Marshal.StructureToPtr(bitmapInfoHeader, bitmapInfoHeaderPointer, true);
            Marshal.Copy(bitmapInfoHeaderPointer, bitmapInfoHeaderArray, 0, bitmapInfoHeaderArray.Length);
            Marshal.FreeHGlobal(bitmapInfoHeaderPointer);
            // Only SizeImage bytes are taken from pixels; the rest of the shared buffer is
            // ignored.
            var finalArray = new Byte[headerArray.Length + bitmapInfoHeaderArray.Length + bitmapInfoHeader.SizeImage];
            Array.Copy(headerArray, 0, finalArray, 0, headerArray.Length);
            Array.Copy(bitmapInfoHeaderArray, 0, finalArray, headerArray.Length, bitmapInfoHeaderArray.Length);
            Array.Copy(pixels, 0, finalArray, headerArray.Length + bitmapInfoHeaderArray.Length, bitmapInfoHeader.SizeImage);

            // The stream wraps finalArray read-only, and publiclyVisible allows GetBuffer. Because
            // finalArray is new on each call, later decodes do not change a stream already
            // returned.
            return new MemoryStream(finalArray, 0, finalArray.Length, false, true);
        }

        /// <summary>
        /// Pairs each public camera enum with its proxy enum. Note that Primary corresponds to
        /// CI_Measure. ListAvailableCameras maps proxy values to keys, while HasCamera and
        /// GetCamera map keys to proxy values.
        /// </summary>
        internal class CameraTypeMap : MappingTable<CameraTypeMap, CameraInformation, CameraInformationProxy>
        {
            protected override void Fill()
            {
                Add(CameraInformation.Default, CameraInformationProxy.CI_Default);
                Add(CameraInformation.Tele, CameraInformationProxy.CI_Tele);
                Add(CameraInformation.Primary, CameraInformationProxy.CI_Measure);
                Add(CameraInformation.Overview, CameraInformationProxy.CI_Overview);
                Add(CameraInformation.Panorama, CameraInformationProxy.CI_Panorama);
                Add(CameraInformation.Plummet, CameraInformationProxy.CI_Plummet);
            }
        }

        #endregion
    }
}
