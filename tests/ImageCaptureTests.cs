/*
 * Captures still images through the image feature and checks the resulting capture: its size,
 * format, timestamp, JPEG bytes and the imaging properties it carries. It also checks that lower
 * JPEG quality gives a smaller file and that a parameter with no driver object behind it is
 * refused, both synchronously and through Begin/End. Jpeg builds a format parameter with a given
 * quality, and Bytes copies a capture's stream into an array.
 */
using System;
using System.IO;
using Brimeto.Ssi;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Property;
using Xunit;

namespace CaptureParameters.Tests
{
    public class ImageCaptureTests
    {
        private static ICaptureParameterImageFormat Jpeg(ICameraFeatureImage image, double quality)
        {
            var format = (ICaptureParameterImageFormat)image.CreateCaptureParameter(CaptureParameterType.ImageFormat);
            // The format that the parameter starts with is the driver's own from here on.
            ((IImageFormatJpeg)format.ImageFormat).Quality = quality;
            // The quality was set on the format object the parameter already holds, so nothing is
            // assigned back to ImageFormat.
            return format;
        }

        private static byte[] Bytes(ICapture capture)
        {
            // Copies the whole capture stream into memory so that its first bytes and length can
            // be compared.
            var stream = new MemoryStream();
            ((IImageCapture)capture).Stream.CopyTo(stream);
            return stream.ToArray();
        }

        [Fact]
        public void CapturesAJpegThatCarriesTheParameters()
        {
            ICameraFeatureImage image = Instrument.Feature(CameraFeatureType.Image);
            var resolution = (ICaptureParameterImageResolution)image.CreateCaptureParameter(CaptureParameterType.ImageResolution);
            resolution.Resolution = Resolution.QVGA320x240;
            var whiteBalance = (ICaptureParameterWhiteBalance)image.CreateCaptureParameter(CaptureParameterType.WhiteBalance);
            whiteBalance.WhiteBalanceType = WhiteBalanceType.Daylight;
            var zoom = (ICaptureParameterOpticalZoom)image.CreateCaptureParameter(CaptureParameterType.OpticalZoom);
            zoom.ZoomStep = zoom.NumberOfSteps - 1;

            // All four parameters go into one capture call. The asserts below check that
            // resolution, white balance, zoom and format each show up in the result.
            var capture = (IImageCapture)image.CaptureImage(new IImageCaptureParameter[] { resolution, whiteBalance, zoom, Jpeg(image, 80) });

            Assert.Equal(CaptureType.Image, capture.CaptureType);
            Assert.Equal(320, capture.Width);
            Assert.Equal(240, capture.Height);
            Assert.Equal(ImageFormatType.IFT_Jpg, capture.Format);
            Assert.InRange(capture.TimeStamp, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));
            byte[] bytes = Bytes(capture);
            // FF D8 is the JPEG start-of-image marker.
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, bytes[..2]);
            Assert.Equal(WhiteBalanceType.Daylight, capture.GetProperty(ImagingPropertyType.WhiteBalance).WhiteBalanceType);
            Assert.Equal(zoom.NumberOfSteps - 1, capture.GetProperty(ImagingPropertyType.OpticalZoomStep).ZoomStep);
            // Digital zoom was never set, so it reads as step 0.
            Assert.Equal(0, capture.GetProperty(ImagingPropertyType.DigitalZoomStep).ZoomStep);
            Assert.Equal(320, capture.GetProperty(ImagingPropertyType.IntrinsicImage).Width);
            // 160 is half of the 320-pixel width, compared to 3 decimal places.
            Assert.Equal(160, capture.GetProperty(ImagingPropertyType.Intrinsic).PrincipalPointX, 3);
            Assert.True(capture.GetProperty(ImagingPropertyType.CameraSpecs).FocalLength > 0);
            Assert.NotNull(capture.GetProperty(ImagingPropertyType.Distortion));
            Assert.NotNull(capture.GetProperty(ImagingPropertyType.CameraRelativeToTelescope));
            Assert.NotNull(capture.GetProperty(ImagingPropertyType.TelescopeRelativeToInstrument));
            // Flip is present on a capture, although the camera itself has no Flip property.
            Assert.Equal(FlipType.NotFlipped, capture.GetProperty(ImagingPropertyType.Flip).FlipType);
            Assert.True(capture.HasProperty(ImagingPropertyType.CameraID));
            Assert.False(string.IsNullOrEmpty(capture.GetProperty(ImagingPropertyType.Orientation).Orientation));
            // Keeps the capture reachable up to this point, so it cannot be collected while its
            // stream and properties are read above.
            GC.KeepAlive(capture);

            // Begin/End with null parameters still yields a capture, and its format is JPEG.
            ICapture defaults = image.EndCaptureImage(image.BeginCaptureImage(null, null));
            Assert.Equal(ImageFormatType.IFT_Jpg, ((IImageCapture)defaults).Format);
        }

        [Fact]
        public void LowerJpegQualityGivesFewerBytes()
        {
            ICameraFeatureImage image = Instrument.Feature(CameraFeatureType.Image);

            // Each capture gets a fresh format parameter, so the two sizes differ only by quality,
            // 95 against 10.
            int high = Bytes(image.CaptureImage(new IImageCaptureParameter[] { Jpeg(image, 95) })).Length;
            int low = Bytes(image.CaptureImage(new IImageCaptureParameter[] { Jpeg(image, 10) })).Length;

            Assert.True(low < high, $"{low} bytes at quality 10, {high} at 95");
        }

        [Fact]
        public void ParameterThatWrapsNoDriverObjectIsRefused()
        {
            ICameraFeatureImage image = Instrument.Feature(CameraFeatureType.Image);
            var parameters = new IImageCaptureParameter[] { new ManagedParameter() };

            // The synchronous call raises SsiException for a parameter that wraps no driver
            // object.
            Assert.Throws<SsiException>(() => image.CaptureImage(parameters));
            // BeginCaptureImage runs outside Assert.Throws, so it must not raise; the error shows
            // up only at EndCaptureImage.
            IAsyncResult asyncResult = image.BeginCaptureImage(parameters, null, null);
            Assert.Throws<SsiException>(() => image.EndCaptureImage(asyncResult));
        }

        /// <summary>
        /// It reports the Brightness type but has no driver object behind it, which is what
        /// CaptureImage refuses.
        /// </summary>
        private class ManagedParameter : IImageCaptureParameter
        {
            public CaptureParameterType Type
            {
                get { return CaptureParameterType.Brightness; }
            }
        }
    }
}
