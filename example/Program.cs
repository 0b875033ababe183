/*
 * Connects a proxy sensor and wraps its vision interface. It then prints each available camera
 * with its ID property, its orientation property and which of four feature types it supports. With
 * exactly two arguments it also captures from the first listed camera. It builds an image-format
 * capture parameter holding a JPEG format whose quality is the first argument, captures one image,
 * and copies the image stream into a file named by the second argument, creating or overwriting
 * that file.
 */
using System;
using System.IO;
using System.Linq;
using Brimeto.Ssi.DriverProxy.Common.Bridge;
using Brimeto.Ssi.DriverProxy.Vision.Bridge.Features.Vision;
using Brimeto.Ssi.Interfaces.Vision;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Image;
using Brimeto.Ssi.Interfaces.Vision.Property;

// Lists the instrument's cameras; given a JPEG quality and a file name, also captures one JPEG into that file.
ProxySensor sensor = new ProxySensor();
sensor.Connect();
SsiVision vision = new SsiVision(sensor, sensor.GetInterfaceProxy(InterfaceTypeVision.Vision));

CameraFeatureType[] featureTypes = { CameraFeatureType.Image, CameraFeatureType.Video, CameraFeatureType.Panoramic, CameraFeatureType.Focus };
foreach (CameraInformation cameraInformation in vision.ListAvailableCameras())
{
    ICamera camera = vision.GetCamera(cameraInformation);
    Console.WriteLine("{0}: id {1}, orientation \"{2}\", features {3}", cameraInformation,
        camera.GetProperty(ImagingPropertyType.CameraID).ID,
        camera.GetProperty(ImagingPropertyType.Orientation).Orientation,
        string.Join(", ", featureTypes.Where(camera.HasFeature)));
}

// Any other argument count, such as one or three, only lists the cameras.
if (args.Length == 2)
{
    ICameraFeatureImage image = vision.GetCamera(vision.ListAvailableCameras().First()).GetFeature(CameraFeatureType.Image);
    ICaptureParameterImageFormat format = (ICaptureParameterImageFormat)image.CreateCaptureParameter(CaptureParameterType.ImageFormat);
    IImageFormatJpeg jpeg = (IImageFormatJpeg)format.CreateImageFormat(ImageFormatType.IFT_Jpg);
    jpeg.Quality = double.Parse(args[0]);
    format.ImageFormat = jpeg;

    IImageCapture capture = (IImageCapture)image.CaptureImage(new IImageCaptureParameter[] { format });
    using (FileStream file = File.Create(args[1]))
    {
        capture.Stream.CopyTo(file);
    }
    Console.WriteLine("{0}x{1} {2} written to {3}", capture.Width, capture.Height, capture.Format, args[1]);
}
