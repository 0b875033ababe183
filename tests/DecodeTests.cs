/*
 * Decodes a stored one-frame H.264 clip into a BMP stream, checks the header fields and the colour
 * at the centre of each quadrant, and checks that wrong sizes or undecodable data give null.
 */
using System;
using System.IO;
using Brimeto.Ssi.DriverProxy.Vision.Bridge.Features.Vision;
using Xunit;

namespace CaptureParameters.Tests
{
    /// <summary>
    /// Data/frame64x48.h264: one H.264 frame of 64 x 48 pixels in four 32 x 24 quadrants, red, green
    /// (top) and blue, white (bottom), made with ffmpeg (see Data/README).
    /// </summary>
    public class DecodeTests
    {
        /// <summary>
        /// Read once from the Data folder beside the test binaries and shared by both tests.
        /// </summary>
        private static readonly byte[] Frame = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Data", "frame64x48.h264"));

        [Fact]
        public void DecodesAFrameIntoABitmap()
        {
            Stream bitmap = Instrument.Connect().DecodeH264Frame(Frame, 64, 48);

            var reader = new BinaryReader(bitmap);
            Assert.Equal(0x4D42, reader.ReadInt16());
            // Skips the file size and the reserved field.
            reader.ReadInt32();
            reader.ReadInt32();
            // A pixel data offset of 54 is the 14-byte file header plus the 40-byte info header.
            Assert.Equal(54, reader.ReadInt32());
            Assert.Equal(40, reader.ReadInt32());
            Assert.Equal(64, reader.ReadInt32());
            // A negative height marks rows as stored top-down, so row 0 is the top row, which
            // AssertPixel relies on.
            Assert.Equal(-48, reader.ReadInt32());
            Assert.Equal(1, reader.ReadInt16());
            Assert.Equal(32, reader.ReadInt16());
            // 54 + 64 * 48 * 4 = 54 + 12288 = 12342 bytes, so there is no padding or palette.
            Assert.Equal(54 + 64 * 48 * 4, bitmap.Length);

            // Quadrant centres, as blue, green, red, alpha.
            AssertPixel(bitmap, 16, 12, 0, 0, 255);
            AssertPixel(bitmap, 48, 12, 0, 255, 0);
            AssertPixel(bitmap, 16, 36, 255, 0, 0);
            AssertPixel(bitmap, 48, 36, 255, 255, 255);
        }

        private static void AssertPixel(Stream bitmap, int x, int y, int blue, int green, int red)
        {
            // The offset assumes 64 pixels per row, 4 bytes each. For (16, 12) it is 54 + (12 * 64
            // + 16) * 4 = 3190.
            bitmap.Position = 54 + (y * 64 + x) * 4;
            // A tolerance of ±16 on each channel allows for the lossy encoding of the clip.
            Assert.InRange(bitmap.ReadByte(), blue - 16, blue + 16);
            Assert.InRange(bitmap.ReadByte(), green - 16, green + 16);
            Assert.InRange(bitmap.ReadByte(), red - 16, red + 16);
            // Alpha must be fully opaque.
            Assert.Equal(255, bitmap.ReadByte());
        }

        [Fact]
        public void WrongSizeOrNoPictureGivesNull()
        {
            SsiVision vision = Instrument.Connect();

            // Dimensions that do not match the encoded 64 x 48 frame give null instead of an
            // exception.
            Assert.Null(vision.DecodeH264Frame(Frame, 32, 48));
            Assert.Null(vision.DecodeH264Frame(Frame, 64, 24));
            // A short buffer that holds no decodable picture also gives null.
            Assert.Null(vision.DecodeH264Frame(new byte[] { 0, 0, 0, 1, 0x65, 1, 2, 3, 4, 5, 6, 7 }, 64, 48));
        }
    }
}
