/*
 * Still-image capture, either blocking or in the Begin/End asynchronous pattern; each form has an
 * overload that takes image capture parameters. EndCaptureImage takes the IAsyncResult from
 * BeginCaptureImage and returns the capture.
 */
using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;
using Brimeto.Ssi.Interfaces.Vision.Image;

namespace Brimeto.Ssi.Interfaces.Vision.Camera
{
    public interface ICameraFeatureImage : ICameraFeature
    {
        ICapture CaptureImage();

        ICapture CaptureImage(IEnumerable<IImageCaptureParameter> captureParameters);

        IAsyncResult BeginCaptureImage(AsyncCallback callback, object state);

        IAsyncResult BeginCaptureImage(IEnumerable<IImageCaptureParameter> captureParameters, AsyncCallback callback, object state);

        ICapture EndCaptureImage(IAsyncResult asyncResult);
    }
}
