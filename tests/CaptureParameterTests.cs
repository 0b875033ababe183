/*
 * Tests for the capture parameters that camera features create: each one keeps a value set within
 * its range, a refused value leaves the old one in place, and image formats or frames not created
 * by the parameter itself are rejected. The Create helper checks that a feature supports a type,
 * builds the parameter and confirms it reports that type. The tests then set a value the parameter
 * itself offers as valid and read it back.
 */
using System;
using System.Linq;
using Brimeto.Ssi;
using Brimeto.Ssi.Interfaces.Utilities.Frame;
using Brimeto.Ssi.Interfaces.Utilities.Types;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Video;
using Xunit;

namespace CaptureParameters.Tests
{
    public class CaptureParameterTests
    {
        /// <summary>
        /// IsSupported is asserted first, so an unsupported type fails there rather than at the
        /// cast. The Type check confirms the driver built the kind asked for.
        /// </summary>
        private static T Create<T>(ICameraFeature feature, CaptureParameterType type) where T : ICaptureParameter
        {
            Assert.True(feature.IsSupported(type));
            T parameter = (T)feature.CreateCaptureParameter(type);
            Assert.Equal(type, parameter.Type);
            return parameter;
        }

        [Fact]
        public void EveryParameterKeepsTheValueItIsGiven()
        {
            ICamera camera = Instrument.Connect().GetCamera(CameraInformation.Tele);
            ICameraFeature image = camera.GetFeature(CameraFeatureType.Image);
            ICameraFeature video = camera.GetFeature(CameraFeatureType.Video);
            ICameraFeature panorama = camera.GetFeature(CameraFeatureType.Panoramic);

            Assert.Contains(CaptureParameterType.ImageResolution, image.ListSupportedCaptureParameterTypes());
            // ListSupportedCaptureParameterTypes and IsSupported must agree: VideoQuality belongs
            // to the video feature only.
            Assert.DoesNotContain(CaptureParameterType.VideoQuality, image.ListSupportedCaptureParameterTypes());
            Assert.False(image.IsSupported(CaptureParameterType.VideoQuality));

            var brightness = Create<ICaptureParameterBrightness>(image, CaptureParameterType.Brightness);
            brightness.Brightness = brightness.MaxBrightness;
            Assert.Equal(brightness.MaxBrightness, brightness.Brightness);

            var sharpness = Create<ICaptureParameterSharpness>(image, CaptureParameterType.Sharpness);
            sharpness.SharpnessModifier = sharpness.MaxSharpnessValue;
            Assert.Equal(sharpness.MaxSharpnessValue, sharpness.SharpnessModifier);

            var opticalZoom = Create<ICaptureParameterOpticalZoom>(image, CaptureParameterType.OpticalZoom);
            // The test treats zoom steps as running from 0 to NumberOfSteps - 1. With 10 steps,
            // for example, the top step is 9.
            opticalZoom.ZoomStep = opticalZoom.NumberOfSteps - 1;
            Assert.Equal(opticalZoom.NumberOfSteps - 1, opticalZoom.ZoomStep);
            // The top step must magnify more than step 0, which fixes the direction of the step
            // scale.
            Assert.True(opticalZoom.GetMagnification(opticalZoom.NumberOfSteps - 1) > opticalZoom.GetMagnification(0));

            var whiteBalance = Create<ICaptureParameterWhiteBalance>(image, CaptureParameterType.WhiteBalance);
            // The value set is taken from the parameter's own list, so the parameter always offers
            // it as supported.
            WhiteBalanceType lastBalance = whiteBalance.ListSupportedWhiteBalanceTypes().Last();
            whiteBalance.WhiteBalanceType = lastBalance;
            Assert.Equal(lastBalance, whiteBalance.WhiteBalanceType);

            var imageResolution = Create<ICaptureParameterImageResolution>(image, CaptureParameterType.ImageResolution);
            Assert.True(imageResolution.IsSupported(Resolution.QVGA320x240));
            imageResolution.Resolution = Resolution.QVGA320x240;
            Assert.Equal(Resolution.QVGA320x240, imageResolution.Resolution);

            var imageFormat = Create<ICaptureParameterImageFormat>(image, CaptureParameterType.ImageFormat);
            Assert.Contains(ImageFormatType.IFT_Jpg, imageFormat.ListSupportedImageFormatTypes());
            Assert.True(imageFormat.IsSupported(ImageFormatType.IFT_Jpg));
            // The JPEG object comes from the parameter's CreateImageFormat. A format built
            // separately is refused, as FormatsAndFramesMustComeFromTheDriver shows.
            IImageFormatJpeg jpeg = (IImageFormatJpeg)imageFormat.CreateImageFormat(ImageFormatType.IFT_Jpg);
            jpeg.Quality = 42;
            imageFormat.ImageFormat = jpeg;
            // The quality set on the object before it was assigned is read back through
            // ImageFormat, so the setting travels with the assigned format.
            Assert.Equal(42, ((IImageFormatJpeg)imageFormat.ImageFormat).Quality);

            var digitalZoom = Create<ICaptureParameterVideoDigitalZoom>(video, CaptureParameterType.VideoDigitalZoom);
            digitalZoom.ZoomStep = digitalZoom.NumberOfSteps - 1;
            Assert.Equal(digitalZoom.NumberOfSteps - 1, digitalZoom.ZoomStep);
            Assert.True(digitalZoom.GetMagnification(digitalZoom.NumberOfSteps - 1) > digitalZoom.GetMagnification(0));

            var videoResolution = Create<ICaptureParameterVideoResolution>(video, CaptureParameterType.VideoResolution);
            Resolution lastResolution = videoResolution.ListSupportedResolutions().Last();
            Assert.True(videoResolution.IsSupported(lastResolution));
            videoResolution.Resolution = lastResolution;
            Assert.Equal(lastResolution, videoResolution.Resolution);

            var frameRate = Create<ICaptureParameterFrameRateMaximum>(video, CaptureParameterType.FrameRateMaximum);
            FrameRate lastRate = frameRate.ListSupportedFrameRates().Last();
            Assert.True(frameRate.IsSupported(lastRate));
            frameRate.FrameRateMaximum = lastRate;
            Assert.Equal(lastRate, frameRate.FrameRateMaximum);

            var quality = Create<ICaptureParameterVideoQuality>(video, CaptureParameterType.VideoQuality);
            quality.Quality = 33;
            Assert.Equal(33, quality.Quality);

            var frame = Create<ICaptureParameterFrame>(panorama, CaptureParameterType.Frame);
            // A new frame parameter already holds a frame before any is set.
            Assert.NotNull(frame.Frame);
            FrameType lastType = frame.ListAllFrameTypes().Last();
            // Frames, like image formats, are obtained from the parameter's CreateFrame for a type
            // that it lists.
            frame.Frame = frame.CreateFrame(lastType);
            Assert.Equal(lastType, frame.Frame.FrameType);

            var overlap = Create<ICaptureParameterPanoramaOverlap>(panorama, CaptureParameterType.PanoramaOverlap);
            overlap.Overlap = 30;
            Assert.Equal(30, overlap.Overlap);
        }

        [Fact]
        public void ValueTheCameraRefusesRaisesAnException()
        {
            // Instrument.Feature gives a feature directly, without going through a camera.
            var brightness = (ICaptureParameterBrightness)Instrument.Feature(CameraFeatureType.Image).CreateCaptureParameter(CaptureParameterType.Brightness);
            int before = brightness.Brightness;

            // MaxBrightness + 1 lies just above the accepted range, so the setter raises
            // SsiException.
            Assert.Throws<SsiException>(() => brightness.Brightness = brightness.MaxBrightness + 1);
            // After the refused set, the parameter still reports the value it held before.
            Assert.Equal(before, brightness.Brightness);
        }

        [Fact]
        public void FormatsAndFramesMustComeFromTheDriver()
        {
            ICameraFeature panorama = Instrument.Feature(CameraFeatureType.Panoramic);
            var imageFormat = (ICaptureParameterImageFormat)panorama.CreateCaptureParameter(CaptureParameterType.ImageFormat);
            var frame = (ICaptureParameterFrame)panorama.CreateCaptureParameter(CaptureParameterType.Frame);

            // Although IsSupported answers true for BMP, the next line shows that
            // CreateImageFormat still raises ArgumentException for it on the panorama feature's
            // parameter.
            Assert.True(imageFormat.IsSupported(ImageFormatType.IFT_Bmp));
            Assert.Throws<ArgumentException>(() => imageFormat.CreateImageFormat(ImageFormatType.IFT_Bmp));
            // An ImageFormatBasic constructed in code, not obtained from CreateImageFormat, is
            // refused by the setter with ArgumentException.
            Assert.Throws<ArgumentException>(() => imageFormat.ImageFormat = new Brimeto.Ssi.DriverCommon.Interfaces.Vision.Image.ImageFormatBasic(ImageFormatType.IFT_Jpg));
            // A frame implemented in managed code is refused in the same way.
            Assert.Throws<ArgumentException>(() => frame.Frame = new ManagedFrame());
            Assert.DoesNotContain(FrameType.FullDome, frame.ListAllFrameTypes());
            // FullDome is not among the listed frame types, and asking CreateFrame for it raises
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => frame.CreateFrame(FrameType.FullDome));
        }

        /// <summary>
        /// A minimal IFrame with no driver object behind it; it exists only to be rejected by the
        /// Frame setter.
        /// </summary>
        private class ManagedFrame : IFrame
        {
            public FrameType FrameType
            {
                get { return FrameType.Rectangle; }
            }
        }
    }
}
