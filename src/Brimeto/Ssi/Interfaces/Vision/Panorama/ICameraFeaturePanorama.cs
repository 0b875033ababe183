/*
 * Panorama feature of a camera. A run is started and stopped either synchronously or through
 * Begin/End pairs, and can be estimated beforehand from the same kind of parameters. While a run
 * is active, progress comes back through three events: state changes, each captured image with its
 * index, and status estimates. State tells whether a run is active. Each Begin call returns an
 * IAsyncResult that the caller passes to the matching End call.
 */
using System;
using System.Collections.Generic;
using Brimeto.Ssi.Interfaces.Vision.Camera;
using Brimeto.Ssi.Interfaces.Vision.CaptureParameter;

namespace Brimeto.Ssi.Interfaces.Vision.Panorama
{
    public interface ICameraFeaturePanorama : ICameraFeature
    {
        event EventHandler<PanoramaStateChangedEventArgs> PanoramaStateChanged;

        event EventHandler<PanoramaUpdateEventArgs> PanoramaImage;

        event EventHandler<PanoramaStatusUpdateEventArgs> PanoramaStatusUpdate;

        PanoramaState State { get; }

        void StartPanorama(IEnumerable<IPanoramicCaptureParameter> captureParameters);

        IAsyncResult BeginStartPanorama(IEnumerable<IPanoramicCaptureParameter> captureParameters, AsyncCallback callback, object state);

        IAsyncResult BeginStartPanorama(IEnumerable<IPanoramicCaptureParameter> captureParameters, AsyncCallback callback);

        void EndStartPanorama(IAsyncResult asyncResult);

        void StopPanorama();

        IAsyncResult BeginStopPanorama(AsyncCallback callback, object state);

        IAsyncResult BeginStopPanorama(AsyncCallback callback);

        void EndStopPanorama(IAsyncResult asyncResult);

        IPanoramaEstimate EstimatePanorama(IEnumerable<IPanoramicCaptureParameter> captureParameters);
    }
}
